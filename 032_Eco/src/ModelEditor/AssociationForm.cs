using System;
using System.Windows.Forms;
using Eco.Handles;
using Eco.ModelLayer;
using Eco.ObjectRepresentation;
using Eco.Windows.Forms;
using Eco.WinForm;

namespace Eco.ModelEditor
{
    /// <summary>
    /// Detail form for editing an association: its name, stereotype and association class (the
    /// ends are edited on their own AssociationEndForm).
    /// </summary>
    public class AssociationForm : Form, IDetailForm
    {
        private Eco.Handles.ReferenceHandle rhRoot;
        private Eco.Handles.ExpressionHandle ehClasses;
        private EcoActionExtender EcoGlobalActions;
        private EcoListActionExtender EcoListActions;
        private Panel panel1;
        private TabControl tabControl1;
        private TabPage tpDetails;
        private TabPage tpTaggedValues;
        private TextBox tbName;
        private TextBox tbStereotype;
        private TextBox tbId;
        private Label lblClass;
        private ComboBox cmbClass;
        private System.ComponentModel.Container components = null;

        public AssociationForm(EcoSpace ecoSpace)
        {
            InitializeComponent();
            // Replaces the literal prompt set in InitializeComponent, so it must run after that
            // call.
            EcoListActions.DeleteQuestion = FormsStringRes.sDeleteQuestion;
            // Set last, once the handles are wired; ehClasses and the bindings all reach the space
            // through rhRoot.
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
            this.ehClasses = new Eco.Handles.ExpressionHandle();
            this.EcoListActions = new Eco.WinForm.EcoListActionExtender();
            this.EcoGlobalActions = new Eco.WinForm.EcoActionExtender();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.tpTaggedValues = new System.Windows.Forms.TabPage();
            this.lblClass = new System.Windows.Forms.Label();
            this.cmbClass = new System.Windows.Forms.ComboBox();
            // 
            // rhRoot
            // 
            this.rhRoot.EcoSpaceTypeName = "Eco.ModelLayer.EcoModelLayerSpace";
            this.rhRoot.StaticValueTypeName = "Association";
            // 
            // ehClasses
            // 
            oclColumn1.Expression = "self.Name";
            oclColumn1.Name = "Name";
            oclColumn1.NullElementRepresentation = "(none)";
            oclColumn1.TypeName = "n/a";
            this.ehClasses.AddSelfColumn = true;
            this.ehClasses.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                        oclColumn1});
            this.ehClasses.Expression = "Class.allInstances";
            this.ehClasses.NullRowMode = Eco.Handles.NullRowMode.Enabled;
            this.ehClasses.RootHandle = this.rhRoot;
            this.EcoListActions.DeleteQuestion = "Delete object(s)?";
            this.EcoGlobalActions.RootHandle = this.rhRoot;
            // 
            // tpDetails
            // 
            this.tbName = AddTextBox(0, "Name", "Name");
            this.tbStereotype = AddTextBox(1, "Stereotype", "Stereotype");
            this.tbId = AddTextBox(2, "Id", "id");
            this.tbId.ReadOnly = true;
            this.lblClass.Text = "Association class";
            this.lblClass.Location = new System.Drawing.Point(8, 9 + 3 * 26);
            this.lblClass.Size = new System.Drawing.Size(84, 17);
            this.cmbClass.Location = new System.Drawing.Point(93, 6 + 3 * 26);
            this.cmbClass.Size = new System.Drawing.Size(194, 21);
            this.cmbClass.DataSource = this.ehClasses;
            this.cmbClass.DisplayMember = "Name";
            this.cmbClass.ValueMember = "self";
            this.cmbClass.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.rhRoot, "Class", true));
            this.cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass.SelectedIndexChanged += new System.EventHandler(this.comboBox_Validate);
            this.tpDetails.Controls.Add(this.lblClass);
            this.tpDetails.Controls.Add(this.cmbClass);
            this.tpDetails.Text = "General";
            this.tpTaggedValues.Text = "Tagged values";
            // 
            // tabControl1, panel1, AssociationForm
            // 
            this.tabControl1.Controls.Add(this.tpDetails);
            this.tabControl1.Controls.Add(this.tpTaggedValues);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClientSize = new System.Drawing.Size(303, 406);
            this.Controls.Add(this.panel1);
            this.Name = "AssociationForm";
            this.ShowInTaskbar = false;
        }
        #endregion

        /// <summary>A labelled text box on the given row of the details page, bound to the member of the association.</summary>
        private TextBox AddTextBox(int row, string caption, string member)
        {
            Label label = new Label();
            label.Text = caption;
            // Rows are 26 pixels apart, and the label sits 3 pixels below its box. For example,
            // row 3 puts the label at y = 87 and the box at y = 84, which is the slot the
            // association class combo takes.
            label.Location = new System.Drawing.Point(8, 9 + row * 26);
            label.Size = new System.Drawing.Size(84, 17);
            TextBox textBox = new TextBox();
            textBox.Location = new System.Drawing.Point(93, 6 + row * 26);
            textBox.Size = new System.Drawing.Size(194, 20);
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rhRoot, member, true));
            this.tpDetails.Controls.Add(label);
            this.tpDetails.Controls.Add(textBox);
            return textBox;
        }

        public EcoSpace EcoSpace
        {
            // The form keeps no space of its own; the root handle holds it.
            get { return rhRoot.EcoSpace; }
            set { rhRoot.EcoSpace = value; }
        }

        #region Detail Form Implementation
        public Control GetControl()
        {
            // The host embeds this panel rather than the form itself.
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
            // Pushes the combo's SelectedValue into Class right away, instead of waiting for focus
            // to leave the combo.
            Validate();
        }
    }
}
