/*
 * Extends the feature wrapper with the structural-feature members. Multiplicity passes through as
 * a string, and Type is converted between the Datatype wrapper and the model-layer datatype
 * through ModelLayerSupport.Convert, with null mapping to null.
 */
namespace Eco.ModelLayer.Integration
{
  using System;

  using Eco.ObjectRepresentation;
  using Eco.UmlRt;


   /// <summary>
  /// Implementation of a ModelLayerObject adaptee for <see cref="StructuralFeature" />.
  /// </summary>
  public class StructuralFeatureImpl : FeatureImpl, StructuralFeature
  {
    public StructuralFeatureImpl(Eco.ModelLayer.StructuralFeature source) : base(source) { }

    private Eco.ModelLayer.StructuralFeature Adaptee { get { return MLObject as Eco.ModelLayer.StructuralFeature; } }

    #region ModelElement members

    public string Multiplicity
    {
      get { return Adaptee.Multiplicity; }
      set { Adaptee.Multiplicity = value ; }
    }

    public Datatype Type
    {
      get { return ModelLayerSupport.Convert(Adaptee.Type) as Datatype; }
      set { Adaptee.Type = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Datatype; }
    }
    
    #endregion
  }
}
