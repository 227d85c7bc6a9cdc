/*
 * Builds and runs the options dialog for a new project: which UI targets to include, whether to
 * add a model and its package name, and which storage and persistence choices to use. The
 * constructor builds the controls, then LoadSettings fills them from EcoIdeOptions, then
 * UpdateMandatoryChoices enables the ASP.NET-dependent boxes. The checkbox and preset handlers
 * keep those boxes in step with cbASPNet. The caller reads the choices through public properties.
 * Pressing OK writes every choice back through SaveSettings before closing.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Eco.Handles.Design;

namespace Eco.VsWizards
{
  public class ProjectWizardForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Owns toolTip1, which is created with this container, so disposing the form also disposes the
    /// tooltip.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.CheckBox cbAddModel;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.ComboBox cmbPresets;
    private System.Windows.Forms.Label LabelPresets;
    private System.Windows.Forms.ComboBox cmbStorage;
    private System.Windows.Forms.GroupBox groupBox6;
    private System.Windows.Forms.ComboBox cmbPersistence;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox tbPackageName;
    private System.Windows.Forms.Panel PanelLogo;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.PictureBox PictureBoxSeparator;
    private System.Windows.Forms.CheckBox cbGlobalAsax;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.CheckBox cbWinform;
    private System.Windows.Forms.CheckBox cbASPNet;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.CheckBox cbWebService;
    private System.Windows.Forms.Panel PanelCaption;
    private System.Windows.Forms.Label LabelCaption;
    private System.Windows.Forms.CheckBox cbEDSWebForm;
    private System.Windows.Forms.ToolTip toolTip1;

    public ProjectWizardForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Assigning Checked here raises the handlers wired in InitializeComponent, so the controls
      // must already exist; the dependent Enabled states are then set once more on the next line.
      LoadSettings();
      UpdateMandatoryChoices();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only a dispose from code releases the container; the finalizer path skips managed
      // components and goes straight to the base.
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectWizardForm));
      this.cmbStorage = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.cbAddModel = new System.Windows.Forms.CheckBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnCancel = new System.Windows.Forms.Button();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.tbPackageName = new System.Windows.Forms.TextBox();
      this.cmbPresets = new System.Windows.Forms.ComboBox();
      this.LabelPresets = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.groupBox6 = new System.Windows.Forms.GroupBox();
      this.label1 = new System.Windows.Forms.Label();
      this.cmbPersistence = new System.Windows.Forms.ComboBox();
      this.PanelLogo = new System.Windows.Forms.Panel();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.PictureBoxSeparator = new System.Windows.Forms.PictureBox();
      this.cbGlobalAsax = new System.Windows.Forms.CheckBox();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.cbWinform = new System.Windows.Forms.CheckBox();
      this.cbASPNet = new System.Windows.Forms.CheckBox();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.cbEDSWebForm = new System.Windows.Forms.CheckBox();
      this.cbWebService = new System.Windows.Forms.CheckBox();
      this.PanelCaption = new System.Windows.Forms.Panel();
      this.LabelCaption = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.groupBox6.SuspendLayout();
      this.PanelLogo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PictureBoxSeparator)).BeginInit();
      this.groupBox4.SuspendLayout();
      this.groupBox5.SuspendLayout();
      this.PanelCaption.SuspendLayout();
      this.SuspendLayout();
      // 
      // cmbStorage
      // 
      this.cmbStorage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbStorage.FormattingEnabled = true;
      this.cmbStorage.Items.AddRange(new object[] {
            resources.GetString("cmbStorage.Items"),
            resources.GetString("cmbStorage.Items1"),
            resources.GetString("cmbStorage.Items2"),
            resources.GetString("cmbStorage.Items3")});
      resources.ApplyResources(this.cmbStorage, "cmbStorage");
      this.cmbStorage.Name = "cmbStorage";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      this.label4.UseCompatibleTextRendering = true;
      // 
      // cbAddModel
      // 
      resources.ApplyResources(this.cbAddModel, "cbAddModel");
      this.cbAddModel.Checked = true;
      this.cbAddModel.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbAddModel.Name = "cbAddModel";
      this.cbAddModel.UseCompatibleTextRendering = true;
      this.cbAddModel.UseVisualStyleBackColor = true;
      this.cbAddModel.CheckedChanged += new System.EventHandler(this.cbGeneric_CheckedChanged);
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.UseCompatibleTextRendering = true;
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.btnCancel);
      this.panel1.Controls.Add(this.btnOK);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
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
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.tbPackageName);
      this.groupBox3.Controls.Add(this.cbAddModel);
      resources.ApplyResources(this.groupBox3, "groupBox3");
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.TabStop = false;
      this.groupBox3.UseCompatibleTextRendering = true;
      // 
      // tbPackageName
      // 
      resources.ApplyResources(this.tbPackageName, "tbPackageName");
      this.tbPackageName.Name = "tbPackageName";
      // 
      // cmbPresets
      // 
      this.cmbPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cmbPresets, "cmbPresets");
      this.cmbPresets.FormattingEnabled = true;
      this.cmbPresets.Items.AddRange(new object[] {
            resources.GetString("cmbPresets.Items"),
            resources.GetString("cmbPresets.Items1"),
            resources.GetString("cmbPresets.Items2")});
      this.cmbPresets.Name = "cmbPresets";
      this.cmbPresets.SelectedIndexChanged += new System.EventHandler(this.cmbPresets_SelectedIndexChanged);
      // 
      // LabelPresets
      // 
      resources.ApplyResources(this.LabelPresets, "LabelPresets");
      this.LabelPresets.Name = "LabelPresets";
      this.LabelPresets.UseCompatibleTextRendering = true;
      // 
      // groupBox6
      // 
      this.groupBox6.Controls.Add(this.label1);
      this.groupBox6.Controls.Add(this.cmbPersistence);
      this.groupBox6.Controls.Add(this.label4);
      this.groupBox6.Controls.Add(this.cmbStorage);
      resources.ApplyResources(this.groupBox6, "groupBox6");
      this.groupBox6.Name = "groupBox6";
      this.groupBox6.TabStop = false;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      this.label1.UseCompatibleTextRendering = true;
      // 
      // cmbPersistence
      // 
      this.cmbPersistence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbPersistence.FormattingEnabled = true;
      this.cmbPersistence.Items.AddRange(new object[] {
            resources.GetString("cmbPersistence.Items"),
            resources.GetString("cmbPersistence.Items1"),
            resources.GetString("cmbPersistence.Items2"),
            resources.GetString("cmbPersistence.Items3"),
            resources.GetString("cmbPersistence.Items4")});
      resources.ApplyResources(this.cmbPersistence, "cmbPersistence");
      this.cmbPersistence.Name = "cmbPersistence";
      // 
      // PanelLogo
      // 
      this.PanelLogo.Controls.Add(this.pictureBox1);
      resources.ApplyResources(this.PanelLogo, "PanelLogo");
      this.PanelLogo.Name = "PanelLogo";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      this.label5.UseCompatibleTextRendering = true;
      // 
      // PictureBoxSeparator
      // 
      resources.ApplyResources(this.PictureBoxSeparator, "PictureBoxSeparator");
      this.PictureBoxSeparator.Name = "PictureBoxSeparator";
      this.PictureBoxSeparator.TabStop = false;
      // 
      // cbGlobalAsax
      // 
      resources.ApplyResources(this.cbGlobalAsax, "cbGlobalAsax");
      this.cbGlobalAsax.Name = "cbGlobalAsax";
      this.cbGlobalAsax.UseVisualStyleBackColor = true;
      this.cbGlobalAsax.CheckedChanged += new System.EventHandler(this.cbGeneric_CheckedChanged);
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.cbWinform);
      resources.ApplyResources(this.groupBox4, "groupBox4");
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.TabStop = false;
      // 
      // cbWinform
      // 
      resources.ApplyResources(this.cbWinform, "cbWinform");
      this.cbWinform.Name = "cbWinform";
      this.cbWinform.UseCompatibleTextRendering = true;
      this.cbWinform.UseVisualStyleBackColor = true;
      this.cbWinform.CheckedChanged += new System.EventHandler(this.cbGeneric_CheckedChanged);
      // 
      // cbASPNet
      // 
      resources.ApplyResources(this.cbASPNet, "cbASPNet");
      this.cbASPNet.Name = "cbASPNet";
      this.cbASPNet.UseCompatibleTextRendering = true;
      this.cbASPNet.UseVisualStyleBackColor = true;
      this.cbASPNet.CheckedChanged += new System.EventHandler(this.cbASPNet_CheckedChanged);
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.cbEDSWebForm);
      this.groupBox5.Controls.Add(this.cbGlobalAsax);
      this.groupBox5.Controls.Add(this.cbASPNet);
      this.groupBox5.Controls.Add(this.cbWebService);
      resources.ApplyResources(this.groupBox5, "groupBox5");
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.TabStop = false;
      // 
      // cbEDSWebForm
      // 
      resources.ApplyResources(this.cbEDSWebForm, "cbEDSWebForm");
      this.cbEDSWebForm.Name = "cbEDSWebForm";
      this.cbEDSWebForm.UseCompatibleTextRendering = true;
      this.cbEDSWebForm.UseVisualStyleBackColor = true;
      this.cbEDSWebForm.CheckedChanged += new System.EventHandler(this.cbGeneric_CheckedChanged);
      // 
      // cbWebService
      // 
      resources.ApplyResources(this.cbWebService, "cbWebService");
      this.cbWebService.Name = "cbWebService";
      this.cbWebService.UseCompatibleTextRendering = true;
      this.cbWebService.UseVisualStyleBackColor = true;
      this.cbWebService.CheckedChanged += new System.EventHandler(this.cbGeneric_CheckedChanged);
      // 
      // PanelCaption
      // 
      resources.ApplyResources(this.PanelCaption, "PanelCaption");
      this.PanelCaption.Controls.Add(this.LabelCaption);
      this.PanelCaption.Name = "PanelCaption";
      // 
      // LabelCaption
      // 
      this.LabelCaption.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.LabelCaption, "LabelCaption");
      this.LabelCaption.Name = "LabelCaption";
      // 
      // ProjectWizardForm
      // 
      this.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.label3);
      this.Controls.Add(this.PanelCaption);
      this.Controls.Add(this.groupBox4);
      this.Controls.Add(this.groupBox5);
      this.Controls.Add(this.PictureBoxSeparator);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.PanelLogo);
      this.Controls.Add(this.groupBox6);
      this.Controls.Add(this.LabelPresets);
      this.Controls.Add(this.cmbPresets);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.panel1);
      this.ForeColor = System.Drawing.Color.Black;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ProjectWizardForm";
      this.ShowInTaskbar = false;
      this.panel1.ResumeLayout(false);
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.groupBox6.ResumeLayout(false);
      this.groupBox6.PerformLayout();
      this.PanelLogo.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PictureBoxSeparator)).EndInit();
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.PanelCaption.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    public bool UseASP
    {
      get { return this.cbASPNet.Checked; }
      set { this.cbASPNet.Checked = value; }
    }
    public bool UseGlobalAsax
    {
      get { return this.cbGlobalAsax.Checked; }
      set { this.cbGlobalAsax.Checked = value; }
    }
    public bool UseEDSWebForm
    {
      get { return this.cbEDSWebForm.Checked; }
      set { this.cbEDSWebForm.Checked = value; }
    }
    public bool UseWebService
    {
      get { return this.cbWebService.Checked; }
      set { this.cbWebService.Checked = value; }
    }
    public bool UseWinform
    {
      get { return this.cbWinform.Checked; }
      set { this.cbWinform.Checked = value; }
    }
    public bool AddModel
    {
      get { return this.cbAddModel.Checked; }
      set { this.cbAddModel.Checked = value; }
    }
    public Storage Storage
    {
      get
      {
        // Maps the list position to the enum by index, so the mapping must follow the item order
        // in the resources. Index 0, or -1 when nothing is selected, gives Storage.None.
        switch (cmbStorage.SelectedIndex)
        {
          case 1: return Storage.Xml;
          case 2: return Storage.SqlServer;
          case 3: return Storage.Oracle;
          default: return Storage.None;
        }
      }
    }
    public Persistence Persistence
    {
      get 
      {
        // Index 0, or -1 with no selection, falls through to Persistence.Local; indexes 1 to 4
        // follow the resource item order.
        switch (cmbPersistence.SelectedIndex)
        {
          case 1: return Persistence.Winform;
          case 2: return Persistence.Console;
          case 3: return Persistence.WebService;
          case 4: return Persistence.WinService;
          default: return Persistence.Local;
        }
      }
    }

    public string PackageName
    {
      get { return this.tbPackageName.Text; }
      set { this.tbPackageName.Text = value; }
    }

    /// <summary>
    /// Counts only the WinForms and ASP.NET targets, so the result is 0, 1 or 2; web service, EDS
    /// web form and Global.asax are not counted.
    /// </summary>
    public int UITargetCount
    {
      get
      {
        int cnt = 0;
        if (UseWinform)
          cnt++;
        if (UseASP)
          cnt++;
        return cnt;
      }
    }

    /// <summary>
    /// Clamps value to [min, max]; for example a stored storage index of 7 with four items becomes
    /// 3, and -2 becomes 0.
    /// </summary>
    private int restrict(int value, int min, int max)
    {
      if (value < min)
        return min;
      else if (value > max)
        return max;
      return value;
    }

    private void LoadSettings()
    {
      // ASP.NET and AddModel default to checked when no option is stored. Checking ASP.NET here
      // fires cbASPNet_CheckedChanged, which can tick the EDS web form box, but the stored EDS
      // value assigned on the next line overrides it.
      this.cbASPNet.Checked = EcoIdeOptions.GetOptionBool("ProjectWizardVS_ASP", true);
      this.cbEDSWebForm.Checked = EcoIdeOptions.GetOptionBool("ProjectWizardVS_EDSWebform");
      this.cbGlobalAsax.Checked = EcoIdeOptions.GetOptionBool("ProjectWizardVS_GlobalAsax");
      this.cbWinform.Checked = EcoIdeOptions.GetOptionBool("ProjectWizardVS_Winform");
      this.cbWebService.Checked = EcoIdeOptions.GetOptionBool("ProjectWizardVS_Webservice");
      this.cbAddModel.Checked = EcoIdeOptions.GetOptionBool("ProjectWizardVS_AddModel", true);
      // Stored indexes are clamped so that a value outside the current item list cannot make
      // SelectedIndex throw.
      this.cmbPersistence.SelectedIndex = restrict(EcoIdeOptions.GetOptionInt("ProjectWizardVS_Persistence"), 0, this.cmbPersistence.Items.Count - 1);
      this.cmbStorage.SelectedIndex = restrict(EcoIdeOptions.GetOptionInt("ProjectWizardVS_Storage"), 0, this.cmbStorage.Items.Count - 1);
    }

    private void SaveSettings()
    {
      EcoIdeOptions.SetOptionBool("ProjectWizardVS_ASP", cbASPNet.Checked);
      EcoIdeOptions.SetOptionBool("ProjectWizardVS_EDSWebform", cbEDSWebForm.Checked);
      EcoIdeOptions.SetOptionBool("ProjectWizardVS_GlobalAsax", cbGlobalAsax.Checked);
      EcoIdeOptions.SetOptionBool("ProjectWizardVS_Winform", cbWinform.Checked);
      EcoIdeOptions.SetOptionBool("ProjectWizardVS_Webservice", cbWebService.Checked);
      EcoIdeOptions.SetOptionBool("ProjectWizardVS_AddModel", cbAddModel.Checked);
      EcoIdeOptions.SetOptionInt("ProjectWizardVS_Storage", cmbStorage.SelectedIndex);
      EcoIdeOptions.SetOptionInt("ProjectWizardVS_Persistence", cmbPersistence.SelectedIndex);
      // All the Set calls above come first, and the registry write runs once they are all done.
      EcoIdeOptions.SaveSettingsToRegistry();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      SaveSettings();
      // Settings are saved before the result is set, because assigning DialogResult on a modal
      // form closes it.
      this.DialogResult = DialogResult.OK;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    private void UpdateMandatoryChoices()
    {
      // The three web-only options stay available only while ASP.NET is checked. Their Checked
      // values are left untouched, so a disabled box can still read as true through its property.
      cbEDSWebForm.Enabled = cbASPNet.Checked;
      cbGlobalAsax.Enabled = cbASPNet.Checked;
      cbWebService.Enabled = cbASPNet.Checked;
    }

    /// <summary>
    /// Moves a box between Unchecked and Indeterminate only. A box the user has explicitly Checked
    /// is left alone in both directions.
    /// </summary>
    private void AutoSetCheckBox(CheckBox cb, bool value)
    {
      if (value && (cb.CheckState == CheckState.Unchecked))
        cb.CheckState = CheckState.Indeterminate;
      if (!value && (cb.CheckState == CheckState.Indeterminate))
        cb.CheckState = CheckState.Unchecked;
    }

    private void cmbPresets_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Reset
      this.cbASPNet.Checked = false;
      this.cbEDSWebForm.Checked = false;
      this.cbGlobalAsax.Checked = false;
      this.cbWinform.Checked = false;
      this.cbWebService.Checked = false;
      this.cbAddModel.Checked = true;
      this.cmbStorage.SelectedIndex = 0;
      this.cmbPersistence.SelectedIndex = 0;

      // Set preset options
      switch(cmbPresets.SelectedIndex)
      {
        case 0: //	Standalone Winforms
          this.cbWinform.Checked = true; 
          this.cmbStorage.SelectedIndex = 1; //	Xml
          break;
        case 1: //	ASP.NET
          // Checking ASP.NET runs cbASPNet_CheckedChanged, which already ticks the EDS web form
          // because web service is still unchecked; the next line sets it explicitly as well.
          this.cbASPNet.Checked = true;
          this.cbEDSWebForm.Checked = true;
          this.cbGlobalAsax.Checked = true;
          this.cmbStorage.SelectedIndex = 1; // Xml
          break;
        // Custom keeps the reset defaults: nothing checked except AddModel, with index 0 for both
        // storage and persistence.
        case 2: // Custom
          break;
      }

      // The preset index is only handed to EcoIdeOptions here. Writing it to the registry waits
      // for SaveSettings.
      EcoIdeOptions.SetOptionInt("LastWizardPreset", cmbPresets.SelectedIndex);
      UpdateMandatoryChoices();
    }

    private void cbGeneric_CheckedChanged(object sender, EventArgs e)
    {
      // The package name can be edited only while a model is being added.
      this.tbPackageName.Enabled = cbAddModel.Checked;
      UpdateMandatoryChoices();
    }

    private void cbASPNet_CheckedChanged(object sender, EventArgs e)
    {
      // Turning ASP.NET on selects the EDS web form by default unless web service is already
      // chosen. Turning it off changes no checks, only Enabled states.
      if (cbASPNet.Checked && !cbWebService.Checked )
        cbEDSWebForm.Checked = true;
      UpdateMandatoryChoices();
    }

    public bool EnableWinform
    {
      // UpdateMandatoryChoices never touches cbWinform, so a value set here stays until the caller
      // changes it.
      get { return cbWinform.Enabled; }
      set { cbWinform.Enabled = value; }
    }

    private void pictureBox1_Click(object sender, EventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.vendor.example");
    }


  }
}
