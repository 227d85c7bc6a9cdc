/*
 * Shows a Package from the model layer for editing. InitializeComponent binds the name,
 * stereotype, plural suffix and read-only id text boxes to properties of the object in rhRoot, on
 * a General tab beside an empty Tagged values tab. The constructor then gives rhRoot its eco
 * space. After that a caller passes the package to SetRoot, places the panel from GetControl, and
 * can fill the second tab through GetTaggedValueHost.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Eco.Handles;
using Eco.ModelLayer;
using Eco.Windows.Forms;
using Eco.WinForm;

namespace Eco.ModelEditor
{
    /// <summary>
    /// Detail form for editing a package.
    /// </summary>
    public class PackageForm : Form, IDetailForm
    {
        private Eco.Handles.ReferenceHandle rhRoot;
        private Eco.Handles.ExpressionHandle ehRoot;
        private EcoActionExtender EcoGlobalActions;
        private EcoDragDropExtender EcoDragDrop;
        private EcoAutoFormExtender EcoAutoForms;
        private EcoListActionExtender EcoListActions;
        private TextBox textBox1;
        private Label lblModelName;
        private Panel panel1;
        private TextBox textBox3;
        private Label lblSterotype;
        private Label lblModelId;
        private TextBox textBox2;
        private Label lblPluralSuffix;
        private TextBox textBox4;
        private TabControl tabControl1;
        private TabPage tpDetails;
        private TabPage tpTaggedValues;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public PackageForm(EcoSpace ecoSpace)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Replaces the literal delete prompt set in InitializeComponent with the resource
            // string, so it must run after that call.
            EcoListActions.DeleteQuestion = FormsStringRes.sDeleteQuestion;
            // Goes through the EcoSpace property into rhRoot, which only exists once
            // InitializeComponent has run.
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
            this.rhRoot = new Eco.Handles.ReferenceHandle();
            this.ehRoot = new Eco.Handles.ExpressionHandle();
            this.EcoListActions = new Eco.WinForm.EcoListActionExtender();
            this.EcoDragDrop = new Eco.WinForm.EcoDragDropExtender();
            this.EcoGlobalActions = new Eco.WinForm.EcoActionExtender();
            this.EcoAutoForms = new Eco.WinForm.EcoAutoFormExtender();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblModelName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.lblPluralSuffix = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lblSterotype = new System.Windows.Forms.Label();
            this.lblModelId = new System.Windows.Forms.Label();
            this.tpTaggedValues = new System.Windows.Forms.TabPage();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // rhRoot
            // 
            this.rhRoot.EcoSpaceTypeName = "Eco.ModelLayer.EcoModelLayerSpace";
            this.rhRoot.StaticValueTypeName = "Package";
            // 
            // ehRoot
            // 
            this.ehRoot.RootHandle = this.rhRoot;
            // 
            // EcoListActions
            // 
            this.EcoListActions.DeleteQuestion = "Delete object(s)?";
            // 
            // EcoGlobalActions
            // 
            this.EcoGlobalActions.RootHandle = this.rhRoot;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rhRoot, "Name", true));
            this.textBox1.Location = new System.Drawing.Point(93, 6);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(194, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // lblModelName
            // 
            this.lblModelName.AutoSize = true;
            this.lblModelName.Location = new System.Drawing.Point(8, 9);
            this.lblModelName.Name = "lblModelName";
            this.lblModelName.Size = new System.Drawing.Size(34, 17);
            this.lblModelName.TabIndex = 1;
            this.lblModelName.Text = "Name";
            this.lblModelName.UseCompatibleTextRendering = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(303, 406);
            this.panel1.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpDetails);
            this.tabControl1.Controls.Add(this.tpTaggedValues);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(303, 406);
            this.tabControl1.TabIndex = 8;
            // 
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.lblPluralSuffix);
            this.tpDetails.Controls.Add(this.lblModelName);
            this.tpDetails.Controls.Add(this.textBox4);
            this.tpDetails.Controls.Add(this.textBox1);
            this.tpDetails.Controls.Add(this.textBox3);
            this.tpDetails.Controls.Add(this.textBox2);
            this.tpDetails.Controls.Add(this.lblSterotype);
            this.tpDetails.Controls.Add(this.lblModelId);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpDetails.Size = new System.Drawing.Size(295, 380);
            this.tpDetails.TabIndex = 0;
            this.tpDetails.Text = "General";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // lblPluralSuffix
            // 
            this.lblPluralSuffix.AutoSize = true;
            this.lblPluralSuffix.Location = new System.Drawing.Point(8, 62);
            this.lblPluralSuffix.Name = "lblPluralSuffix";
            this.lblPluralSuffix.Size = new System.Drawing.Size(63, 17);
            this.lblPluralSuffix.TabIndex = 7;
            this.lblPluralSuffix.Text = "Plural suffix";
            this.lblPluralSuffix.UseCompatibleTextRendering = true;
            // 
            // textBox4
            // 
            this.textBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rhRoot, "PluralSuffix", true));
            this.textBox4.Location = new System.Drawing.Point(93, 58);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(194, 20);
            this.textBox4.TabIndex = 6;
            // 
            // textBox3
            // 
            this.textBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rhRoot, "Stereotype", true));
            this.textBox3.Location = new System.Drawing.Point(93, 32);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(194, 20);
            this.textBox3.TabIndex = 5;
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rhRoot, "id", true));
            this.textBox2.Location = new System.Drawing.Point(93, 84);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(194, 20);
            this.textBox2.TabIndex = 2;
            this.textBox2.TabStop = false;
            // 
            // lblSterotype
            // 
            this.lblSterotype.AutoSize = true;
            this.lblSterotype.Location = new System.Drawing.Point(8, 35);
            this.lblSterotype.Name = "lblSterotype";
            this.lblSterotype.Size = new System.Drawing.Size(59, 17);
            this.lblSterotype.TabIndex = 4;
            this.lblSterotype.Text = "Stereotype";
            this.lblSterotype.UseCompatibleTextRendering = true;
            // 
            // lblModelId
            // 
            this.lblModelId.AutoSize = true;
            this.lblModelId.Location = new System.Drawing.Point(8, 87);
            this.lblModelId.Name = "lblModelId";
            this.lblModelId.Size = new System.Drawing.Size(14, 17);
            this.lblModelId.TabIndex = 3;
            this.lblModelId.Text = "Id";
            this.lblModelId.UseCompatibleTextRendering = true;
            // 
            // tpTaggedValues
            // 
            this.tpTaggedValues.Location = new System.Drawing.Point(4, 22);
            this.tpTaggedValues.Name = "tpTaggedValues";
            this.tpTaggedValues.Padding = new System.Windows.Forms.Padding(3);
            this.tpTaggedValues.Size = new System.Drawing.Size(295, 380);
            this.tpTaggedValues.TabIndex = 1;
            this.tpTaggedValues.Text = "Tagged values";
            this.tpTaggedValues.UseVisualStyleBackColor = true;
            // 
            // PackageForm
            // 
            this.ClientSize = new System.Drawing.Size(303, 406);
            this.Controls.Add(this.panel1);
            this.Name = "PackageForm";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        public EcoSpace EcoSpace
        {
            get { return rhRoot.EcoSpace; }
            set { rhRoot.EcoSpace = value; }
        }

        #region Detail Form Implementation
        /// <summary>
        /// Returns panel1 rather than the form itself; the panel fills the form and holds the whole
        /// tab control.
        /// </summary>
        public Control GetControl()
        {
            return panel1;
        }

        /// <summary>
        /// Every bound text box reads through rhRoot, so setting its element refreshes all of them
        /// at once.
        /// </summary>
        public void SetRoot(Eco.ObjectRepresentation.IObject obj)
        {
            rhRoot.SetElement(obj);
        }

        public Control GetTaggedValueHost()
        {
            return tpTaggedValues;
        }
        #endregion

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }
        
    }
}
