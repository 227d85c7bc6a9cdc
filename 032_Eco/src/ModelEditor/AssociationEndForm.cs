/*
 * Edits one association end of an Eco model layer in a Windows Forms detail form. The reference
 * handle rhRoot holds the edited element, and each text box, check box and combo box binds to one
 * of its properties. The Aggregation, Visibility and Ordering lists come from expression handles
 * rooted on rhRoot. The Participant list hangs off the other end, so its selection writes the
 * opposite end's participant. The constructor sets the EcoSpace, a host embeds pnlMain and fills
 * the tagged values tab, and SetRoot picks the element to show.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Eco.ObjectRepresentation;
using Eco.Handles;
using Eco.ModelEditor;
using Eco.ModelLayer;

namespace Eco.ModelEditor
{
    /// <summary>
    /// Description of AssociationEnd.
    /// </summary>
    public class AssociationEndForm : System.Windows.Forms.Form, 
        Eco.ModelEditor.IDetailForm
    {
        #region Windows control members
        
        private Eco.WinForm.EcoActionExtender EcoGlobalActions;
        private Eco.WinForm.EcoDragDropExtender EcoDragDrop;
        private Eco.WinForm.EcoAutoFormExtender EcoAutoForms;
        /// <summary>
        /// Root of the form's handle chains: the other handles and all bindings reach the edited
        /// element through it.
        /// </summary>
        private Eco.Handles.ReferenceHandle rhRoot;
        private Eco.Handles.ExpressionHandle ehRoot;
        private Eco.WinForm.EcoListActionExtender EcoListActions;
        private System.Windows.Forms.TextBox tbxName;
        private System.Windows.Forms.Label lblModelName;
        private System.Windows.Forms.CheckBox cbxIsNavigable;
        private Eco.Handles.ExpressionHandle ehAggregation;
        private System.Windows.Forms.ComboBox cmbAggregation;
        private System.Windows.Forms.Label lblAggregation;
        private Eco.Handles.ExpressionHandle ehVisibility;
        private System.Windows.Forms.ComboBox cmbVisibility;
        private System.Windows.Forms.Label lblVisibility;
        private Eco.Handles.ExpressionHandle ehOrdering;
        private System.Windows.Forms.ComboBox cmbOrdering;
        private System.Windows.Forms.Label lblOrdering1;
        private System.Windows.Forms.CheckBox cbxHasUserCode;
        /// <summary>
        /// Evaluates self.OtherEnd so the participant combo edits the opposite end instead of this
        /// one.
        /// </summary>
        private Eco.Handles.ExpressionHandle ehOtherEnd;
        private Eco.Handles.ExpressionHandle ehParticipant;
        private System.Windows.Forms.ComboBox cmbParticipant;
        private System.Windows.Forms.Label lblParticipant;
        private System.Windows.Forms.TextBox tbxMultiplicity;
        private System.Windows.Forms.Label lblMultiplicity;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpDetails;
        private System.Windows.Forms.TabPage tpTaggedValues;
        private System.Windows.Forms.Panel panel2;
        
        private System.ComponentModel.Container components = null;
        
        public AssociationEndForm(Eco.Handles.EcoSpace ecoSpace)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // Replaces the literal prompt set in InitializeComponent with the resource string, so
            // it must stay after that call.
            EcoListActions.DeleteQuestion = Eco.Windows.Forms.FormsStringRes.sDeleteQuestion;
            
            // Goes through rhRoot, which exists only after InitializeComponent has run.
            this.EcoSpace = ecoSpace;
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
        /// Each combo shows the DefaultAsString column but uses "self" as ValueMember, so picking
        /// an item writes the kind or class object itself into the bound property.
        /// </summary>
        private void InitializeComponent() {
            Eco.Handles.OclColumn eclmColumn5 = new Eco.Handles.OclColumn();
            Eco.Handles.OclColumn eclmColumn6 = new Eco.Handles.OclColumn();
            Eco.Handles.OclColumn eclmColumn7 = new Eco.Handles.OclColumn();
            Eco.Handles.OclColumn eclmColumn8 = new Eco.Handles.OclColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssociationEndForm));
            Eco.Handles.OclColumn eclmColumn1 = new Eco.Handles.OclColumn();
            Eco.Handles.OclColumn eclmColumn2 = new Eco.Handles.OclColumn();
            Eco.Handles.OclColumn eclmColumn3 = new Eco.Handles.OclColumn();
            Eco.Handles.OclColumn eclmColumn4 = new Eco.Handles.OclColumn();
            Eco.Handles.OclColumn eclmColumn9 = new Eco.Handles.OclColumn();
            rhRoot = new Eco.Handles.ReferenceHandle();
            ehRoot = new Eco.Handles.ExpressionHandle();
            EcoListActions = new Eco.WinForm.EcoListActionExtender();
            EcoDragDrop = new Eco.WinForm.EcoDragDropExtender();
            EcoGlobalActions = new Eco.WinForm.EcoActionExtender();
            EcoAutoForms = new Eco.WinForm.EcoAutoFormExtender();
            tbxName = new System.Windows.Forms.TextBox();
            lblModelName = new System.Windows.Forms.Label();
            cbxIsNavigable = new System.Windows.Forms.CheckBox();
            ehAggregation = new Eco.Handles.ExpressionHandle();
            cmbAggregation = new System.Windows.Forms.ComboBox();
            lblAggregation = new System.Windows.Forms.Label();
            ehVisibility = new Eco.Handles.ExpressionHandle();
            cmbVisibility = new System.Windows.Forms.ComboBox();
            lblVisibility = new System.Windows.Forms.Label();
            ehOrdering = new Eco.Handles.ExpressionHandle();
            cmbOrdering = new System.Windows.Forms.ComboBox();
            lblOrdering1 = new System.Windows.Forms.Label();
            cbxHasUserCode = new System.Windows.Forms.CheckBox();
            ehOtherEnd = new Eco.Handles.ExpressionHandle();
            ehParticipant = new Eco.Handles.ExpressionHandle();
            cmbParticipant = new System.Windows.Forms.ComboBox();
            lblParticipant = new System.Windows.Forms.Label();
            tbxMultiplicity = new System.Windows.Forms.TextBox();
            lblMultiplicity = new System.Windows.Forms.Label();
            pnlMain = new System.Windows.Forms.Panel();
            panel3 = new System.Windows.Forms.Panel();
            tabControl1 = new System.Windows.Forms.TabControl();
            tpDetails = new System.Windows.Forms.TabPage();
            tpTaggedValues = new System.Windows.Forms.TabPage();
            panel2 = new System.Windows.Forms.Panel();
            pnlMain.SuspendLayout();
            panel3.SuspendLayout();
            tabControl1.SuspendLayout();
            tpDetails.SuspendLayout();
            panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rhRoot
            // 
            eclmColumn5.Expression = "self.Aggregation";
            eclmColumn5.Name = "Aggregation";
            eclmColumn5.TypeName = "n/a";
            eclmColumn6.Expression = "self.Visibility";
            eclmColumn6.Name = "Visibility";
            eclmColumn6.TypeName = "n/a";
            eclmColumn7.Expression = "self.OtherEnd";
            eclmColumn7.Name = "OtherEndLink";
            eclmColumn7.TypeName = "n/a";
            eclmColumn8.Expression = "self.Ordering";
            eclmColumn8.Name = "Ordering";
            eclmColumn8.TypeName = "n/a";
            this.rhRoot.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                        eclmColumn5,
                        eclmColumn6,
                        eclmColumn7,
                        eclmColumn8});
            this.rhRoot.EcoSpaceTypeName = "Eco.ModelLayer.EcoModelLayerSpace";
            this.rhRoot.StaticValueTypeName = "AssociationEnd";
            // 
            // ehRoot
            // 
            this.ehRoot.RootHandle = this.rhRoot;
            // 
            // EcoGlobalActions
            // 
            this.EcoGlobalActions.RootHandle = this.rhRoot;
            // 
            // EcoListActions
            // 
            this.EcoListActions.DeleteQuestion = "Delete object(s)?";
            // 
            // tbxName
            // 
            resources.ApplyResources(this.tbxName, "tbxName");
            this.tbxName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rhRoot, "Name", true));
            this.tbxName.Name = "tbxName";
            // 
            // lblModelName
            // 
            resources.ApplyResources(this.lblModelName, "lblModelName");
            this.lblModelName.Name = "lblModelName";
            this.lblModelName.UseCompatibleTextRendering = true;
            // 
            // cbxIsNavigable
            // 
            resources.ApplyResources(this.cbxIsNavigable, "cbxIsNavigable");
            this.cbxIsNavigable.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.rhRoot, "IsNavigable", true));
            this.cbxIsNavigable.Name = "cbxIsNavigable";
            this.cbxIsNavigable.UseCompatibleTextRendering = true;
            this.cbxIsNavigable.UseVisualStyleBackColor = true;
            // 
            // ehAggregation
            // 
            eclmColumn1.Expression = "self.asString";
            eclmColumn1.Name = "DefaultAsString";
            eclmColumn1.TypeName = "n/a";
            this.ehAggregation.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                        eclmColumn1});
            this.ehAggregation.Expression = "AggregationKind.allInstances";
            this.ehAggregation.RootHandle = this.rhRoot;
            // 
            // cmbAggregation
            // 
            resources.ApplyResources(this.cmbAggregation, "cmbAggregation");
            this.cmbAggregation.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.rhRoot, "Aggregation", true));
            this.cmbAggregation.DataSource = this.ehAggregation;
            this.cmbAggregation.DisplayMember = "DefaultAsString";
            this.cmbAggregation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAggregation.FormattingEnabled = true;
            this.cmbAggregation.Name = "cmbAggregation";
            this.cmbAggregation.ValueMember = "self";
            this.cmbAggregation.SelectedIndexChanged += new System.EventHandler(this.cmbAggregation_SelectedIndexChanged);
            // 
            // lblAggregation
            // 
            resources.ApplyResources(this.lblAggregation, "lblAggregation");
            this.lblAggregation.Name = "lblAggregation";
            this.lblAggregation.UseCompatibleTextRendering = true;
            // 
            // ehVisibility
            // 
            eclmColumn2.Expression = "self.asString";
            eclmColumn2.Name = "DefaultAsString";
            eclmColumn2.TypeName = "n/a";
            this.ehVisibility.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                        eclmColumn2});
            this.ehVisibility.Expression = "VisibilityKind.allInstances";
            this.ehVisibility.RootHandle = this.rhRoot;
            // 
            // cmbVisibility
            // 
            resources.ApplyResources(this.cmbVisibility, "cmbVisibility");
            this.cmbVisibility.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.rhRoot, "Visibility", true));
            this.cmbVisibility.DataSource = this.ehVisibility;
            this.cmbVisibility.DisplayMember = "DefaultAsString";
            this.cmbVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVisibility.FormattingEnabled = true;
            this.cmbVisibility.Name = "cmbVisibility";
            this.cmbVisibility.ValueMember = "self";
            this.cmbVisibility.SelectedIndexChanged += new System.EventHandler(this.cmbAggregation_SelectedIndexChanged);
            // 
            // lblVisibility
            // 
            resources.ApplyResources(this.lblVisibility, "lblVisibility");
            this.lblVisibility.Name = "lblVisibility";
            this.lblVisibility.UseCompatibleTextRendering = true;
            // 
            // ehOrdering
            // 
            eclmColumn3.Expression = "self.asString";
            eclmColumn3.Name = "DefaultAsString";
            eclmColumn3.TypeName = "n/a";
            this.ehOrdering.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                        eclmColumn3});
            this.ehOrdering.Expression = "OrderingKind.allInstances";
            this.ehOrdering.RootHandle = this.rhRoot;
            // 
            // cmbOrdering
            // 
            resources.ApplyResources(this.cmbOrdering, "cmbOrdering");
            this.cmbOrdering.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.rhRoot, "Ordering", true));
            this.cmbOrdering.DataSource = this.ehOrdering;
            this.cmbOrdering.DisplayMember = "DefaultAsString";
            this.cmbOrdering.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrdering.FormattingEnabled = true;
            this.cmbOrdering.Name = "cmbOrdering";
            this.cmbOrdering.ValueMember = "self";
            this.cmbOrdering.SelectedIndexChanged += new System.EventHandler(this.cmbAggregation_SelectedIndexChanged);
            // 
            // lblOrdering1
            // 
            resources.ApplyResources(this.lblOrdering1, "lblOrdering1");
            this.lblOrdering1.Name = "lblOrdering1";
            this.lblOrdering1.UseCompatibleTextRendering = true;
            // 
            // cbxHasUserCode
            // 
            resources.ApplyResources(this.cbxHasUserCode, "cbxHasUserCode");
            this.cbxHasUserCode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.rhRoot, "HasUserCode", true));
            this.cbxHasUserCode.Name = "cbxHasUserCode";
            this.cbxHasUserCode.UseCompatibleTextRendering = true;
            this.cbxHasUserCode.UseVisualStyleBackColor = true;
            // 
            // ehOtherEnd
            // 
            eclmColumn4.Expression = "self.Participant";
            eclmColumn4.Name = "ParticipantLink";
            eclmColumn4.TypeName = "n/a";
            this.ehOtherEnd.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                        eclmColumn4});
            this.ehOtherEnd.Expression = "self.OtherEnd";
            this.ehOtherEnd.RootHandle = this.rhRoot;
            // 
            // ehParticipant
            // 
            this.ehParticipant.AddSelfColumn = true;
            eclmColumn9.Expression = "self.asString";
            eclmColumn9.Name = "DefaultAsString";
            eclmColumn9.TypeName = "n/a";
            this.ehParticipant.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                        eclmColumn9});
            this.ehParticipant.Expression = "Class.allInstances->select(c|c.association->isEmpty)";
            this.ehParticipant.RootHandle = this.ehOtherEnd;
            // 
            // cmbParticipant
            // 
            resources.ApplyResources(this.cmbParticipant, "cmbParticipant");
            this.cmbParticipant.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.ehOtherEnd, "ParticipantLink", true));
            this.cmbParticipant.DataSource = this.ehParticipant;
            this.cmbParticipant.DisplayMember = "DefaultAsString";
            this.cmbParticipant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParticipant.FormattingEnabled = true;
            this.cmbParticipant.Name = "cmbParticipant";
            this.cmbParticipant.ValueMember = "self";
            this.cmbParticipant.SelectedIndexChanged += new System.EventHandler(this.cmbAggregation_SelectedIndexChanged);
            // 
            // lblParticipant
            // 
            resources.ApplyResources(this.lblParticipant, "lblParticipant");
            this.lblParticipant.Name = "lblParticipant";
            this.lblParticipant.UseCompatibleTextRendering = true;
            // 
            // tbxMultiplicity
            // 
            resources.ApplyResources(this.tbxMultiplicity, "tbxMultiplicity");
            this.tbxMultiplicity.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rhRoot, "Multiplicity", true));
            this.tbxMultiplicity.Name = "tbxMultiplicity";
            // 
            // lblMultiplicity
            // 
            resources.ApplyResources(this.lblMultiplicity, "lblMultiplicity");
            this.lblMultiplicity.Name = "lblMultiplicity";
            this.lblMultiplicity.UseCompatibleTextRendering = true;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panel3);
            this.pnlMain.Controls.Add(this.panel2);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpDetails);
            this.tabControl1.Controls.Add(this.tpTaggedValues);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.lblOrdering1);
            this.tpDetails.Controls.Add(this.lblVisibility);
            this.tpDetails.Controls.Add(this.lblMultiplicity);
            this.tpDetails.Controls.Add(this.cmbOrdering);
            this.tpDetails.Controls.Add(this.cmbVisibility);
            this.tpDetails.Controls.Add(this.tbxMultiplicity);
            this.tpDetails.Controls.Add(this.lblAggregation);
            this.tpDetails.Controls.Add(this.cbxHasUserCode);
            this.tpDetails.Controls.Add(this.lblParticipant);
            this.tpDetails.Controls.Add(this.cmbAggregation);
            this.tpDetails.Controls.Add(this.cbxIsNavigable);
            this.tpDetails.Controls.Add(this.cmbParticipant);
            resources.ApplyResources(this.tpDetails, "tpDetails");
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // tpTaggedValues
            // 
            resources.ApplyResources(this.tpTaggedValues, "tpTaggedValues");
            this.tpTaggedValues.Name = "tpTaggedValues";
            this.tpTaggedValues.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tbxName);
            this.panel2.Controls.Add(this.lblModelName);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // AssociationEndForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlMain);
            this.Name = "AssociationEndForm";
            this.pnlMain.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
        
        #endregion
        /// <summary>
        /// Only rhRoot holds the space; the expression handles get it through their RootHandle
        /// chain.
        /// </summary>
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
        #endregion

        /// <summary>
        /// Shared by all four combos; Validate commits the bound SelectedValue at once instead of
        /// when focus leaves the combo.
        /// </summary>
        private void cmbAggregation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.Validate();
        }
        
        /// <summary>
        /// The host embeds this panel rather than the form itself.
        /// </summary>
        System.Windows.Forms.Control IDetailForm.GetControl()
        {
            return pnlMain;
        }
        
        System.Windows.Forms.Control IDetailForm.GetTaggedValueHost()
        {
            return tpTaggedValues;
        }
        
        /// <summary>
        /// Points rhRoot, and through it every dependent handle, at the element to edit.
        /// </summary>
        void IDetailForm.SetRoot(IObject obj)
        {
            rhRoot.SetElement(obj);
        }
    }
}
