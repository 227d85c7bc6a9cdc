/*
 * Adapts an IDE module to the IIdeFile contract: its file name, owning project, code DOM access,
 * and designer state and display. Most members reach the module's .NET-specific service through
 * DotNetModule. When that service reports no designer, they fall back to scanning the module's
 * file editors for a form editor. Renaming goes through the owning project when one is found.
 */
using System;
using System.ComponentModel.Design;
using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
  /// <summary>
  /// This class implements the IIdeFile interface that wraps a BDS refference to an IOTAModule
  /// </summary>
  public class IdeFileImpl : IIdeFile
  {
    private IOTAModule m_Module;

    /// <summary>
    /// Initializes a new instance of the IDEFileImpl class.
    /// </summary>
    /// <param name="module">The BDS IOTAModule to Wrap.</param>
    public IdeFileImpl(IOTAModule module)
    {
      m_Module = module;
    }

    /// <summary>
    /// Get the underlying IOTAModule
    /// </summary>
    public IOTAModule OtaModule
    {
      get { return m_Module; }
    }

    private IOTADotNetModule DotNetModule
    {
      // Looked up afresh on each access, and null when the module offers no such service; Show and
      // IsDesignable check for null before using it.
      get { return (IOTADotNetModule)OtaModule.GetService(typeof(IOTADotNetModule)); }
    }

    #region IIdeFile Implementation

    IIdeProject IIdeFile.GetOwningProject()
    {
      return new IdeProjectImpl(GetOwningOTAProject());
    }

    /// <summary>
    /// Returns the first owner module that is a project, or null when no owner is one.
    /// </summary>
    private IOTAProject GetOwningOTAProject()
    {
      for (int i = 0; i < OtaModule.OwnerModuleCount; i++)
      {
        if (OtaModule.GetOwnerModule(i) is IOTAProject)
          return OtaModule.GetOwnerModule(i) as IOTAProject;
      }
      return null;
    }

    IDomProvider IIdeFile.GetCodeDomProvider()
    {
      IOTACodeDomProvider dom = (IOTACodeDomProvider)OtaModule.GetService(typeof(IOTACodeDomProvider));
      if (dom == null)
        throw new InvalidOperationException(BdsStringRes.NoCodeDomProvider(OtaModule.FileName));
      // Pairs the module's DOM file with the .NET module's generator options, which the provider
      // passes along when writing the DOM back.
      return new CodeDomProviderImpl(dom.CodeDomFile, DotNetModule.CodeGeneratorOptions);
    }

    string IIdeFile.Name
    {
      get { return OtaModule.FileName; }
      set
      {
        // With an owning project the rename is made through that project; otherwise the module's
        // own file name is set directly.
        IOTAProject project = GetOwningOTAProject();
        if (project != null)
          project.Rename(OtaModule.FileName, value);
        else
          OtaModule.FileName = value;
      }
    }

    void IIdeFile.Show(int offset)
    {
      // The file is brought forward first, and the jump to the code offset happens only when the
      // .NET service exists.
      OtaModule.ShowFileName(OtaModule.FileName);
      IOTADotNetModule dotNetModule = DotNetModule;
      if (dotNetModule != null)
        dotNetModule.ShowCodeOffset(offset);
    }

    bool IIdeFile.DesignerActive
    {
      get { return DotNetModule.DesignerActive; }
    }

    IDesignerHost IIdeFile.DesignerHost
    {
      get { return DotNetModule.DesignerHost; }
    }

    IIdeComponent IIdeFile.RootComponent
    {
      get
      {
        // Yields the root component of the first form editor found, or null when the module has
        // none.
        for (int i = 0; i < OtaModule.ModuleFileCount; i++)
        {
          IOTAFormEditor edi = OtaModule.ModuleFileEditors(i) as IOTAFormEditor;
          if (edi != null)
            return new DesignerComponentImpl(edi.GetRootComponent());
        }
        return null;
      }
    }

    bool IIdeFile.ShowDesigner()
    {
      // If the .NET service shows no designer, each form editor among the module's editors is
      // shown, and finding at least one makes the result true.
      bool retval = DotNetModule.ShowDesigner();
      if (!retval)
      {
        for (int i = 0; i < OtaModule.ModuleFileCount; i++)
        {
          if (OtaModule.ModuleFileEditors(i) is IOTAFormEditor)
          {
            OtaModule.ModuleFileEditors(i).Show();
            retval = true;
          }
        }
      }
      return retval;
    }

    void IIdeFile.CloseDesigner()
    {
    }

    bool IIdeFile.IsDesignable
    {
      get
      {
        IOTADotNetModule dotNetModule = DotNetModule;
        // A module without a designable .NET type still counts as designable when any of its
        // editors is a form editor.
        bool retval = dotNetModule != null && dotNetModule.HasDesignableType;
        if (!retval)
        {
          for (int i = 0; i < OtaModule.ModuleFileCount; i++)
          {
            if (OtaModule.ModuleFileEditors(i) is IOTAFormEditor)
              retval = true;
          }
        }
        return retval;
      }
    }

    void IIdeFile.Show()
    {
      OtaModule.Show();
    }

    event EventHandler IIdeFile.Closed
    {
      // Handlers are attached straight to the module's own Closed event, so removal must pass the
      // same delegate.
      add { OtaModule.Closed += value; }
      remove { OtaModule.Closed -= value; }
    }

    #endregion
  }
}
