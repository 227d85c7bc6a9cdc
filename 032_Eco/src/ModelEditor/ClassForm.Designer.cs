using System;
using System.ComponentModel;
using System.Windows.Forms;
using Eco.Handles;
using Eco.ModelLayer;
using Eco.ObjectRepresentation;
using Eco.UmlRt;
using Eco.WinForm;


namespace Eco.ModelEditor
{
  public class ClassForm : Form, IDetailForm
  {
    private ReferenceHandle rhRoot;
    private EcoActionExtender EcoGlobalActions;
    private EcoDragDropExtender EcoDragDrop;
    private EcoAutoFormExtender EcoAutoForms;
    private EcoListActionExtender EcoListActions;
    private TextBox textBox1;
    private ExpressionHandle ehValidSuperClasses;
    private Panel panel1;
    private Label lblSuperClass;
    private ComboBox cbSuperClass;
    private CheckBox cbIsSealed;
    private CheckBox cbIsAbstract;
    private Label lblInterfaces;
    private TextBox tbInterfaces;
    private Label lblModelName;
    private TextBox tbStereotype;
    private Label lblSterotype;
    private CheckBox cbPersistent;
    private TextBox textBox4;
    private Label lblTableMapping;
    private ComboBox cbTableMapping;
    private TextBox tbTableName;
    private ComboBox cbOptimisticLocking;
    private Label lblFormerNames;
    private Label lblTableName;
    private TextBox tbFormerNames;
    private Label lblOptimisticLocking;
    private CheckBox cbVersioned;
    private TextBox tbDatabaseName;
    private Label lblDatabaseName;
    private TextBox tbDefaultStringRepresentation;
    private Label lblDefaultStringRep;
    private CheckBox cbGenerateDefaultRegion;
    private Panel panel5;
    private TabControl tabControl1;
    private TabPage tpDetails;
    private Panel panel3;
    private System.Windows.Forms.TabPage tpPersistence;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Label lblModelId;
    private System.Windows.Forms.TabPage tpTaggedValues;

    private System.ComponentModel.Container components = null;

    public ClassForm( EcoSpace ecoSpace)
    {
      InitializeComponent();
      EcoListActions.DeleteQuestion = Eco.Windows.Forms.FormsStringRes.sDeleteQuestion;   

      GuiUtils.InitHandle(rhRoot, "Class");

      GuiUtils.Bind(tbDefaultStringRepresentation, rhRoot, EcoTaggedValues.DefaultStringRepresentation.Tag);

      GuiUtils.Bind(cbGenerateDefaultRegion, rhRoot, EcoTaggedValues.GenerateDefaultRegion.Tag);

      GuiUtils.InitCombo(cbTableMapping, EcoTaggedValues.TableMapping.AllValues, rhRoot, "Eco.TableMapping");
      GuiUtils.InitCombo(cbOptimisticLocking, EcoTaggedValues.OptimisticLocking.AllValues, rhRoot, "Eco.OptimisticLocking");

      GuiUtils.Bind(tbTableName, rhRoot, EcoTaggedValues.TableName.Tag);
      GuiUtils.Bind(tbDatabaseName, rhRoot, EcoTaggedValues.DatabaseName.Tag);
      GuiUtils.Bind(tbFormerNames, rhRoot, EcoTaggedValues.FormerNames.Tag);
      GuiUtils.Bind(cbVersioned, rhRoot, EcoTaggedValues.Versioned.Tag);
      EcoSpace = ecoSpace;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassForm));
      this.rhRoot = new Eco.Handles.ReferenceHandle();
      this.ehValidSuperClasses = new Eco.Handles.ExpressionHandle();
      this.EcoListActions = new Eco.WinForm.EcoListActionExtender();
      this.EcoDragDrop = new Eco.WinForm.EcoDragDropExtender();
      this.EcoGlobalActions = new Eco.WinForm.EcoActionExtender();
      this.EcoAutoForms = new Eco.WinForm.EcoAutoFormExtender();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel5 = new System.Windows.Forms.Panel();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tpDetails = new System.Windows.Forms.TabPage();
      this.panel3 = new System.Windows.Forms.Panel();
      this.lblModelId = new System.Windows.Forms.Label();
      this.tbStereotype = new System.Windows.Forms.TextBox();
      this.textBox4 = new System.Windows.Forms.TextBox();
      this.tbInterfaces = new System.Windows.Forms.TextBox();
      this.cbGenerateDefaultRegion = new System.Windows.Forms.CheckBox();
      this.lblInterfaces = new System.Windows.Forms.Label();
      this.lblDefaultStringRep = new System.Windows.Forms.Label();
      this.cbIsAbstract = new System.Windows.Forms.CheckBox();
      this.tbDefaultStringRepresentation = new System.Windows.Forms.TextBox();
      this.cbIsSealed = new System.Windows.Forms.CheckBox();
      this.cbSuperClass = new System.Windows.Forms.ComboBox();
      this.cbPersistent = new System.Windows.Forms.CheckBox();
      this.lblSuperClass = new System.Windows.Forms.Label();
      this.lblSterotype = new System.Windows.Forms.Label();
      this.tpPersistence = new System.Windows.Forms.TabPage();
      this.panel2 = new System.Windows.Forms.Panel();
      this.lblTableName = new System.Windows.Forms.Label();
      this.cbTableMapping = new System.Windows.Forms.ComboBox();
      this.lblTableMapping = new System.Windows.Forms.Label();
      this.tbTableName = new System.Windows.Forms.TextBox();
      this.tbFormerNames = new System.Windows.Forms.TextBox();
      this.lblDatabaseName = new System.Windows.Forms.Label();
      this.lblFormerNames = new System.Windows.Forms.Label();
      this.cbVersioned = new System.Windows.Forms.CheckBox();
      this.cbOptimisticLocking = new System.Windows.Forms.ComboBox();
      this.tbDatabaseName = new System.Windows.Forms.TextBox();
      this.lblOptimisticLocking = new System.Windows.Forms.Label();
      this.tpTaggedValues = new System.Windows.Forms.TabPage();
      this.panel4 = new System.Windows.Forms.Panel();
      this.lblModelName = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      this.panel5.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tpDetails.SuspendLayout();
      this.panel3.SuspendLayout();
      this.tpPersistence.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel4.SuspendLayout();
      this.SuspendLayout();

