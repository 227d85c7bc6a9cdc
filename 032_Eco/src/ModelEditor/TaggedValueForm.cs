/*
 * Edits the tagged values of one model element held in rhRoot. ehTaggedValues lists that element's
 * TaggedValue collection ordered by tag, and listBox1 shows each item through the Display column
 * as tag, " = ", value. tbTag (read-only) and tbValue are bound to the current item. SetRoot
 * switches the element, shrinking the tagged values of the one it leaves and expanding those of
 * the one it takes. The three buttons act on whatever element rhRoot holds.
 */
using System;
using System.Windows.Forms;
using Eco.Handles;
using Eco.ModelLayer;
using Eco.Windows.Forms;
using Eco.WinForm;

namespace Eco.ModelEditor
{
    /// <summary>
    /// Form for editing the tagged values of a model element.
    /// </summary>
    public class TaggedValueForm : System.Windows.Forms.Form
    {
        private Eco.Handles.ReferenceHandle rhRoot;
        private Eco.Handles.ExpressionHandle ehTaggedValues;
        private EcoActionExtender EcoGlobalActions;
        private EcoDragDropExtender EcoDragDrop;
        private EcoAutoFormExtender EcoAutoForms;
        private EcoListActionExtender EcoListActions;
        private ListBox listBox1;
        private TextBox tbTag;
        private TextBox tbValue;
        private Button btnExpandTV;
        private Button btnShrinkTV;
        private TextBox tbCustomTag;
        private TextBox tbCustomValue;
        private Button btnSetCustomTaggedValue;
        private Panel panel1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public TaggedValueForm(EcoSpace ecoSpace)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            EcoListActions.DeleteQuestion = FormsStringRes.sDeleteQuestion;
            EcoSpace = ecoSpace;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Eco.Handles.OclColumn oclColumn1 = new Eco.Handles.OclColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaggedValueForm));
            this.rhRoot = new Eco.Handles.ReferenceHandle();
            this.ehTaggedValues = new Eco.Handles.ExpressionHandle();
            this.EcoListActions = new Eco.WinForm.EcoListActionExtender();
            this.EcoDragDrop = new Eco.WinForm.EcoDragDropExtender();
            this.EcoGlobalActions = new Eco.WinForm.EcoActionExtender();
            this.EcoAutoForms = new Eco.WinForm.EcoAutoFormExtender();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.tbTag = new System.Windows.Forms.TextBox();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.btnExpandTV = new System.Windows.Forms.Button();
            this.btnShrinkTV = new System.Windows.Forms.Button();
            this.tbCustomTag = new System.Windows.Forms.TextBox();
            this.tbCustomValue = new System.Windows.Forms.TextBox();
            this.btnSetCustomTaggedValue = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rhRoot
            // 
            this.rhRoot.EcoSpaceTypeName = "Eco.ModelLayer.EcoModelLayerSpace";
            this.rhRoot.StaticValueTypeName = "ModelElement";
            // 
            // ehTaggedValues
            // 
            oclColumn1.Expression = "self.Tag + \' = \' +self.Value";
            oclColumn1.Name = "Display";
            oclColumn1.TypeName = "n/a";
            this.ehTaggedValues.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
            oclColumn1});
            this.ehTaggedValues.Expression = "self.TaggedValue->orderby(tv|tv.tag)";
            this.ehTaggedValues.RootHandle = this.rhRoot;
            // 
            // EcoListActions
            // 
            this.EcoListActions.DeleteQuestion = "Delete object(s)?";
            // 
            // EcoGlobalActions
            // 
            this.EcoGlobalActions.RootHandle = this.rhRoot;
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.DataSource = this.ehTaggedValues;
            this.listBox1.DisplayMember = "Display";
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            // 
            // tbTag
            // 
            resources.ApplyResources(this.tbTag, "tbTag");
            this.tbTag.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ehTaggedValues, "Tag", true));
            this.tbTag.Name = "tbTag";
            this.tbTag.ReadOnly = true;
            // 
            // tbValue
            // 
            resources.ApplyResources(this.tbValue, "tbValue");
            this.tbValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ehTaggedValues, "Value", true));
            this.tbValue.Name = "tbValue";
            // 
            // btnExpandTV
            // 
            resources.ApplyResources(this.btnExpandTV, "btnExpandTV");
            this.btnExpandTV.Name = "btnExpandTV";
            this.btnExpandTV.UseCompatibleTextRendering = true;
            this.btnExpandTV.UseVisualStyleBackColor = true;
            this.btnExpandTV.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnShrinkTV
            // 
            resources.ApplyResources(this.btnShrinkTV, "btnShrinkTV");
            this.btnShrinkTV.Name = "btnShrinkTV";
            this.btnShrinkTV.UseCompatibleTextRendering = true;
            this.btnShrinkTV.UseVisualStyleBackColor = true;
            this.btnShrinkTV.Click += new System.EventHandler(this.button2_Click);
            // 
            // tbCustomTag
            // 
            resources.ApplyResources(this.tbCustomTag, "tbCustomTag");
            this.tbCustomTag.Name = "tbCustomTag";
            // 
            // tbCustomValue
            // 
            resources.ApplyResources(this.tbCustomValue, "tbCustomValue");
            this.tbCustomValue.Name = "tbCustomValue";
            // 
            // btnSetCustomTaggedValue
            // 
            resources.ApplyResources(this.btnSetCustomTaggedValue, "btnSetCustomTaggedValue");
            this.btnSetCustomTaggedValue.Name = "btnSetCustomTaggedValue";
            this.btnSetCustomTaggedValue.UseCompatibleTextRendering = true;
            this.btnSetCustomTaggedValue.UseVisualStyleBackColor = true;
            this.btnSetCustomTaggedValue.Click += new System.EventHandler(this.btnSetCustomTaggedValue_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Controls.Add(this.btnSetCustomTaggedValue);
            this.panel1.Controls.Add(this.tbCustomValue);
            this.panel1.Controls.Add(this.tbTag);
            this.panel1.Controls.Add(this.tbCustomTag);
            this.panel1.Controls.Add(this.tbValue);
            this.panel1.Controls.Add(this.btnShrinkTV);
            this.panel1.Controls.Add(this.btnExpandTV);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // TaggedValueForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Name = "TaggedValueForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public EcoSpace EcoSpace
        {
            get { return rhRoot.EcoSpace; }
            set { rhRoot.EcoSpace = value; }
        }

        /// <summary>
        /// Requires SetRoot to have run and the element to be a ModelElement, since the cast result
        /// is used without a null check.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            (rhRoot.Element.AsObject as ModelElement).ExpandTaggedValues();
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            (rhRoot.Element.AsObject as ModelElement).ShrinkTaggedValues();
        }

        /// <summary>
        /// Passes both text boxes as they stand, untrimmed and possibly empty.
        /// </summary>
        private void btnSetCustomTaggedValue_Click(object sender, EventArgs e)
        {
            (rhRoot.Element.AsObject as ModelElement).SetTaggedValue(this.tbCustomTag.Text, tbCustomValue.Text);
        }

        #region Detail Form Implementation
        /// <summary>
        /// Unlike PackageForm, this class does not declare IDetailForm, and it hands out its panel
        /// typed as Panel.
        /// </summary>
        public Panel GetPanel()
        {
            return panel1;
        }

        public void SetRoot(Eco.ObjectRepresentation.IObject obj)
        {
            // On the first call Element is null, so only the new object is expanded; passing the
            // object already shown shrinks it and then expands it again. Expanding before
            // SetElement means the bindings refresh only after the expansion.
            if (rhRoot.Element != null)
                (rhRoot.Element.AsObject as Eco.ModelLayer.ModelElement).ShrinkTaggedValues();
            (obj.AsObject as Eco.ModelLayer.ModelElement).ExpandTaggedValues();
            rhRoot.SetElement(obj);
        }
        #endregion
    }
}
