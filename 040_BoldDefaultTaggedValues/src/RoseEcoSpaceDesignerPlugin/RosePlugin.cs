/*
 * Stores the Rose import options for each IDE project and runs the import dialog. Options live in
 * a name=value string list per project file name, created with defaults on first use. The
 * project-file storage callbacks move that list to and from the project as comma text, so
 * ProjectLoaded and ProjectSaving share the same list that Execute edits. Execute builds a data
 * type dictionary, fills the import form from the list, shows it, copies the form's values back
 * and then adds a storage section. OnPopup enables the menu item only when the active project has
 * a model.
 */
namespace RoseEcoSpaceDesignerPlugin
{
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Studio.ToolsAPI;
using Eco.ModelLayer;
using RoseImportForm;
using Eco.ModelLayer.Bds;
using Eco.Ide;
using Eco.Ide.Bds;

[ToolboxBitmap(typeof(RosePlugin))]
[TUnitName("RoseEcoSpaceDesignerPlugin")]
public class RosePlugin: IOTAProjectFileStorageNotifier
{
    /// <summary>
    /// Maps a module's FileName to its settings TStringList. GetSettings fills it lazily, and
    /// ProjectClosing leaves entries in place.
    /// </summary>
    internal Hashtable fSettingsList;
    public string GetName()
    {
      // Also passed to AddNewSection as the section name at the end of Execute.
      return "RoseImport";
    }

    public void ProjectLoaded(IOTAModule ProjectOrGroup, string Data)
    {
      TStringList Settings;

      Settings = GetSettings(ProjectOrGroup);
      // Assigning CommaText replaces the list's contents with the parsed Data.
      Settings.CommaText = Data;
    }

    public void CreatingProject(IOTAModule ProjectOrGroup)
    {
    }

    public void ProjectSaving(IOTAModule ProjectOrGroup, ref string Data)
    {
      TStringList Settings;

      Settings = GetSettings(ProjectOrGroup);
      // If nothing was loaded for this project, GetSettings has just created the defaults, so
      // those defaults are what get written.
      Data = Settings.CommaText;
    }

    public void ProjectClosing(IOTAModule ProjectOrGroup)
    {
    }

    internal TStringList GetSettings(IOTAModule module)
    {
      TStringList __result = default(TStringList);
      TStringList Result;

      // The Hashtable indexer yields null for an unknown key, which triggers the default list
      // below.
      Result = (TStringList)this.fSettingsList[module.FileName];
      if (Result == null)
        {
          Result = new TStringList();
          Result.set_Values("FileName", "");
          Result.set_Values("AdditionalTools", "");
          Result.set_Values("LogicalPackages", "");
          // Booleans are stored as bool.ToString() ("True"/"False") and read back by comparing
          // with true.ToString(), so any other text, "true" in lower case included, reads as
          // false.
          Result.set_Values("MakeClassesPersistent", true.ToString());
          Result.set_Values("IgnoreBrokenAssociations", true.ToString());
          Result.set_Values("IgnoreUseCaseAssociations", true.ToString());
          Result.set_Values("IncludeSubPackages", true.ToString());
          Result.set_Values("PluralSuffix", "s");
          Result.set_Values("ClassNamePrefix", "T");
          Result.set_Values("DefaultMultiplicity", "0..1");
          Result.set_Values("DefaultMultiplicityForNonNavigable", "0..n");
          Result.set_Values("ImportDoc", false.ToString());
          Result.set_Values("AllowUnicode", false.ToString());
          this.fSettingsList[module.FileName] = Result;
        }
      __result = Result;
      return __result;
    }

    internal void LoadTypes(TypeDictionary td, string FileName)
    {
      TypeDictionaryReader xr;

      // A missing file is skipped with no error; every call reads into the same td, so the types
      // accumulate.
      if (System.IO.File.Exists(FileName))
        {
          xr = new TypeDictionaryReader();
          xr.ReadFromFile(FileName, td);
        }
    }

    public RosePlugin()
        : base()
    {
      this.fSettingsList = new Hashtable();
    }

