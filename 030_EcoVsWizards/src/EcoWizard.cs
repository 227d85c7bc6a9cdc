/*
 * Base class for project wizards. RunStarted caches the template engine's replacements, the IDE
 * object, the template's directory and the language extension. RunFinished then builds a
 * SolutionHandler from them, runs the subclass's LaunchWizard, and disposes the handler. Because
 * ShouldAddProjectItem returns false, the template's own items are never added, and all output
 * comes from LaunchWizard.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.VisualStudio.TemplateWizard;
using EnvDTE80;
using System.Windows.Forms;
using System.IO;

namespace Eco.VsWizards
{
  public abstract class EcoWizard : IWizard
  {
    private DTE2 dte2;
    private Dictionary<string, string> settings;
    private string templateFilePath;
    protected string languageExtension = "unknown";
    private SolutionHandler solutionHandler;

    protected Dictionary<string, string> Settings
    {
      get { return settings; }
    }

    protected SolutionHandler SolutionHandler
    {
      get { return solutionHandler; }
    }

    public EcoWizard()
    {
      Eco.Design.WebUpdate.UpdateManager.IndicateUsage("WIZ");
    }

    void IWizard.BeforeOpeningFile(EnvDTE.ProjectItem projectItem)
    {
      // Nothing to do
    }

    void IWizard.ProjectFinishedGenerating(EnvDTE.Project project)
    {
      // Nothing to do
    }

    void IWizard.RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
    {
      settings = replacementsDictionary;
      dte2 = (DTE2)automationObject;
      // The first custom parameter is taken as a file path, and its folder is used as the template
      // directory.
      this.templateFilePath = Path.GetDirectoryName(customParams[0] as string);
      this.languageExtension = Settings["LanguageExtension"];
    }

    void IWizard.RunFinished()
    {
      // The handler exists only while LaunchWizard runs and is cleared afterwards.
      this.solutionHandler = new SolutionHandler(dte2, languageExtension, this.templateFilePath, Settings);
      this.LaunchWizard();
      this.SolutionHandler.Dispose();
      this.solutionHandler = null;
    }

    void IWizard.ProjectItemFinishedGenerating(EnvDTE.ProjectItem projectItem)
    {
      // Nothing to do
    }

    bool IWizard.ShouldAddProjectItem(string filePath)
    {
      return false; // Not used
    }

    protected abstract void LaunchWizard();

    /// <summary>
    /// Keeps letters, and keeps digits everywhere but the first position; any other character
    /// becomes '_'. For example "1a.b2" gives "_a_b2". An empty string gives an empty result.
    /// </summary>
    protected string MakeSafeClrName(string safeSolutionName)
    {
      StringBuilder result = new StringBuilder(safeSolutionName.Length);
      bool first = true;
      foreach (char c in safeSolutionName)
      {
        if (Char.IsLetter(c) || (Char.IsDigit(c) && !first))
          result.Append(c);
        else
          result.Append('_');
        first = false;
      }
      return result.ToString();
    }
  }
}
