/*
 * A modal dialog for choosing a model class and a generator factory. Assigning EcoTypeSystem
 * refills the class list and selects its first entry, and RegisterFactory adds entries to the
 * factory drop-down. After the dialog closes with OK, the caller reads SelectedClass and
 * SelectedFactory. Double-clicking a class presses OK, and a help request opens the IDE help topic
 * for the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Eco.UmlRt;
using Eco.Ide;
using Eco.Ide.Bds;

namespace Eco.Handles.Design
{
  public class AutoFormGeneratorForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.ListBox lbxClasses;
    private System.Windows.Forms.ComboBox cmbFactory;
    private IEcoTypeSystem m_EcoTypeSystem;
    private System.ComponentModel.Container components = null;

    public AutoFormGeneratorForm()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.lbxClasses = new System.Windows.Forms.ListBox();
      this.cmbFactory = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(156, 270);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseCompatibleTextRendering = true;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(75, 270);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "OK";
      this.btnOK.UseCompatibleTextRendering = true;
      // 
      // lbxClasses
      // 
      this.lbxClasses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lbxClasses.Location = new System.Drawing.Point(12, 12);
      this.lbxClasses.MinimumSize = new System.Drawing.Size(0, 30);
      this.lbxClasses.Name = "lbxClasses";
      this.lbxClasses.Size = new System.Drawing.Size(219, 225);
      this.lbxClasses.TabIndex = 0;
      this.lbxClasses.DoubleClick += new System.EventHandler(this.lbxClasses_DoubleClick);
      // 
      // cmbFactory
      // 
      this.cmbFactory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFactory.FormattingEnabled = true;
      this.cmbFactory.Location = new System.Drawing.Point(12, 243);
      this.cmbFactory.Name = "cmbFactory";
      this.cmbFactory.Size = new System.Drawing.Size(219, 21);
      this.cmbFactory.TabIndex = 1;
      // 
      // AutoFormGeneratorForm
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(243, 305);
      this.Controls.Add(this.cmbFactory);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.lbxClasses);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AutoFormGeneratorForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Form generator";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AutoFormGeneratorForm_HelpRequested);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Clearing first means a second assignment of EcoTypeSystem replaces the list rather than
    /// adding to it; a null type system leaves the list empty.
    /// </summary>
    private void RefreshForm()
    {
      lbxClasses.Items.Clear();
      if (EcoTypeSystem == null) return;
      foreach (IClass c in EcoTypeSystem.AllClasses)
      {
        // A class is listed only if it has at least one method or structural feature, counting
        // inherited ones through the All collections: 0 + 0 is skipped, 0 + 2 is listed.
        if (c.AllMethods.Count + c.AllStructuralFeatures.Count > 0)
          lbxClasses.Items.Add(new ClassWrapper(c));
      }
      // When no class qualifies, OK is disabled, so the dialog can only be cancelled.
      if (lbxClasses.Items.Count > 0)
        lbxClasses.SelectedIndex = 0;
      else
        btnOK.Enabled = false;
    }


    /// <summary>
    /// The list box shows each item's ToString, so this wrapper makes the class name appear while
    /// keeping the IClass for SelectedClass.
    /// </summary>
    private class ClassWrapper
    {
      private IClass m_Class;
      public IClass WrappedClass
      {
        get { return m_Class; }
      }

      public ClassWrapper(IClass c)
      {
        m_Class = c;
      }

      public override string ToString()
      {
        if (m_Class != null)
          return m_Class.Name;
        else
          return BdsStringRes.NoClassInWrapper;
      }
    }

    /// <summary>
    /// A double-click on empty space with nothing selected does nothing; otherwise it closes the
    /// dialog as OK.
    /// </summary>
    private void lbxClasses_DoubleClick(object sender, EventArgs e)
    {
      if (SelectedClass != null)
        btnOK.PerformClick();
    }

    public IEcoTypeSystem EcoTypeSystem
    {
      get { return m_EcoTypeSystem; }
      set 
      { 
        m_EcoTypeSystem = value;
        RefreshForm();
      }
    }

    /// <summary>
    /// Returns null when nothing is selected, which can happen when the list is empty.
    /// </summary>
    public IClass SelectedClass
    {
      get
      {
        if (lbxClasses.SelectedItems.Count > 0)
          return ((ClassWrapper)lbxClasses.SelectedItems[0]).WrappedClass;
        else
          return null;
      }
    }

    /// <summary>
    /// Returns null until a factory has been registered.
    /// </summary>
    public GeneratorFactory SelectedFactory
    {
      get
      {
        return (GeneratorFactory)cmbFactory.SelectedItem;
      }
    }

    /// <summary>
    /// Every registration moves the selection back to index 0, so the first registered factory is
    /// the default.
    /// </summary>
    public void RegisterFactory(GeneratorFactory generatorFactory)
    {
      cmbFactory.Items.Add(generatorFactory);
      cmbFactory.SelectedIndex = 0;
    }

    private void AutoFormGeneratorForm_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      System.ComponentModel.Design.IHelpService hs = EcoIdeIntegration.GetService(typeof(System.ComponentModel.Design.IHelpService)) as System.ComponentModel.Design.IHelpService;
      if (hs != null) hs.ShowHelpFromKeyword(Support.HelpHelpers.hcCodegenAutoform);
    }
  }
}
