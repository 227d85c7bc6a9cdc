using System;
using System.Security.Permissions;
using System.Collections.Generic;
using Elrevia.Studio.Interop;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Eco.Handles.Design;

namespace Eco.Handles.Design
{
  /// <summary>
  /// This is the Context Agent interface that will be instantiated by the IDE
  /// </summary>
  [ComVisible(true),
  ClassInterface(ClassInterfaceType.None),
  Guid("3B95B7CF-839D-4431-856D-94809171FBA5")]
  public class ContextAgent : IContextAgent
  {
    private ContextController m_Controller;
    private List<System.Windows.Forms.MenuItem> MenuArray;

    #region Constructor
    /// <summary>
    /// Constructor for ContextAgent
    /// </summary>
    public ContextAgent()
    {
      MenuArray = new List<System.Windows.Forms.MenuItem>();
    }
    #endregion Constructor

    #region Properties
    /// <summary>
    /// Resolved lazily so the shared controller instance is fetched only when the agent first needs
    /// it.
    /// </summary>
    private ContextController Controller
    {
      get
      {
        if (m_Controller == null)
          m_Controller = ContextController.Instance;
        return m_Controller;
      }
    }
    #endregion Properties

    #region IContextAgent Members

    IInteropWindow IContextAgent.GetAgentControl()
    {
      return new InteropWindow(Controller.GetRootControl(), true);
    }

    #endregion IContextAgent Members

    #region Other Members
    /// <summary>
    /// Associate the agent with the Handles.Design service once the IDESERVICE is instantiated.
    /// </summary>
    /// <returns>bool</returns>
    bool IContextAgent.InitializeIDE()
    {

      // Get Handles.Design service
      Eco.Ide.IIdeService vIdeService = Ide.EcoIdeIntegration.GetService(typeof(Eco.Ide.IIdeService)) as Ide.IIdeService;

      if (vIdeService != null)
      {
        // Initialize the ContextController by reusing IDesignerEventService
        // The ContextController will be the event manager for all control and
        // component selections.
        IDesignerEventService vDesignerService = vIdeService.GetGlobalService(typeof(IDesignerEventService)) as IDesignerEventService;

        if (vDesignerService != null)
        {
          Controller.Initialize(vDesignerService);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Contexts are not allowed to have any menu items.
    /// </summary>
    public IInteropMenuCommand GetMenuCommand(int index)
    {
      // Only an upper bound is checked; a negative index is not guarded here.
      if ((MenuArray != null) && (MenuArray.Count > index))
      {
        // Copy the MenuArray[index] structure into
        // a new MCS MenuCommand object.
        MenuCommand command = new MenuCommand(null, null);
        command.Enabled = MenuArray[index].Enabled;
        command.Visible = MenuArray[index].Visible;
        // Is the command implemented?
        // Visual model designers need to set this to True
        command.Supported = true;

        // Create a new MenuCommand object
        return new InteropMenuCommand(command, MenuArray[index].Text);
      }
      else
        return null;
    }

    /// <summary>
    /// Execute the associated command onClick method based on the index of the
    /// MenuArray.
    /// </summary>
    public void ExecuteMenuCommand(int index)
    {
      if ((MenuArray != null) && (MenuArray.Count > index))
      {
        // Invoke the associated onClick method of the target handler
        MenuArray[index].PerformClick();
      }
    }

    /// <summary>
    /// Always request custom menus by returning -1.
    /// </summary>
    /// <returns>int</returns>
    public int GetMenuCommandCount()
    { 
      // Returning -1 rather than a count signals custom menus; the list is emptied on every call,
      // so later Get/ExecuteMenuCommand calls find no items.
      if (MenuArray != null)
      { 
        MenuArray.Clear(); 
      }
      return (-1);
    }
    #endregion Other Members
  }
}
