/*
 * Asks the user to pick an EcoSpace type for an item wizard. VsIdeUtils finds the candidate types:
 * it takes the first active solution project and runs the Visual Studio type discovery service
 * over it. It keeps the public types marked with EcoSpaceAttribute. The form lists their full
 * names in a drop-down and exposes the chosen one after the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Cryptography;
using System.Collections.Generic;
using EnvDTE80;
using Eco.UmlCodeAttributes;
using Microsoft.VisualStudio.Shell.Design;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;
using System.ComponentModel.Design;

namespace Eco.VsWizards
{
  public class EcoSpaceTypeNameForm : Form
  {
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cmbEcoSpaceTypeName;
    /// <summary>
    /// Required designer variable.
    /// </summary>

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Fills the list from the active project and preselects the first entry when there is at least
    /// one, so OK works without a choice.
    /// </summary>
    public EcoSpaceTypeNameForm(string caption, DTE2 dte2)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      this.Text = caption;

      IEnumerable<string> ecoSpaceTypeNames = VsIdeUtils.GetEcospaceTypeNames(dte2);
      foreach (string ecoSpaceTypeName in ecoSpaceTypeNames)
        this.cmbEcoSpaceTypeName.Items.Add(ecoSpaceTypeName);
      if (cmbEcoSpaceTypeName.Items.Count > 0)
        cmbEcoSpaceTypeName.SelectedIndex = 0;
    }

    /// <summary>
    /// The combo box is a DropDownList, so this is the text of the selected entry.
    /// </summary>
    public string EcoSpaceTypeName
    {
      get { return cmbEcoSpaceTypeName.Text; }
    }

    /// <summary>
    /// Setting DialogResult closes the modal dialog and becomes the ShowDialog return value.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Opens a fixed web address through the shell when the picture is clicked.
    /// </summary>
    private void pictureBox1_Click(object sender, System.EventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.vendor.example");
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EcoSpaceTypeNameForm));
      this.panel1 = new System.Windows.Forms.Panel();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.cmbEcoSpaceTypeName = new System.Windows.Forms.ComboBox();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.pictureBox1);
      this.panel1.Controls.Add(this.btnCancel);
      this.panel1.Controls.Add(this.btnOK);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseCompatibleTextRendering = true;
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.UseCompatibleTextRendering = true;
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      this.label1.UseCompatibleTextRendering = true;
      // 
      // cmbEcoSpaceTypeName
      // 
      this.cmbEcoSpaceTypeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbEcoSpaceTypeName.FormattingEnabled = true;
      resources.ApplyResources(this.cmbEcoSpaceTypeName, "cmbEcoSpaceTypeName");
      this.cmbEcoSpaceTypeName.Name = "cmbEcoSpaceTypeName";
      // 
      // EcoSpaceTypeNameForm
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.cmbEcoSpaceTypeName);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "EcoSpaceTypeNameForm";
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }

  public class VsIdeUtils
  {
    /// <summary>
    /// Returns null when the solution service or the project is unavailable; the call's result code
    /// is not checked.
    /// </summary>
    private static IVsHierarchy GetVsHierarchy(IServiceProvider provider, EnvDTE.Project project)
    {
      IVsSolution solution = (IVsSolution)provider.GetService(typeof(SVsSolution));
      if (solution != null && project != null)
      {
        IVsHierarchy hierarchy;
        solution.GetProjectOfUniqueName(project.UniqueName, out hierarchy);
        return hierarchy;
      }
      else return null;
    }

    private static bool IsEcospaceClass(Type type)
    {
      return Attribute.GetCustomAttribute(type, typeof(EcoSpaceAttribute)) != null;
    }

    /// <summary>
    /// Returns the distinct full names of public EcoSpace types visible to the first active
    /// project, or an empty set if no discovery service is available.
    /// </summary>
    public static IEnumerable<string> GetEcospaceTypeNames(DTE2 dte2)
    {
      IServiceProvider serviceProvider = new Microsoft.VisualStudio.Shell.ServiceProvider(dte2 as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
      DynamicTypeService service = (DynamicTypeService)serviceProvider.GetService(typeof(DynamicTypeService));
      object[] projects = (object[])dte2.ActiveSolutionProjects;
      // At least one project must be active in the solution, or this indexing throws.
      EnvDTE.Project project = (EnvDTE.Project)projects[0];
      IVsHierarchy hierarchy = GetVsHierarchy(serviceProvider, project);
      ITypeDiscoveryService discoveryService = service.GetTypeDiscoveryService(hierarchy);
      Dictionary<string, Type> ecoSpaceTypeNames = new Dictionary<string, Type>();
      if (discoveryService != null)
      {
        // Passing false includes global types as well as the project's own.
        foreach (Type type in discoveryService.GetTypes(typeof(Object), false))
        {
          // The same type can be reported more than once, so names already recorded are skipped.
          if (type.IsPublic && IsEcospaceClass(type) && ! ecoSpaceTypeNames.ContainsKey(type.FullName))
          {
            ecoSpaceTypeNames.Add(type.FullName, type);
          }
        }
      }
      // The dictionary's key collection is returned directly.
      return ecoSpaceTypeNames.Keys;
    }
  }
}
