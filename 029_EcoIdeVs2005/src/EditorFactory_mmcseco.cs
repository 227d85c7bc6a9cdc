using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

namespace Eco.Ide.VS2005
{
  using Eco.Ide.Vs2005.EcoModelerPlugin;
  using Eco.Design.WebUpdate;

  /// <summary>
  /// Editor factory for model files; opening a file runs the modeler on it
  /// instead of creating an editor window.
  /// </summary>
  ///-----------------------------------------------------------------------------------
  [Guid("DEFE5930-DB25-4124-901D-8FDC16423D42")]
  public class EditorFactory_mmcseco : IVsEditorFactory, IDisposable
  {
    private EcoVsPackage package;

    public EditorFactory_mmcseco(EcoVsPackage package)
    {
      this.package = package;
    }

    int IVsEditorFactory.Close()
    {
      return VSConstants.S_OK;
    }

    /// <summary>
    /// No editor window is created. The file is passed to the external modeler, and null view and
    /// data pointers are returned. The first open also creates the package's EmExpert.
    /// </summary>
    int IVsEditorFactory.CreateEditorInstance(uint grfCreateDoc, string pszMkDocument, string pszPhysicalView, IVsHierarchy pvHier, uint itemid, IntPtr punkDocDataExisting, out IntPtr ppunkDocView, out IntPtr ppunkDocData, out string pbstrEditorCaption, out Guid pguidCmdUI, out int pgrfCDW)
    {
      UpdateManager.IndicateUsage("EM");
      // Without the modeler (its expert could not be made) nothing is opened and the shell is told so.
      if (package.EmExpert.HasEmExpert)
        package.EmExpert.RunEcoModeler(pszMkDocument);
      ppunkDocView = IntPtr.Zero;
      ppunkDocData = IntPtr.Zero;
      pguidCmdUI = Guids.EditorFactory_mmcsecoGuid;
      pgrfCDW = 0;
      pbstrEditorCaption = "";
      return package.EmExpert.HasEmExpert ? VSConstants.S_OK : VSConstants.E_FAIL;
    }

    int IVsEditorFactory.MapLogicalView(ref Guid rguidLogicalView, out string pbstrPhysicalView)
    {
      // Only the primary logical view is mapped. Its physical view is null, and any other view
      // returns E_NOTIMPL.
      pbstrPhysicalView = null;
      if (VSConstants.LOGVIEWID_Primary == rguidLogicalView)
        return VSConstants.S_OK;
      else
        return VSConstants.E_NOTIMPL;
    }

    /// <summary>
    /// The site is not kept; services come through the package given to the constructor.
    /// </summary>
    int IVsEditorFactory.SetSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp)
    {
      return VSConstants.S_OK;
    }

    #region Dispose
    /// <summary>
    /// Dispose this object
    /// </summary>
    public void Dispose()
    {
    }
    #endregion
  }
}
