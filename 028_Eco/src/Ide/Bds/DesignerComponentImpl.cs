using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
  /// <summary>
	/// Implements the IDesignerComponent interface using the IOTAComponent Service from the BDS IDE
	/// </summary>
	public class DesignerComponentImpl : IIdeComponent
	{
    private IOTAComponent m_Component;

    /// <summary>
    /// Initializes a new instance of the DesignerComponentImpl class
    /// </summary>
    /// <param name="component"></param>
    public DesignerComponentImpl(IOTAComponent component)
    {
      m_Component = component;
    }

    #region IDesignerComponent Members
    int IIdeComponent.ComponentCount
    {
      get { return m_Component.GetComponentCount(); }
    }

    IIdeComponent IIdeComponent.GetComponent(int index)
    {
      // Each call wraps the child in a new object, so two calls for the same index give different
      // wrapper instances.
      return new DesignerComponentImpl(m_Component.GetComponent(index));
    }

    object IIdeComponent.GetPropValueByName(string name)
    {
      object retVal;
      m_Component.GetPropValueByName(name, out retVal);
      return retVal;
    }

    string IIdeComponent.Typename
    {
      get { return m_Component.GetComponentType(); }
    }

    string IIdeComponent.Name
    {
      // We can't cache this because it may not yet be set at this time but 
      // be set afterwards...
      get
      {
        // Read through the property lookup each time, because the name may be set after this
        // wrapper is created.
        return (string)((IIdeComponent)this).GetPropValueByName("Name");
      }
    }

    #endregion
  }
}