      #region rhRoot
      OclColumn oclColumn1 = new OclColumn();
      oclColumn1.Expression = "self.SuperClass";
      oclColumn1.Name = "SuperClass";
      oclColumn1.TypeName = "n/a";

      OclColumn oclColumn2 = new OclColumn();
      oclColumn2.Expression = "self.TaggedValue->exists(  (Tag='persistence') and   (Value='persistent'))";
      oclColumn2.Name = "TVPersistent";
      oclColumn2.TypeName = "n/a";

      this.rhRoot.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
            oclColumn1,
            oclColumn2});
      this.rhRoot.EcoSpaceTypeName = "Eco.ModelLayer.EcoModelLayerSpace";
      this.rhRoot.StaticValueTypeName = "Class";
      #endregion

      #region ehValidSuperClasses
      OclColumn oclColumn3 = new OclColumn();
      oclColumn3.Expression = "self.Name";
      oclColumn3.Name = "Name";
      oclColumn3.NullElementRepresentation = "(none)";
      oclColumn3.TypeName = "n/a";
      this.ehValidSuperClasses.AddSelfColumn = true;
      this.ehValidSuperClasses.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
            oclColumn3});
      this.ehValidSuperClasses.Expression = "Class.allInstances->difference(self)";
      this.ehValidSuperClasses.NullRowMode = Eco.Handles.NullRowMode.Enabled;
      this.ehValidSuperClasses.RootHandle = this.rhRoot;
      #endregion

      #region EcoListActions
      this.EcoListActions.DeleteQuestion = "Delete object(s)?";
      #endregion

      #region EcoGlobalActions
      this.EcoGlobalActions.RootHandle = this.rhRoot;
      #endregion

      #region textBox1
      resources.ApplyResources(this.textBox1, "textBox1");
      this.textBox1.DataBindings.Add(new Binding("Text", rhRoot, "Name", true));
      this.textBox1.Name = "textBox1";
      #endregion

      #region panel1
      this.panel1.Controls.Add(this.panel5);
      this.panel1.Controls.Add(this.panel4);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      #endregion

      #region panel5
      this.panel5.Controls.Add(this.tabControl1);
      resources.ApplyResources(this.panel5, "panel5");
      this.panel5.Name = "panel5";
      #endregion

      #region tabControl1
      this.tabControl1.Controls.Add(this.tpDetails);
      this.tabControl1.Controls.Add(this.tpPersistence);
      this.tabControl1.Controls.Add(this.tpTaggedValues);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      #endregion

      #region tpDetails
      this.tpDetails.Controls.Add(this.panel3);
      resources.ApplyResources(this.tpDetails, "tpDetails");
      this.tpDetails.Name = "tpDetails";
      this.tpDetails.UseVisualStyleBackColor = true;
      #endregion

      #region panel3
      this.panel3.Controls.Add(this.lblModelId);
      this.panel3.Controls.Add(this.tbStereotype);
      this.panel3.Controls.Add(this.textBox4);
      this.panel3.Controls.Add(this.tbInterfaces);
      this.panel3.Controls.Add(this.cbGenerateDefaultRegion);
      this.panel3.Controls.Add(this.lblInterfaces);
      this.panel3.Controls.Add(this.lblDefaultStringRep);
      this.panel3.Controls.Add(this.cbIsAbstract);
      this.panel3.Controls.Add(this.tbDefaultStringRepresentation);
      this.panel3.Controls.Add(this.cbIsSealed);
      this.panel3.Controls.Add(this.cbSuperClass);
      this.panel3.Controls.Add(this.cbPersistent);
      this.panel3.Controls.Add(this.lblSuperClass);
      this.panel3.Controls.Add(this.lblSterotype);
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.Name = "panel3";
      #endregion

      #region lblModelId
      resources.ApplyResources(this.lblModelId, "lblModelId");
      this.lblModelId.Name = "lblModelId";
      this.lblModelId.UseCompatibleTextRendering = true;
      #endregion

      #region tbStereotype
      resources.ApplyResources(this.tbStereotype, "tbStereotype");
      this.tbStereotype.DataBindings.Add(new Binding("Text", rhRoot, "Stereotype", true));
      this.tbStereotype.Name = "tbStereotype";
      #endregion

      #region textBox4
      resources.ApplyResources(this.textBox4, "textBox4");
      this.textBox4.DataBindings.Add(new Binding("Text", rhRoot, "id", true));
      this.textBox4.Name = "textBox4";
      this.textBox4.ReadOnly = true;
      #endregion

      #region tbInterfaces
      resources.ApplyResources(this.tbInterfaces, "tbInterfaces");
      this.tbInterfaces.DataBindings.Add(new Binding("Text", rhRoot, "Interfaces", true));
      this.tbInterfaces.Name = "tbInterfaces";
      #endregion

      #region cbGenerateDefaultRegion
      resources.ApplyResources(this.cbGenerateDefaultRegion, "cbGenerateDefaultRegion");
      this.cbGenerateDefaultRegion.Name = "cbGenerateDefaultRegion";
      this.cbGenerateDefaultRegion.UseCompatibleTextRendering = true;
      this.cbGenerateDefaultRegion.UseVisualStyleBackColor = true;
      this.cbGenerateDefaultRegion.Click += new System.EventHandler(this.cbGenerateDefaultRegions_Click);
      #endregion

      #region lblInterfaces
      resources.ApplyResources(this.lblInterfaces, "lblInterfaces");
      this.lblInterfaces.Name = "lblInterfaces";
      this.lblInterfaces.UseCompatibleTextRendering = true;
      #endregion

      #region lblDefaultStringRep
      resources.ApplyResources(this.lblDefaultStringRep, "lblDefaultStringRep");
      this.lblDefaultStringRep.Name = "lblDefaultStringRep";
      this.lblDefaultStringRep.UseCompatibleTextRendering = true;
      #endregion

      #region cbIsAbstract
      resources.ApplyResources(this.cbIsAbstract, "cbIsAbstract");
      this.cbIsAbstract.DataBindings.Add(new Binding("Checked", rhRoot, "IsAbstract", true));
      this.cbIsAbstract.Name = "cbIsAbstract";
      this.cbIsAbstract.UseCompatibleTextRendering = true;
      this.cbIsAbstract.UseVisualStyleBackColor = true;
      #endregion

      #region tbDefaultStringRepresentation
      resources.ApplyResources(this.tbDefaultStringRepresentation, "tbDefaultStringRepresentation");
      this.tbDefaultStringRepresentation.Name = "tbDefaultStringRepresentation";
      #endregion

      #region cbIsSealed
      resources.ApplyResources(this.cbIsSealed, "cbIsSealed");
      this.cbIsSealed.DataBindings.Add(new Binding("Checked", rhRoot, "IsSealed", true));
      this.cbIsSealed.Name = "cbIsSealed";
      this.cbIsSealed.UseCompatibleTextRendering = true;
      this.cbIsSealed.UseVisualStyleBackColor = true;
      #endregion

      #region cbSuperClass
      resources.ApplyResources(this.cbSuperClass, "cbSuperClass");
      this.cbSuperClass.DataBindings.Add(new Binding("SelectedValue", rhRoot, "Superclass", true));
      this.cbSuperClass.DataSource = this.ehValidSuperClasses;
      this.cbSuperClass.DisplayMember = "Name";
      this.cbSuperClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbSuperClass.FormattingEnabled = true;
      this.cbSuperClass.Name = "cbSuperClass";
      this.cbSuperClass.ValueMember = "self";
      this.cbSuperClass.SelectedIndexChanged += new System.EventHandler(this.comboBox_Validate);
      #endregion

      #region cbPersistent
      resources.ApplyResources(this.cbPersistent, "cbPersistent");
      this.cbPersistent.DataBindings.Add(new Binding("Checked", rhRoot, "TVPersistent", true));
      this.cbPersistent.Name = "cbPersistent";
      this.cbPersistent.UseCompatibleTextRendering = true;
      this.cbPersistent.UseVisualStyleBackColor = true;
      this.cbPersistent.Click += new System.EventHandler(this.cbPersistent_Click);
      #endregion

      #region lblSuperClass
      resources.ApplyResources(this.lblSuperClass, "lblSuperClass");
      this.lblSuperClass.Name = "lblSuperClass";
      this.lblSuperClass.UseCompatibleTextRendering = true;
      #endregion

      #region lblSterotype
      resources.ApplyResources(this.lblSterotype, "lblSterotype");
      this.lblSterotype.Name = "lblSterotype";
      this.lblSterotype.UseCompatibleTextRendering = true;
      #endregion

      #region tpPersistence
      this.tpPersistence.Controls.Add(this.panel2);
      resources.ApplyResources(this.tpPersistence, "tpPersistence");
      this.tpPersistence.Name = "tpPersistence";
      this.tpPersistence.UseVisualStyleBackColor = true;
      #endregion

      #region panel2
      this.panel2.Controls.Add(this.lblTableName);
      this.panel2.Controls.Add(this.cbTableMapping);
      this.panel2.Controls.Add(this.lblTableMapping);
      this.panel2.Controls.Add(this.tbTableName);
      this.panel2.Controls.Add(this.tbFormerNames);
      this.panel2.Controls.Add(this.lblDatabaseName);
      this.panel2.Controls.Add(this.lblFormerNames);
      this.panel2.Controls.Add(this.cbVersioned);
      this.panel2.Controls.Add(this.cbOptimisticLocking);
      this.panel2.Controls.Add(this.tbDatabaseName);
      this.panel2.Controls.Add(this.lblOptimisticLocking);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      #endregion

      #region lblTableName
      resources.ApplyResources(this.lblTableName, "lblTableName");
      this.lblTableName.Name = "lblTableName";
      this.lblTableName.UseCompatibleTextRendering = true;
      #endregion

      #region cbTableMapping
      resources.ApplyResources(this.cbTableMapping, "cbTableMapping");
      this.cbTableMapping.DataBindings.Add(new Binding("Enabled", rhRoot, "TVPersistent", true));
      this.cbTableMapping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbTableMapping.FormattingEnabled = true;
      this.cbTableMapping.Name = "cbTableMapping";
      this.cbTableMapping.SelectedIndexChanged += new System.EventHandler(this.comboBox_Validate);
      #endregion

      #region lblTableMapping
      resources.ApplyResources(this.lblTableMapping, "lblTableMapping");
      this.lblTableMapping.Name = "lblTableMapping";
      this.lblTableMapping.UseCompatibleTextRendering = true;
      #endregion

      #region tbTableName
      resources.ApplyResources(this.tbTableName, "tbTableName");
      this.tbTableName.DataBindings.Add(new Binding("Enabled", rhRoot, "TVPersistent", true));
      this.tbTableName.Name = "tbTableName";
      #endregion

      #region tbFormerNames
      resources.ApplyResources(this.tbFormerNames, "tbFormerNames");
      this.tbFormerNames.DataBindings.Add(new Binding("Enabled", rhRoot, "TVPersistent", true));
      this.tbFormerNames.Name = "tbFormerNames";
      #endregion

      #region lblDatabaseName
      resources.ApplyResources(this.lblDatabaseName, "lblDatabaseName");
      this.lblDatabaseName.Name = "lblDatabaseName";
      this.lblDatabaseName.UseCompatibleTextRendering = true;
      #endregion

      #region lblFormerNames
      resources.ApplyResources(this.lblFormerNames, "lblFormerNames");
      this.lblFormerNames.Name = "lblFormerNames";
      this.lblFormerNames.UseCompatibleTextRendering = true;
      #endregion

      #region cbVersioned
      resources.ApplyResources(this.cbVersioned, "cbVersioned");
      this.cbVersioned.DataBindings.Add(new Binding("Enabled", rhRoot, "TVPersistent", true));
      this.cbVersioned.Name = "cbVersioned";
      this.cbVersioned.UseCompatibleTextRendering = true;
      this.cbVersioned.UseVisualStyleBackColor = true;
      this.cbVersioned.Click += new System.EventHandler(this.checkBox3_Click);
      #endregion

      #region cbOptimisticLocking
      resources.ApplyResources(this.cbOptimisticLocking, "cbOptimisticLocking");
      this.cbOptimisticLocking.DataBindings.Add(new Binding("Enabled", rhRoot, "TVPersistent", true));
      this.cbOptimisticLocking.FormattingEnabled = true;
      this.cbOptimisticLocking.Name = "cbOptimisticLocking";
      #endregion

      #region tbDatabaseName
      resources.ApplyResources(this.tbDatabaseName, "tbDatabaseName");
      this.tbDatabaseName.DataBindings.Add(new Binding("Enabled", rhRoot, "TVPersistent", true));
      this.tbDatabaseName.Name = "tbDatabaseName";
      #endregion

      #region lblOptimisticLocking
      resources.ApplyResources(this.lblOptimisticLocking, "lblOptimisticLocking");
      this.lblOptimisticLocking.Name = "lblOptimisticLocking";
      this.lblOptimisticLocking.UseCompatibleTextRendering = true;
      #endregion

      #region tpTaggedValues
      resources.ApplyResources(this.tpTaggedValues, "tpTaggedValues");
      this.tpTaggedValues.Name = "tpTaggedValues";
      this.tpTaggedValues.UseVisualStyleBackColor = true;
      #endregion

      #region panel4
      this.panel4.Controls.Add(this.textBox1);
      this.panel4.Controls.Add(this.lblModelName);
      resources.ApplyResources(this.panel4, "panel4");
      this.panel4.Name = "panel4";
      #endregion

      #region lblModelName
      resources.ApplyResources(this.lblModelName, "lblModelName");
      this.lblModelName.Name = "lblModelName";
      this.lblModelName.UseCompatibleTextRendering = true;
      #endregion

      #region newClassDetails
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.panel1);
      this.Name = "ClassForm";
      #endregion

      this.panel1.ResumeLayout(false);
      this.panel5.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.tpDetails.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      this.tpPersistence.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    public EcoSpace EcoSpace
    {
      get
      {
        return rhRoot.EcoSpace;
      }
      set
      {
        rhRoot.EcoSpace = value;
      }
    }

    /*
     * Implement the designer interface IDetailForm
     * 
     */

    public Control GetControl()
    {
      return panel1;
    }

    public void SetRoot(IObject obj)
    {
      this.rhRoot.SetElement(obj);
    }

    public Control GetTaggedValueHost()
    {
      return tpTaggedValues;
    }

    private void comboBox_Validate(object sender, System.EventArgs e)
    {
      Validate();
    }

    public void ToggleTaggedValue(IElement el, String tag, String value1, String value2)
    {
      ModelElement me = el.AsObject as ModelElement;
      if (me.GetTaggedValue(tag) == value1)
        me.SetTaggedValue(tag, value2);
      else
        me.SetTaggedValue(tag, value1);
      me.ExpandTaggedValues();
    }

    public void ToggleBooleanTaggedValue(IElement el, String tag)
    {
      ToggleTaggedValue(el, tag, "True", "False");
    }

    private void cbPersistent_Click(object sender, System.EventArgs e)
    {
      ToggleTaggedValue(rhRoot.Element, "persistence", "persistent", "transient");
    }

    private void checkBox3_Click(object sender, System.EventArgs e)
    {
      ToggleBooleanTaggedValue(rhRoot.Element, EcoTaggedValues.Versioned.Tag);
    }

    private void cbGenerateDefaultRegions_Click(object sender, System.EventArgs e)
    {
      ToggleBooleanTaggedValue(rhRoot.Element, EcoTaggedValues.GenerateDefaultRegion.Tag);
    }
  }
}
