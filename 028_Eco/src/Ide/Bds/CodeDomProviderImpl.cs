using System.CodeDom;
using System.Collections.Generic;
using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
  /// <summary>
  /// Implements the IDomProvider service using the IOTACodeDomProvider Service 
  /// </summary>
  internal sealed class CodeDomProviderImpl : IDomProvider
  {
    private readonly IOTACodeDomFile m_CodeDomFile;
    private readonly IOTACodeDomGeneratorOptions m_Options;
    private CodeCompileUnit m_ActiveDom;

    /// <summary>
    /// Initalizes a new instance of the CodeDomProviderImpl class
    /// </summary>
    /// <param name="codeDomFile">The IOTA CodeDom provider</param>
    internal CodeDomProviderImpl(IOTACodeDomFile codeDomFile, IOTACodeDomGeneratorOptions options)
    {
      m_CodeDomFile = codeDomFile;
      m_Options = options;
    }

    #region IDomProvider Members

    /// <summary>
    /// Caches the compile unit so a later WriteCodeDom writes back this same instance; callers
    /// should edit the returned tree in place rather than replace it.
    /// </summary>
    CodeCompileUnit IDomProvider.GetCodeDom()
    {
      m_ActiveDom = m_CodeDomFile.GetDom() as CodeCompileUnit;
      return m_ActiveDom;
    }

    void IDomProvider.WriteCodeDom()
    {
      // The cache is cleared before writing, so each GetCodeDom pairs with one WriteCodeDom; a
      // second write without a fresh get passes null.
      CodeCompileUnit dom = m_ActiveDom;
      m_ActiveDom = null;
      m_CodeDomFile.WriteDom(dom, m_Options);
    }

    #endregion IDomProvider Members
  }

  /// This implements the .NET deployment order for BDSProjData notifiers.  See
  /// documentation for use by our wizard classes in loading XML from the .bdsproj
  /// file.
  //
  // XML loading:
  //      <What>                  <Controller Module>               <Wizard Module>
  //          XML on disk 
  //          Loading             <SectionName>  ---.
  //          PropertiesLoaded                       |--> (Body load event)
  //          SafeToLoadProjec                       |                           -----> No events HERE!
  //          Deployment
  //          ProjectDiagramlo    (Body load event)--'
  //
  public class GenericProjectStorage : IOTAProjectFileStorageNotifier
  {
    /// <summary>
    /// One notifier per section name, shared by all projects; settings inside it are keyed by
    /// project file name.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, GenericProjectStorage> 
      notifiers = new System.Collections.Generic.Dictionary<string,GenericProjectStorage>();

    private readonly string sectionName;
    /// <summary>
    /// The section name this notifier will handle.
    /// </summary>
    public string SectionName
    {
      get { return sectionName; }
    }

    /// <summary>
    /// Returns a notifier for the section name specified. If the notifier for
    /// the section name specified does not exist one will be created and assigned
    /// to the section name specified.
    /// </summary>
    public static GenericProjectStorage Instance(string name)
    {
      // Registration with the IDE happens only when the notifier is first created, so asking for
      // the same section twice never adds a duplicate notifier.
      if (notifiers.ContainsKey(name))
        return notifiers[name];
      GenericProjectStorage notifier = new GenericProjectStorage(name);
      notifiers[name] = notifier;
      IOTAProjectFileStorage FileStorage = 
        ElreviaIDE.GetService(typeof(IOTAProjectFileStorage)) as IOTAProjectFileStorage;
      FileStorage.AddNotifier(notifier);
      return notifier;
    }

    /// <summary>
    /// Initializes a new instance of the GenericProjectStorage class
    /// </summary>
    /// <param name="sectionName">The XML section name to associate this class with.</param>
    internal GenericProjectStorage(string sectionName)
    {
      this.sectionName = sectionName;
    }

    #region Project Storage

    /// <summary>
    /// Keyed by project file name, so a project renamed or saved under a new path no longer finds
    /// its earlier value.
    /// </summary>
    private Dictionary<string, string> settings = new Dictionary<string, string>();
    /// <summary>
    /// Returns null for an unknown key, which ProjectSaving treats as "leave the section data
    /// unchanged".
    /// </summary>
    private string GetSetting(string key)
    {
      if (settings.ContainsKey(key))
        return settings[key];
      else
        return null;
    }

    public string GetSetting (IIdeProject proj)
    {
      return GetSetting(proj.FileName);
    }

    /// <summary>
    /// Used to set the local XML data.
    /// </summary>
    private void SetSetting(string key, string value)
    {
      settings[key] = value;
    }

    /// <summary>
    /// Stores the value locally, then asks the IDE to add the section so ProjectSaving is called
    /// for it; proj must be an IdeProjectImpl or ePI is null.
    /// </summary>
    public void SetSetting(IIdeProject proj, string value)
    {
      SetSetting(proj.FileName, value);
      IOTAProjectFileStorage fileStorage =
        ElreviaIDE.GetService(typeof(IOTAProjectFileStorage)) as IOTAProjectFileStorage;
      IdeProjectImpl ePI = proj as IdeProjectImpl;
      fileStorage.AddNewSection(ePI.OtaProject, SectionName, false);
    }

    #endregion Project Storage

    #region IOTAProjectFileStorageNotifier Members

    /// <summary>
    /// Elrevia calls this function to see which BDSPROJ section this notifier 
    /// should be handling
    /// </summary>
    /// <returns>The section name.</returns>
    string IOTAProjectFileStorageNotifier.GetName()
    {
      return sectionName;
    }

    /// <summary>
    /// Notifies the instance that a project has been loaded.  It doesn't expect
    /// the instance to do anything with it; that's done in GetName's section delegate,
    /// which is certain to have been loaded when the project is loaded.
    /// </summary>
    /// <param name="ProjectOrGroup">The module being loaded.</param>
    /// <param name="Data">The Data of the section being handled</param>
    void IOTAProjectFileStorageNotifier.ProjectLoaded(IOTAModule ProjectOrGroup, string Data)
    {
      // Project groups also reach this notifier; only IOTAProject instances carry a file name to
      // key the data by.
      IOTAProject proj = ProjectOrGroup as IOTAProject;
      if (proj != null)
      {
        // Store the file data with the project filename.
        SetSetting(proj.FileName, Data);
      }
    }

    /// <summary>
    /// Called when a project is created and included here because it must be.  We
    /// don't do anything here, though.
    /// </summary>
    /// <param name="ProjectOrGroup"></param>
    void IOTAProjectFileStorageNotifier.CreatingProject(IOTAModule ProjectOrGroup)
    {
    }

    /// <summary>
    /// This is called for a project being saved to the BDSPROJ file.  We take the
    /// local XML (probably updated via SetSetting) and return it's
    /// value here by reference which will be written into the BDSPROJ file.
    /// </summary>
    void IOTAProjectFileStorageNotifier.ProjectSaving(IOTAModule ProjectOrGroup, ref string Data)
    {
      IOTAProject proj = ProjectOrGroup as IOTAProject;
      if (proj != null)
      {
        // When nothing was stored for this project, Data is passed back as the IDE supplied it, so
        // existing section content is kept.
        string xml = GetSetting(proj.FileName);
        if (xml != null)
        {
          Data = xml;
        }
      }
    }

    /// <summary>
    /// Called when the project is closed.
    /// </summary>
    /// <param name="ProjectOrGroup"></param>
    void IOTAProjectFileStorageNotifier.ProjectClosing(IOTAModule ProjectOrGroup)
    {
    }

    #endregion IOTAProjectFileStorageNotifier Members
  }
}
