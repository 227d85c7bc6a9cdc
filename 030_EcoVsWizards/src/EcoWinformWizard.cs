/*
 * Item-template wizard for a Windows form: before generation it asks for an EcoSpace type and puts
 * its full name into the template replacements. Every other wizard step does nothing.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TemplateWizard;
using System.Windows.Forms;
using EnvDTE80;

namespace Eco.VsWizards
{
  public class EcoWinformWizard : IWizard
  {
    public void BeforeOpeningFile(EnvDTE.ProjectItem projectItem)
    {
      // Nothing to do
    }

    public void ProjectFinishedGenerating(EnvDTE.Project project)
    {
      // Nothing to do
    }

    public void ProjectItemFinishedGenerating(EnvDTE.ProjectItem projectItem)
    {
      // Nothing to do
    }

    public void RunFinished()
    {
      // Nothing to do
    }

    public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
    {
      // Opens the chooser; cancelling throws so the template engine aborts the item, otherwise
      // $FullEcoSpaceTypeName$ holds the chosen name.
      DTE2 dte2 = (DTE2)automationObject;
      EcoSpaceTypeNameForm form = new EcoSpaceTypeNameForm("Eco Windows Form Wizard", dte2);
      if (!form.ShowDialog().Equals(DialogResult.OK))
        throw new WizardCancelledException();
      replacementsDictionary["$FullEcoSpaceTypeName$"] = form.EcoSpaceTypeName;
    }

    /// <summary>
    /// Every item in the template is added.
    /// </summary>
    public bool ShouldAddProjectItem(string filePath)
    {
      return true;
    }
  }
}
