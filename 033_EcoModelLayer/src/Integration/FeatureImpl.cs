/*
 * Presents a model-layer feature through the UmlRt Feature interface, forwarding id and Visibility
 * unchanged and converting Owner between wrapper and model object with ModelLayerSupport.Convert,
 * where null maps to null both ways.
 */
namespace Eco.ModelLayer.Integration
{
  using System;

  using Eco.ObjectRepresentation;
  using Eco.UmlRt;


   /// <summary>
  /// Implementation of a ModelLayerObject adaptee for <see cref="Feature" />.
  /// </summary>
  public class FeatureImpl : ModelElementImpl, Feature
  {
    public FeatureImpl(Eco.ModelLayer.Feature source) : base(source) { }

    private Eco.ModelLayer.Feature Adaptee { get { return MLObject as Eco.ModelLayer.Feature; } }

    #region ModelElement members

    public string id
    {
      get { return Adaptee.id; }
      set { Adaptee.id = value; }
    }

    public Classifier Owner
    {
      get { return ModelLayerSupport.Convert(Adaptee.Owner) as Classifier; }
      set { Adaptee.Owner = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Classifier; }
    }
    
    /// <summary>
    /// Visibility keeps the model-layer enum type, so neither direction needs a conversion.
    /// </summary>
    public Eco.ModelLayer.VisibilityKind Visibility
    {
      get { return Adaptee.Visibility; }
      set { Adaptee.Visibility = value; }
    }


    #endregion
  }
}