    public void Execute(object sender, EventArgs args)
    {
      RoseImportForm.TRoseImportForm rif;
      TStringList Settings;
      int i, Count;
      IOTAProjectManager pm;
      IOTAProject proj;
      IModelService ms;
      IModel model;
      IOTAProjectFileStorage SectionMan;
      IOTAModuleServices ms0;
      TypeDictionary td;
      String s;
      IIdeService Serv;

      pm = (IOTAProjectManager)ElreviaIDE.GetService(typeof(IOTAProjectManager));
      proj = pm.CurrentSelectionProject;
      // With no project selected in the project manager, the active project is used instead.
      if (proj == null)
        {
          ms0 = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
          proj = ms0.ActiveProject;
        }
      td = new TypeDictionary();
      Serv = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
      // The dictionary in the Eco config directory is read first, then each project module whose
      // file name ends in EcoDatatypes.xml is added on top.
      s = System.IO.Path.Combine(Serv.GetEcoConfigDir(), "EcoDataTypes.xml");
      LoadTypes(td, s);
      Count = proj.ModuleCount;
      for (i = 0; i <= Count - 1; i++)
        {
          s = proj.GetModuleFileName(i);
          if ((s != null) && s.EndsWith("EcoDatatypes.xml"))
            {
              LoadTypes(td, s);
            }
        }
      Settings = this.GetSettings(proj);
      rif = new RoseImportForm.TRoseImportForm();
      rif.Dictionary = td;
      rif.FileName = Settings.get_Values("FileName");
      rif.AdditionalTools = Settings.get_Values("AdditionalTools");
      rif.LogicalPackages = Settings.get_Values("LogicalPackages");
      rif.MakeClassesPersistent = (Settings.get_Values("MakeClassesPersistent") == true.ToString());
      rif.IgnoreBrokenAssociations = (Settings.get_Values("IgnoreBrokenAssociations") == true.ToString());
      rif.IgnoreUseCaseAssociations = (Settings.get_Values("IgnoreUseCaseAssociations") == true.ToString());
      rif.IncludeSubPackages = (Settings.get_Values("IncludeSubPackages") == true.ToString());
      rif.DefaultMultiplicity = Settings.get_Values("DefaultMultiplicity");
      rif.DefaultMultiplicityForNonNavigable = Settings.get_Values("DefaultMultiplicityForNonNavigable");
      rif.PluralSuffix = Settings.get_Values("PluralSuffix");
      rif.ClassNamePrefix = Settings.get_Values("ClassNamePrefix");
      rif.ImportDoc = (Settings.get_Values("ImportDoc") == true.ToString());
      rif.AllowUnicode = (Settings.get_Values("AllowUnicode") == true.ToString());
      ms = (IModelService)EcoIdeIntegration.GetService(typeof(IModelService));
      model = ms.GetModelForProject(new IdeProjectImpl(proj));
      // Without a model the method returns before the dialog, leaving the settings unchanged and
      // adding no section.
      if (model == null)
        return;
      rif.EcoSpace = model.Space;
      rif.ShowDialog();
      // Form values are copied back whatever result ShowDialog returned.
      Settings.set_Values("FileName", rif.FileName);
      Settings.set_Values("AdditionalTools", rif.AdditionalTools);
      Settings.set_Values("LogicalPackages", rif.LogicalPackages);
      Settings.set_Values("MakeClassesPersistent", rif.MakeClassesPersistent.ToString());
      Settings.set_Values("IgnoreBrokenAssociations", rif.IgnoreBrokenAssociations.ToString());
      Settings.set_Values("IgnoreUseCaseAssociations", rif.IgnoreUseCaseAssociations.ToString());
      Settings.set_Values("IncludeSubPackages", rif.IncludeSubPackages.ToString());
      Settings.set_Values("DefaultMultiplicity", rif.DefaultMultiplicity);
      Settings.set_Values("DefaultMultiplicityForNonNavigable", rif.DefaultMultiplicityForNonNavigable);
      Settings.set_Values("PluralSuffix", rif.PluralSuffix);
      Settings.set_Values("ClassNamePrefix", rif.ClassNamePrefix);
      Settings.set_Values("ImportDoc", rif.ImportDoc.ToString());
      Settings.set_Values("AllowUnicode", rif.AllowUnicode.ToString());

      SectionMan = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
      // Runs only after the settings list has been updated, under the name returned by GetName.
      SectionMan.AddNewSection(proj, this.GetName(), false);
    }

    public void OnPopup(object sender, EventArgs args)
    {
      IModelService ms;
      IModel model;
      IIdeService Serv;
      IIdeProject proj;
      IMenuItem item;

      // The sender must be an IMenuItem. The project comes from the Eco IIdeService here, whereas
      // Execute looks it up through the ToolsAPI project manager.
      item = (IMenuItem)sender;
      Serv = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
      proj = Serv.GetActiveProject();
      if (proj == null)
        item.Enabled = false;
      else
        {
          ms = (IModelService)EcoIdeIntegration.GetService(typeof(IModelService));
          model = ms.GetModelForProject(proj);
          item.Enabled = (model != null);
        }
    }

}
}
