using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using System.ComponentModel.Design;
using Microsoft.VisualStudio;
using System.Windows.Forms;
using System;

using Microsoft.VisualStudio.Shell.Interop;
using Eco.Ide.VS2005;

namespace Eco.Ide.VS2005
{
  using System;
  using System.Runtime.InteropServices;
  using Eco.Handles.Design;
  using Eco.Handles;

  /// <summary>
  /// ProvideToolWindow on the package refers to this type, so this Guid identifies the registered
  /// tool window.
  /// </summary>
  [Guid("29feb71b-c8f3-493b-b20b-2160ce46ffd9")]
  class ContextAgentPane : ToolWindowPane
  {

    // Reference to invwindow
    private Control control = null;
    /// <summary>
    /// Standard constructor for the tool window.
    /// </summary>
    public ContextAgentPane() : base(null)
    {
      Trace.WriteLine(
        string.Format(CultureInfo.CurrentCulture, "Entering constructor for class {0}.", this.GetType().Name));
      // Set the image that will appear on the tab of the window frame
      // when docked with an other window
      // The resource ID correspond to the one defined in the resx file
      // while the Index is the offset in the bitmap strip. Each image in
      // the strip being 16x16.
      this.BitmapResourceID = 301;
      // Index 1 selects the second image in the strip of resource 301.
      this.BitmapIndex = 1;
      // The control is built in the constructor, so Window never returns null.
      control = new ContextAgentControl();
    }

    /// <summary>
    /// This property returns the handle to the user control that should
    /// be hosted in the Tool Window.
    /// </summary>
    override public IWin32Window Window
    {
      get { return control; }
    }

    public override void OnToolWindowCreated()
    {
      base.OnToolWindowCreated();
      EcoVsPackage p = (EcoVsPackage)this.Package;
      this.Caption = "ContextAgent";
      RefreshList(this, null);
    }

    public override void OnToolBarAdded()
    {
      base.OnToolBarAdded();
    }

    private void RefreshList(object sender, EventArgs arguments)
    {
    }
  }

  class ContextAgentControl : System.Windows.Forms.UserControl
  {
    private Control m_ContextAgentPanel;

    public ContextAgentControl()
    {
      // The panel comes from the shared ContextController instance. Dock Fill makes it fill this
      // control and resize with the tool window.
      m_ContextAgentPanel = ContextController.Instance.GetRootControl();
      m_ContextAgentPanel.Dock = DockStyle.Fill;
      m_ContextAgentPanel.Parent = this;
      Controls.Add(m_ContextAgentPanel);
    }
  }
}
