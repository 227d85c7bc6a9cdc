using System;
using System.Windows.Forms;
using Eco.Handles;
using Eco.ModelLayer;
using Eco.ObjectRepresentation;
using Eco.UmlRt;
using Eco.Windows.Forms;
using Eco.WinForm;

namespace Eco.ModelEditor
{
    /// <summary>
    /// Detail form for editing an attribute: its name, type, visibility, initial value and
    /// persistence tagged values.
    /// </summary>
    public class AttributeForm : Form, IDetailForm
    {
        private Eco.Handles.ReferenceHandle rhRoot;
        private Eco.Handles.ExpressionHandle ehVisibility;
        private EcoActionExtender EcoGlobalActions;
        private EcoListActionExtender EcoListActions;
        private Panel panel1;
        private TabControl tabControl1;
        private TabPage tpDetails;
        private TabPage tpPersistence;
        private TabPage tpTaggedValues;
        private TextBox tbName;
        private TextBox tbType;
        private ComboBox cmbVisibility;
        private TextBox tbInitialValue;
        private TextBox tbStereotype;
        private TextBox tbId;
        private CheckBox cbHasUserCode;
        private TextBox tbLength;
        private TextBox tbColumnName;
        private CheckBox cbAllowNull;
        private System.ComponentModel.Container components = null;

