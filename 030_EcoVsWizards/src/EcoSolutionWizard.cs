/*
 * Builds a multi-project solution from the choices made in a ProjectWizardForm dialog.
 * LaunchWizard turns the dialog's answers into one shared variables dictionary and creates a
 * handler for each chosen project. The optional ones are the model, WinForms, ASP and persistence
 * server projects; an EcoSpace project is always created. The handlers then run in three passes
 * over the same dictionary: every handler sets its variables, then every project is created and
 * given its references, then every project gets its items. Last, the UI and server projects become
 * the startup projects.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TemplateWizard;
using EnvDTE80;
using System.Windows.Forms;
using Eco.Handles.Design;
using EnvDTE;

namespace Eco.VsWizards
{
  public class EcoSolutionWizard : EcoWizard
  {
    protected override void LaunchWizard()
    {
      // Shared by every handler: each adds its entries in SetVariables, and each reads the whole
      // set when expanding its templates.
      Dictionary<string, string> variables = new Dictionary<string, string>();
      // Convert '!', '-' and other characters into proper ones for namespaces etc.
      string destinationDirectory = this.Settings["$destinationdirectory$"];
      string safeProjectName = this.Settings["$safeprojectname$"];
      // For example, "3D-Shop" becomes "_D_Shop", because a leading digit and the dash are both
      // replaced.
      string safeSolutionName = MakeSafeClrName(safeProjectName);

      ProjectWizardForm form = new ProjectWizardForm();
      form.PackageName = safeSolutionName + "Package";
      // Throwing here tells the template engine the user cancelled, so no project is created.
      if (!form.ShowDialog().Equals(DialogResult.OK))
        throw new WizardCancelledException();
      variables["EcoInstallDir"] = EcoRegistry.EcoInstallDir;

      // A Storage value with no case here leaves "Persistence" unset in the dictionary.
      switch (form.Storage)
      {
        case Storage.None:
          variables["Persistence"] = "";
          break;
        case Storage.Xml:
          variables["Persistence"] = "Xml";
          break;
        case Storage.SqlServer:
          variables["Persistence"] = "SqlServer";
          break;
        case Storage.Oracle:
          variables["Persistence"] = "Oracle";
          break;
      }

      variables["PackageField"] = "";

      ModelProjectHandler modelProjectHandler = null;
      EcoSpaceProjectHandler ecoSpaceProjectHandler = null;
      WinformProjectHandler winformProjectHandler = null;
      AspProjectHandler aspProjectHandler = null;
      PersistenceServerProjectHandler persistenceServerProjectHandler = null;

      // Handlers left null are skipped by every later step, so only the chosen projects are built.
      if (form.AddModel)
        modelProjectHandler = new ModelProjectHandler(
          this.SolutionHandler,
          safeSolutionName,
          form.PackageName,
          safeProjectName + ".Model",
          destinationDirectory + ".Model");

      // A data store is requested only when no storage back end was chosen.
      bool createDataStore = (form.Storage == Storage.None);

      // The EcoSpace project is built whatever the choices; its last argument is true only for
      // local persistence.
      ecoSpaceProjectHandler = new EcoSpaceProjectHandler(
        this.SolutionHandler,
        safeSolutionName,
        safeSolutionName,
        safeProjectName + ".EcoSpace",
        destinationDirectory + ".EcoSpace",
        createDataStore,
        form.Persistence == Persistence.Local);

      if (form.UseWinform)
      {
        // Do not add ".Winform" to project name if only one application is created
        string destDirExtension = form.UITargetCount > 1 ? ".WinForm" : "";
        winformProjectHandler = new WinformProjectHandler(
          this.SolutionHandler,
          safeSolutionName,
          safeProjectName + destDirExtension,
          destinationDirectory + destDirExtension);
      }

      if (form.UseASP)
      {
        // Do not add ".Asp" to project name if only one application is created
        string destDirExtension = form.UITargetCount > 1 ? ".Asp" : "";
        aspProjectHandler = new AspProjectHandler(
          this.SolutionHandler,
          safeSolutionName,
          form.UseGlobalAsax,
          form.UseEDSWebForm,
          form.UseWebService,
          safeProjectName + destDirExtension,
          destinationDirectory + destDirExtension);
      }

      // Persistence values with no case here, such as Local, create no server project.
      switch (form.Persistence)
      {
        case Persistence.Winform:
          persistenceServerProjectHandler = new WinformPSProjectHandler(
            this.SolutionHandler,
            safeSolutionName,
            safeSolutionName + "PMP",
            safeSolutionName + "WinFormServer",
            safeProjectName + ".PServerWinform",
            destinationDirectory + ".PServer");
          break;
        case Persistence.Console:
          persistenceServerProjectHandler = new ConsolePSProjectHandler(
            this.SolutionHandler,
            safeSolutionName,
            safeSolutionName + "PMP",
            safeSolutionName + "ConsoleServer",
            safeProjectName + ".PServerConsole",
            destinationDirectory + ".PServerConsole");
          break;
        case Persistence.WebService:
          persistenceServerProjectHandler = new WebServicePSProjectHandler(
            this.SolutionHandler,
            safeSolutionName,
            safeSolutionName + "PMP",
            safeSolutionName + "WebServiceServer",
            safeProjectName + ".PServerWebService",
            destinationDirectory + ".PServerWebService");
          break;
        case Persistence.WinService:
          persistenceServerProjectHandler = new WinServicePSProjectHandler(
            this.SolutionHandler,
            safeSolutionName,
            safeSolutionName + "PMP",
            safeSolutionName + "WindowsServiceServer",
            safeProjectName + ".PServerWindowsService",
            destinationDirectory + ".PServerWindowsService");
          break;
      }

      // All handlers set their variables before any project is created, so every template sees the
      // entries contributed by every handler.
      if (modelProjectHandler != null)
        modelProjectHandler.SetVariables(variables);

      if (ecoSpaceProjectHandler != null)
        ecoSpaceProjectHandler.SetVariables(variables);

      if (winformProjectHandler != null)
        winformProjectHandler.SetVariables(variables);

      if (aspProjectHandler != null)
        aspProjectHandler.SetVariables(variables);

      if (persistenceServerProjectHandler != null)
        persistenceServerProjectHandler.SetVariables(variables);

      List<Project> startupProjects = new List<Project>();

      // Projects are created in dependency order, because each AddReference needs the referenced
      // project to exist already.
      if (modelProjectHandler != null)
        modelProjectHandler.CreateProject(variables);

      if (ecoSpaceProjectHandler != null)
      {
        ecoSpaceProjectHandler.CreateProject(variables);
        ecoSpaceProjectHandler.AddReference(modelProjectHandler);
      }

      if (winformProjectHandler != null)
      {
        winformProjectHandler.CreateProject(variables);
        winformProjectHandler.AddReference(modelProjectHandler);
        winformProjectHandler.AddReference(ecoSpaceProjectHandler);
        // UI and server projects are collected here and made startup projects at the end.
        startupProjects.Add(winformProjectHandler.Project);
      }

      if (aspProjectHandler != null)
      {
        aspProjectHandler.CreateProject(variables);
        aspProjectHandler.AddReference(modelProjectHandler);
        aspProjectHandler.AddReference(ecoSpaceProjectHandler);
        startupProjects.Add(aspProjectHandler.Project);
      }

      if (persistenceServerProjectHandler != null)
      {
        persistenceServerProjectHandler.CreateProject(variables);
        persistenceServerProjectHandler.AddReference(modelProjectHandler);
        persistenceServerProjectHandler.AddReference(ecoSpaceProjectHandler);
        startupProjects.Add(persistenceServerProjectHandler.Project);
      }

      // Items are added only after every project exists and is referenced.
      if (modelProjectHandler != null)
        modelProjectHandler.AddItems(variables);

      if (ecoSpaceProjectHandler != null)
        ecoSpaceProjectHandler.AddItems(variables);

      if (aspProjectHandler != null)
        aspProjectHandler.AddItems(variables);

      if (winformProjectHandler != null)
        winformProjectHandler.AddItems(variables);

      if (persistenceServerProjectHandler != null)
        persistenceServerProjectHandler.AddItems(variables);

      this.SolutionHandler.SetStartupProjects(startupProjects);

      this.SolutionHandler.CollapseSolutionExplorer();
    }
  }
}
