/*
 * Wraps a model-layer model element so it can be used as a UmlRt ModelElement. Strings and
 * tagged-value calls go straight to the adaptee, while references such as Package_ and GetOwner
 * are translated through ModelLayerSupport.Convert. TaggedValue returns a Multilink view over the
 * adaptee's list. ClassifierImpl and FeatureImpl build on this class, each adding its own typed
 * Adaptee.
 */
namespace Eco.ModelLayer.Integration
{
  using System;
  using System.Collections.Generic;

  using Eco.ObjectRepresentation;
  using Eco.UmlRt;


  /// <summary>
  /// Implementation of a ModelLayerObject adaptee for <see cref="ModelElement" />.
  /// </summary>
  public class ModelElementImpl : ModelLayerObjectImpl, ModelElement
  {
    public ModelElementImpl(Eco.ModelLayer.ModelElement source) : base(source) { }

    private Eco.ModelLayer.ModelElement Adaptee { get { return MLObject as Eco.ModelLayer.ModelElement; } }

    #region ModelElement members

    public string Name
    {
      get { return Adaptee.Name; }
      set { Adaptee.Name = value; }
    }

    public Package Package_
    {
      get { return ModelLayerSupport.Convert(Adaptee.Package_) as Package; }
      set { Adaptee.Package_ = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Package; }
    }

    /// <summary>
    /// RuntimeName has no setter here, so it can only be read through this wrapper.
    /// </summary>
    public string RuntimeName
    {
      get { return Adaptee.RuntimeName; }
    }

    public string Stereotype
    {
      get { return Adaptee.Stereotype; }
      set { Adaptee.Stereotype = value; }
    }

    public IList<TaggedValue> TaggedValue
    {
      get { return new Multilink<TaggedValue, TaggedValueImpl, Eco.ModelLayer.TaggedValue>(Adaptee.TaggedValue); }
    }

    #endregion

    #region ModelElement operations

    public string GetTaggedValue(string tag)
    {
      return Adaptee.GetTaggedValue(tag);
    }

    public void SetTaggedValue(string tag, string value)
    {
      Adaptee.SetTaggedValue(tag, value);
    }

    /// <summary>
    /// The owner comes back as whichever wrapper type Convert picks from its UML class name, then
    /// cast to ModelElement.
    /// </summary>
    public ModelElement GetOwner()
    {
      return ModelLayerSupport.Convert(Adaptee.GetOwner()) as ModelElement;
    }

    #endregion
  }
}
