/*
 * Adds validation entries to the IDE and hands the work to IFormValidationService. IDERegister
 * creates four notifiers, and each constructor registers itself with an IDE service. Three add
 * Project Manager menu items: validate the selected project, validate one form file, and validate
 * every project in the main group. Each of these reads the current selection when it runs. The
 * fourth validates a project after a successful compile when the matching option is on. Projects
 * are wrapped in IdeProjectImpl before they are passed to the validation service.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using Eco.Handles.Design;
using Eco.Windows.Forms;




namespace Eco.Ide.Bds
{
  public static class RegisterValidator
  {
    /// <summary>
    /// The instances are not stored here; each constructor registers itself with the IDE, either as
    /// a menu notifier or as an AfterCompile handler.
    /// </summary>
    public static void IDERegister()
    {
      new ProjectValidatorMenuCreatorNotifier();
      new FormValidatorMenuCreatorNotifier();
      new ProjectGroupValidatorMenuCreatorNotifier();
      new ValidatePostCompileNotifier();
    }
  }

  class ProjectValidatorMenuCreatorNotifier : IOTAProjectMenuCreatorNotifier
  {
    /// <summary>
    /// This is the index returned at registration, which Destroyed needs in order to unregister the
    /// notifier.
    /// </summary>
    int m_index;

    internal ProjectValidatorMenuCreatorNotifier()
    {
      IOTAProjectManagerMenuServices projectMenuServcies =
                (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));

      m_index = projectMenuServcies.AddMenuCreatorNotifier(this);
    }

    /// <summary>
    /// Ident is not used here; the item is the same for every node that CanHandle accepted.
    /// </summary>
    IOTAMenuItem IOTAProjectMenuCreatorNotifier.AddMenu(string Ident)
    {
      IOTAProjectManagerMenuServices menuSrv =
            (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));

      IOTAMenuItem item =
            menuSrv.CreateMenuItem("ValidateForms", BdsStringRes.MenuValidateForms);
      item.Executed += new EventHandler(MenuItemExecuted);

      return item;
    }

    /// <summary>
    /// The item is offered only on the project container node, and only for C# or Delphi .NET
    /// projects.
    /// </summary>
    bool IOTAProjectMenuCreatorNotifier.CanHandle(string Ident)
    {
      IOTAProjectManager projectManager =
          (IOTAProjectManager)ElreviaIDE.GetService(typeof(IOTAProjectManager));

      IOTAProject p = projectManager.CurrentSelectionProject;
      return (Ident == "ProjectContainer") &&
             ((p.Personality == OTAIDEPersonalities.sCSharpPersonality) ||
              (p.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality));
    }

    void IOTAProjectMenuCreatorNotifier.Destroyed()
    {
      IOTAProjectManagerMenuServices projectMenuServcies =
          (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));

      projectMenuServcies.RemoveMenuCreatorNotifier(m_index);
    }

    /// <summary>
    /// The project is read again at click time rather than kept from when the menu was built.
    /// </summary>
    private void MenuItemExecuted(object sender, EventArgs args)
    {
      IOTAProjectManager projectManager =
          (IOTAProjectManager)ElreviaIDE.GetService(typeof(IOTAProjectManager));

      IOTAProject p = projectManager.CurrentSelectionProject;
      IIdeProject ip = new IdeProjectImpl(p);
      IFormValidationService validationService = (IFormValidationService)EcoIdeIntegration.GetService(typeof(IFormValidationService));
      validationService.ValidateProject(ip);
    }
  }


  class FormValidatorMenuCreatorNotifier : IOTAProjectMenuCreatorNotifier
  {
    int m_index;
    /// <summary>
    /// This holds the file ident from the last call to CanHandle that returned true.
    /// MenuItemExecuted relies on it, so CanHandle must run before the click.
    /// </summary>
    string m_Ident;

    internal FormValidatorMenuCreatorNotifier()
    {
      IOTAProjectManagerMenuServices projectMenuServcies =
                (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));

      m_index = projectMenuServcies.AddMenuCreatorNotifier(this);
    }

    IOTAMenuItem IOTAProjectMenuCreatorNotifier.AddMenu(string Ident)
    {
      IOTAProjectManagerMenuServices menuSrv =
          (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));

      IOTAMenuItem item =
          menuSrv.CreateMenuItem("ValidateForms", BdsStringRes.MenuValidateThisForm);
      item.Executed += new EventHandler(MenuItemExecuted);

      return item;
    }

    bool IOTAProjectMenuCreatorNotifier.CanHandle(string Ident)
    {
      IOTAProjectManager projectManager =
          (IOTAProjectManager)ElreviaIDE.GetService(typeof(IOTAProjectManager));

      IOTAProject p = projectManager.CurrentSelectionProject;

      IIdeProject ip = new IdeProjectImpl(p);
      
      // Ident is treated as a file in the current project. For example, a C# project containing
      // that file gives true and the ident is stored; when the result is false, the previous value
      // is kept.
      bool canHandle = (p.Personality == OTAIDEPersonalities.sCSharpPersonality ||
             p.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality) && ip.ContainsFile(Ident);

      if (canHandle)
        m_Ident = Ident;

      return canHandle;
    }

    void IOTAProjectMenuCreatorNotifier.Destroyed()
    {
      IOTAProjectManagerMenuServices projectMenuServcies =
          (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));

      projectMenuServcies.RemoveMenuCreatorNotifier(m_index);
    }

    private void MenuItemExecuted(object sender, EventArgs args)
    {
      IFormValidationService validationService = (IFormValidationService)EcoIdeIntegration.GetService(typeof(IFormValidationService));
      IOTAProjectManager projectManager =
          (IOTAProjectManager)ElreviaIDE.GetService(typeof(IOTAProjectManager));

      IOTAProject p = projectManager.CurrentSelectionProject;
      IIdeProject ip = new IdeProjectImpl(p);

      // Names are compared exactly, case-sensitive, and every code file that matches is validated.
      foreach(IIdeFile f in ip.GetCodeFiles())
      {
        if (f.Name.Equals(m_Ident))
          validationService.ValidateForm(f);
      }
    }
  }

  class ProjectGroupValidatorMenuCreatorNotifier : IOTAProjectMenuCreatorNotifier
  {
    int m_index;

    internal ProjectGroupValidatorMenuCreatorNotifier()
    {
      IOTAProjectManagerMenuServices projectMenuServcies =
                (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));

      m_index = projectMenuServcies.AddMenuCreatorNotifier(this);
    }

    IOTAMenuItem IOTAProjectMenuCreatorNotifier.AddMenu(string Ident)
    {
      IOTAProjectManagerMenuServices menuSrv =
          (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));

      IOTAMenuItem item =
          menuSrv.CreateMenuItem("ValidateGroup", BdsStringRes.MenuValidateGroup);
      item.Executed += new EventHandler(MenuItemExecuted);

      return item;
    }

    /// <summary>
    /// The condition is the same as for the project item, so both items appear on the same nodes.
    /// </summary>
    bool IOTAProjectMenuCreatorNotifier.CanHandle(string Ident)
    {
      IOTAProjectManager projectManager =
          (IOTAProjectManager)ElreviaIDE.GetService(typeof(IOTAProjectManager));

      IOTAProject p = projectManager.CurrentSelectionProject;
      return (Ident == "ProjectContainer") &&
             ((p.Personality == OTAIDEPersonalities.sCSharpPersonality) ||
              (p.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality));
    }

    void IOTAProjectMenuCreatorNotifier.Destroyed()
    {
      IOTAProjectManagerMenuServices projectMenuServcies =
          (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));

      projectMenuServcies.RemoveMenuCreatorNotifier(m_index);
    }

    private void MenuItemExecuted(object sender, EventArgs args)
    {
      IFormValidationService validationService = (IFormValidationService)EcoIdeIntegration.GetService(typeof(IFormValidationService));
      // Each project in the main project group is validated in turn, by index.
      IOTAProjectGroup pg = ElreviaIDE.ModuleServices.MainProjectGroup;
      
      for (int i = 0; i < pg.ProjectCount; i++)
      {
        IOTAProject p = pg[i];
        IIdeProject ip = new IdeProjectImpl(p);
        validationService.ValidateProject(ip);
      }
    
    }
  }

  class ValidatePostCompileNotifier
  {
    internal ValidatePostCompileNotifier()
    {
      IOTAService ideService = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
      ideService.AfterCompile += ValidatePostCompile;
    }

    /// <summary>
    /// Failed builds and code-insight compiles are skipped, and the option is read again on each
    /// compile.
    /// </summary>
    void ValidatePostCompile(object sender, AfterCompileArgs args)
    {
      if (args.Succeeded && !args.IsCodeInsight && EcoIdeOptions.ValidatePostCompile())
      {
        IIdeProject p = new IdeProjectImpl(args.Project);
        IFormValidationService validationService = (IFormValidationService)EcoIdeIntegration.GetService(typeof(IFormValidationService));
        validationService.ValidateProject(p);
      }
    }
  }
}