        public AttributeForm(EcoSpace ecoSpace)
        {
            InitializeComponent();
            // Replaces the literal prompt set in InitializeComponent, so it must run after that
            // call.
            EcoListActions.DeleteQuestion = FormsStringRes.sDeleteQuestion;

            // The handle is set up before the tagged-value bindings below are made against it.
            GuiUtils.InitHandle(rhRoot, "Attribute");
            // The persistence boxes were created with a null member, so they have no data binding;
            // they are bound to tagged values here instead.
            GuiUtils.Bind(tbLength, rhRoot, EcoTaggedValues.Length.Tag);
            GuiUtils.Bind(tbColumnName, rhRoot, EcoTaggedValues.ColumnName.Tag);
            GuiUtils.Bind(cbAllowNull, rhRoot, EcoTaggedValues.AllowNULL.Tag);
            // Set last, once every binding is in place.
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
            Eco.Handles.OclColumn oclColumn1 = new Eco.Handles.OclColumn();
            this.rhRoot = new Eco.Handles.ReferenceHandle();
            this.ehVisibility = new Eco.Handles.ExpressionHandle();
            this.EcoListActions = new Eco.WinForm.EcoListActionExtender();
            this.EcoGlobalActions = new Eco.WinForm.EcoActionExtender();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.tpPersistence = new System.Windows.Forms.TabPage();
            this.tpTaggedValues = new System.Windows.Forms.TabPage();
            this.cmbVisibility = new System.Windows.Forms.ComboBox();
            this.cbHasUserCode = new System.Windows.Forms.CheckBox();
            this.cbAllowNull = new System.Windows.Forms.CheckBox();
            // 
            // rhRoot
            // 
            this.rhRoot.EcoSpaceTypeName = "Eco.ModelLayer.EcoModelLayerSpace";
            this.rhRoot.StaticValueTypeName = "Attribute";
            // 
            // ehVisibility
            // 
            oclColumn1.Expression = "self.asString";
            oclColumn1.TypeName = "n/a";
            this.ehVisibility.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                        oclColumn1});
            this.ehVisibility.Expression = "VisibilityKind.allInstances";
            this.ehVisibility.AddSelfColumn = true;
            this.ehVisibility.RootHandle = this.rhRoot;
            this.EcoListActions.DeleteQuestion = "Delete object(s)?";
            this.EcoGlobalActions.RootHandle = this.rhRoot;
            // 
            // tpDetails
            // 
            this.tbName = AddTextBox(this.tpDetails, 0, "Name", "Name");
            this.tbType = AddTextBox(this.tpDetails, 1, "Type", "AttributeType");
            AddLabel(this.tpDetails, 2, "Visibility");
            this.cmbVisibility.Location = new System.Drawing.Point(93, 6 + 2 * 26);
            this.cmbVisibility.Size = new System.Drawing.Size(194, 21);
            this.cmbVisibility.DataSource = this.ehVisibility;
            this.cmbVisibility.DisplayMember = "DefaultAsString";
            this.cmbVisibility.ValueMember = "self";
            this.cmbVisibility.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.rhRoot, "Visibility", true));
            this.cmbVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVisibility.SelectedIndexChanged += new System.EventHandler(this.comboBox_Validate);
            this.tpDetails.Controls.Add(this.cmbVisibility);
            this.tbInitialValue = AddTextBox(this.tpDetails, 3, "Initial value", "InitialValue");
            this.tbStereotype = AddTextBox(this.tpDetails, 4, "Stereotype", "Stereotype");
            this.tbId = AddTextBox(this.tpDetails, 5, "Id", "id");
            this.tbId.ReadOnly = true;
            this.cbHasUserCode.Text = "Has user code";
            this.cbHasUserCode.Location = new System.Drawing.Point(93, 6 + 6 * 26);
            this.cbHasUserCode.Size = new System.Drawing.Size(194, 20);
            this.cbHasUserCode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.rhRoot, "HasUserCode", true));
            this.tpDetails.Controls.Add(this.cbHasUserCode);
            this.tpDetails.Text = "General";
            // 
            // tpPersistence
            // 
            this.tbLength = AddTextBox(this.tpPersistence, 0, "Length", null);
            this.tbColumnName = AddTextBox(this.tpPersistence, 1, "Column name", null);
            this.cbAllowNull.Text = "Allow NULL";
            this.cbAllowNull.Location = new System.Drawing.Point(93, 6 + 2 * 26);
            this.cbAllowNull.Size = new System.Drawing.Size(194, 20);
            this.cbAllowNull.Click += new System.EventHandler(this.cbAllowNull_Click);
            this.tpPersistence.Controls.Add(this.cbAllowNull);
            this.tpPersistence.Text = "Persistence";
            this.tpTaggedValues.Text = "Tagged values";
            // 
            // tabControl1, panel1, AttributeForm
            // 
            this.tabControl1.Controls.Add(this.tpDetails);
            this.tabControl1.Controls.Add(this.tpPersistence);
            this.tabControl1.Controls.Add(this.tpTaggedValues);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClientSize = new System.Drawing.Size(303, 406);
            this.Controls.Add(this.panel1);
            this.Name = "AttributeForm";
            this.ShowInTaskbar = false;
        }
        #endregion

        private static void AddLabel(Control page, int row, string text)
        {
            Label label = new Label();
            label.Text = text;
            // Rows are 26 pixels apart, and the label sits 3 pixels below its control. For
            // example, row 2 puts the label at y = 61 and the control at y = 58.
            label.Location = new System.Drawing.Point(8, 9 + row * 26);
            label.Size = new System.Drawing.Size(84, 17);
            page.Controls.Add(label);
        }

        /// <summary>A labelled text box on the given row, bound to the member of the attribute (none when member is null).</summary>
        private TextBox AddTextBox(Control page, int row, string caption, string member)
        {
            AddLabel(page, row, caption);
            TextBox textBox = new TextBox();
            textBox.Location = new System.Drawing.Point(93, 6 + row * 26);
            textBox.Size = new System.Drawing.Size(194, 20);
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // A null member leaves the box unbound, for callers that bind it some other way.
            if (member != null)
                textBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rhRoot, member, true));
            page.Controls.Add(textBox);
            return textBox;
        }

        public EcoSpace EcoSpace
        {
            get { return rhRoot.EcoSpace; }
            set { rhRoot.EcoSpace = value; }
        }

        #region Detail Form Implementation
        public Control GetControl()
        {
            return panel1;
        }

        public void SetRoot(IObject obj)
        {
            rhRoot.SetElement(obj);
        }

        public Control GetTaggedValueHost()
        {
            return tpTaggedValues;
        }
        #endregion

        private void comboBox_Validate(object sender, System.EventArgs e)
        {
            // Pushes the combo's SelectedValue into Visibility right away, instead of waiting for
            // focus to leave the combo.
            Validate();
        }

        /// <summary>
        /// Each click flips the AllowNULL tagged value between "True" and "False".
        /// </summary>
        private void cbAllowNull_Click(object sender, System.EventArgs e)
        {
            ModelElement me = rhRoot.Element.AsObject as ModelElement;
            // Any value other than exactly "True", including no value at all, becomes "True".
            me.SetTaggedValue(EcoTaggedValues.AllowNULL.Tag, me.GetTaggedValue(EcoTaggedValues.AllowNULL.Tag) == "True" ? "False" : "True");
        }
    }
}
