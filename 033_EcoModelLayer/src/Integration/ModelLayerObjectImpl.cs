/*
 * Base wrapper that holds the model-layer object each Impl class adapts. The UML class name, the
 * deletion state and Delete all act on that object's IObject view.
 */
namespace Eco.ModelLayer.Integration
{
  using Eco.ModelLayer;
  using Eco.ObjectRepresentation;
  using Eco.UmlRt;

  public class ModelLayerObjectImpl : ModelLayerObject
  {
    private IObjectProvider m_MLobject;
    public IObjectProvider MLObject
    {
      get { return m_MLobject; }
    }

    public ModelLayerObjectImpl(IObjectProvider mlobject)
    {
      m_MLobject = mlobject;
    }

    /// <summary>
    /// This is the same name ModelLayerSupport.Convert switches on to choose a wrapper type.
    /// </summary>
    public string UmlClassName
    {
      get { return MLObject.AsIObject().UmlClass.Name; }
    }

    public bool IsDeleted
    {
      get { return MLObject.AsIObject().Deleted; }
    }

    public void Delete()
    {
      MLObject.AsIObject().Delete();
    }
  }
}
