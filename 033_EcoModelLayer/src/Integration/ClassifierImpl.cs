/*
 * Presents a model-layer classifier through the UmlRt Classifier interface by forwarding each
 * member to the wrapped object. Plain values pass straight through, single references go through
 * ModelLayerSupport.Convert in both directions, and each list is returned as a Multilink view.
 */
namespace Eco.ModelLayer.Integration
{
  using System;
  using System.Collections.Generic;

  using Eco.ObjectRepresentation;
  using Eco.UmlRt;

  /// <summary>
  /// Implementation of a ModelLayerObject adaptee for <see cref="Classifier" />.
  /// </summary>
  public class ClassifierImpl : ModelElementImpl, Classifier
  {
    public ClassifierImpl(Eco.ModelLayer.Classifier source) : base(source) { }

    private Eco.ModelLayer.Classifier Adaptee { get { return MLObject as Eco.ModelLayer.Classifier; } }

    #region ModelElement members

    /// <summary>
    /// Each read builds a new Multilink over the adaptee's own list, so it is a live view: adding
    /// or removing through it changes the model, and nothing is copied.
    /// </summary>
    public IList<Feature> Feature
    {
      get { return new Multilink<Feature, FeatureImpl, Eco.ModelLayer.Feature>(Adaptee.Feature); }
    }

    public bool IsAbstract
    {
      get { return Adaptee.IsAbstract; }
      set { Adaptee.IsAbstract = value; }
    }

    public IList<Classifier> Subclasses
    {
      get { return new Multilink<Classifier, ClassifierImpl, Eco.ModelLayer.Classifier>(Adaptee.Subclasses); }
    }

    public Classifier Superclass
    {
      get { return ModelLayerSupport.Convert(Adaptee.Superclass) as Classifier; }
      set { Adaptee.Superclass = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Classifier; }
    }

    public IList<Parameter> TypedParameter
    {
      get { return new Multilink<Parameter, ParameterImpl, Eco.ModelLayer.Parameter>(Adaptee.TypedParameter); }
    }

    #endregion
  }
}
