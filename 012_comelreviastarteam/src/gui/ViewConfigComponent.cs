/*
 * A WinForms panel for picking a view configuration: the tip, a label, a promotion state, or a
 * date and time. It listens to a ViewConfigModel. Model notifications rebuild the two combo lists
 * and set the radios, combos and pickers from the model's current configuration. User edits to any
 * radio, combo or picker go through selectionChanged back into the model's set…Configuration
 * calls. The modelUpdating flag is raised while the panel writes to its own widgets, so the change
 * events those writes raise are not sent back to the model.
 */
using System;
using com.quavavio.starteam;
using com.quavavio.util;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Summary description for ViewConfigComponent.
    /// </summary>
    public class ViewConfigComponent : FormLayoutGroup, ViewConfigModelListener
    {
        /// <summary>
        /// The displayed model; may be null, which disables the selectors and empties both combos.
        /// Only setModel changes it, so listener registration stays paired with it.
        /// </summary>
        private ViewConfigModel m_model;
        /// <summary>
        /// While true, selectionChanged returns at once. Programmatic Checked, SelectedItem and
        /// Value writes therefore don't re-enter the model, which would notify this listener again.
        /// </summary>
        private bool modelUpdating = false;

        private System.Windows.Forms.RadioButton tipButton;
        private System.Windows.Forms.RadioButton labeledConfig;
        private System.Windows.Forms.RadioButton promotionConfig;
        private System.Windows.Forms.RadioButton timeConfig;

        private System.Windows.Forms.ComboBox promotionCombo;
        private System.Windows.Forms.ComboBox labelCombo;
        private System.Windows.Forms.DateTimePicker datePicker;
        private System.Windows.Forms.DateTimePicker timePicker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.ToolTip toolTip1;

        private System.ComponentModel.IContainer components;


        public ViewConfigComponent() 
        {
            // Null here makes setModel skip removing a listener from a previous model.
            m_model = null;
            
            // Must run before setModel, which fills and reads the combos and radios.
            InitializeComponent();

            setModel(new ViewConfigModel());

            // Each entry pins one edge of a child to the form or to another child. For example,
            // labelCombo sits 6 below labeledConfig and is indented 16 past it. The date and time
            // pickers split at the form's 50% mark with 6 on each side. The names match the Name
            // values set in InitializeComponent.
            String constraintString =
                "tipButton.top=form.top+18,tipButton.left=form.left+12," +
                "labeledConfig.top=tipButton.bottom+6,labeledConfig.left=tipButton.left," +
                "labelCombo.top=labeledConfig.bottom+6,labelCombo.left=labeledConfig.left+16," +
                "labelCombo.right=form.right-12," +
                "promotionConfig.top=labelCombo.bottom+6,promotionConfig.left=tipButton.left," +
                "promotionCombo.top=promotionConfig.bottom+6,promotionCombo.left=labelCombo.left," +
                "promotionCombo.right=form.right-12,"+
                "timeConfig.top=promotionCombo.bottom+6,timeConfig.left=tipButton.left," +
                "label1.left=timeConfig.left+16,label1.top=timeConfig.bottom+6," +
                "datePicker.left=label1.right+6,datePicker.right=form.50%-6,datePicker.top=label1.center," +
                "label2.left=form.50%+6,label2.top=label1.center," +
                "timePicker.left=label2.right+6,timePicker.right=labelCombo.right,timePicker.top=label1.center";

            setConstraints(constraintString);

            // Gives the tab sequence by name, top to bottom in layout order, rather than relying
            // on the designer's TabIndex values.
            TabOrder.setTabOrder("tipButton, labeledConfig, labelCombo, promotionConfig, timeConfig, label1, datePicker, label2, timePicker", this);
        }

        /// <summary>
        /// components holds the ToolTip, so disposing it releases the tooltip; the base class
        /// handles the child controls.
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

        /// <summary>
        /// Detaches from the old model before attaching the new one, so only one model notifies
        /// this panel. It then rebuilds radio enablement and both lists with the flag raised.
        /// Passing null empties the combos and disables the label and promotion radios.
        /// </summary>
        public virtual void setModel(ViewConfigModel model)  
        {
            if (m_model != null)
                m_model.removeViewConfigModelListener(this);

            m_model = model;

            if (m_model != null)
                m_model.addViewConfigModelListener(this);

            // try/finally clears the flag even if a model call throws; otherwise every later user
            // edit would be ignored.
            try
            {
                modelUpdating = true;
                fixRadioEnablement();
                updatePromotionStates();
                updateLabels();
            }
            finally
            {
                modelUpdating = false;
            }
            // Runs after the lists are rebuilt so the label lookup can find combo items; it
            // manages the flag itself.
            refreshFromModel(); 
        }

        public virtual ViewConfigModel getModel()  
        { 
            return m_model; 
        }

        /// <summary>
        /// Only selection and enabled state change; the combo contents stay as they are.
        /// </summary>
        public virtual void configChanged(ViewConfiguration cfg)  
        { 
            refreshFromModel(); 
        }

        /// <summary>
        /// A view change can alter which labels and promotion states are allowed, so those are
        /// rebuilt. Which radio is checked is not refreshed here.
        /// </summary>
        public virtual void viewChanged(View cfg)  
        { 
            try 
            {
                modelUpdating = true;
                fixRadioEnablement();
                updateLabels();
                updatePromotionStates();
            }
            finally 
            {
                modelUpdating = false;
            }
        }

        /// <summary>
        /// Refills labelCombo with the model's allowable labels in sortLabels order and keeps the
        /// previous selection if it is still present. For example, with B selected and new list
        /// [A,B,C], B stays selected; with [A,C], A is selected. An empty list leaves nothing
        /// selected.
        /// </summary>
        private void updateLabels()
        {
            // BeginUpdate/EndUpdate hold off repainting during the refill.
            labelCombo.BeginUpdate();

            // Read before Clear, which drops the selection.
            Label selected = getSelectedLabel();
            ComboDisplay toSelect = null;

            labelCombo.Items.Clear();

            if (m_model != null)
            {
                Label[] labels = m_model.getAllowableLabels();
                m_model.sortLabels(labels);

                for (int i = 0; i < labels.Length; i++)
                {
                    Label lab = labels[i];
                    ComboDisplay cd = new ComboDisplay(lab);
                    // == on a class compares references unless Label overloads it, so an equal but
                    // distinct instance would not be matched.
                    if (selected == lab)
                        toSelect = cd;
                    labelCombo.Items.Add(cd);
                }

                // Setting the selection raises SelectedIndexChanged; both callers hold
                // modelUpdating, so selectionChanged ignores it.
                if (toSelect != null)
                    labelCombo.SelectedItem = toSelect;
                else if (labels.Length > 0)
                    labelCombo.SelectedIndex = 0;
            }

            labelCombo.EndUpdate();
        }

        /// <summary>
        /// Same refill and keep-selection scheme as updateLabels, for promotion states.
        /// </summary>
        private void updatePromotionStates()
        {
            promotionCombo.BeginUpdate();

            PromotionState selected = getSelectedPromotionState();
            ComboDisplay toSelect = null;
            
            promotionCombo.Items.Clear();

            if (m_model != null)
            {
                PromotionState[] pStates = m_model.getAllowablePromotionStates();
                m_model.sortPromotionStates(pStates);

                for (int i = 0; i < pStates.Length; i++)
                {
                    PromotionState state = pStates[i];
                    ComboDisplay cd= new ComboDisplay(state);
                    if (selected == state)
                        toSelect = cd;
                    promotionCombo.Items.Add(cd);
                }

                if (toSelect != null)
                    promotionCombo.SelectedItem = toSelect;
                else if (pStates.Length > 0)
                    promotionCombo.SelectedIndex = 0;
            }

            promotionCombo.EndUpdate();
        }

        /// <summary>
        /// The label and promotion radios are usable only when the model offers at least one
        /// choice; the tip and time radios are not touched here.
        /// </summary>
        private void fixRadioEnablement() 
        {
            labeledConfig.Enabled = (m_model != null && 
                m_model.getAllowableLabels().Length > 0);

            promotionConfig.Enabled = (m_model != null &&
                m_model.getAllowablePromotionStates().Length > 0);
        }

        /// <summary>
        /// Checks the radio matching the configuration's kind, testing tip, label, promotion state,
        /// then time, and the first match wins. It enables only the selector that kind uses. With a
        /// null model the radios are left as they are.
        /// </summary>
        private void refreshFromModel() 
        {
            try 
            {
                modelUpdating = true;

                if (m_model == null)
                {
                    labelCombo.Enabled = false;
                    promotionCombo.Enabled = false;
                    datePicker.Enabled = false;
                    timePicker.Enabled = false;
                }
                else 
                {
                    ViewConfiguration viewConfig = m_model.getViewConfiguration();

                    if (viewConfig.isTip()) 
                    {
                        tipButton.Checked = true;
                        labelCombo.Enabled = false;
                        promotionCombo.Enabled = false;
                        datePicker.Enabled = false;
                        timePicker.Enabled = false;
                    }
                    else if (viewConfig.isLabelBased()) 
                    {
                        labeledConfig.Checked = true;
                        labelCombo.Enabled = true;
                        promotionCombo.Enabled = false;
                        datePicker.Enabled = false;
                        timePicker.Enabled = false;

                        int labelID = viewConfig.getLabelID();
                        Label current = getSelectedLabel();

                        // Matched by ID, not by reference, and skipped when the combo already
                        // shows the configured label, so the selection is not reset needlessly.
                        if (current == null || current.getID() != labelID)
                        {
                            Label[] labels = m_model.getAllowableLabels();

                            int selected = -1;
                            for (int i = 0; i < labels.Length; i++) 
                            {
                                Label l = labels[i];
                                if (l.getID() == labelID) 
                                {
                                    selected = i;
                                    break;
                                }
                            }
                            // If the configured ID is not among the allowable labels, the combo
                            // keeps its current selection.
                            if (selected >= 0)
                            {
                                for (int i = 0; i < labelCombo.Items.Count; i++)
                                {
                                    ComboDisplay cd = labelCombo.Items[i] as ComboDisplay;
                                    Label candidate = (cd != null) ? cd.getObject() as Label : null;
                                    if (candidate != null && candidate.getID() == labelID)
                                    {
                                        labelCombo.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (viewConfig.isPromotionStateBased()) 
                    {
                        // Unlike the label branch, the combo's selection is not matched to the
                        // configuration here.
                        promotionConfig.Checked = true;
                        labelCombo.Enabled = false;
                        promotionCombo.Enabled = true;
                        datePicker.Enabled = false;
                        timePicker.Enabled = false;
                    }
                    else if (viewConfig.isTimeBased()) 
                    {
                        datePicker.Enabled = true;
                        timePicker.Enabled = true;
                        labelCombo.Enabled = false;
                        promotionCombo.Enabled = false;
                        timeConfig.Checked = true;
                        // The stored time is an OLE Automation date double. getDateTime gives the
                        // pickers' value in the same UTC form, so the pickers are rewritten only
                        // when the two differ.
                        OLEDate date = viewConfig.getTime();
                        double newDateTime = getDateTime();

                        if (newDateTime != date.getDoubleValue())
                        {
                            // FromOADate yields an unspecified kind, which ToLocalTime treats as
                            // UTC. At UTC+2 a stored 12:00 shows as 14:00. Both pickers get the
                            // full value; their formats show the date part and the time part.
                            datePicker.Value = DateTime.FromOADate(date.getDoubleValue()).ToLocalTime();
                            timePicker.Value = DateTime.FromOADate(date.getDoubleValue()).ToLocalTime();
                        }
                    }
                }
            }
            finally 
            {
                modelUpdating = false;
            }
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tipButton = new System.Windows.Forms.RadioButton();
            this.labeledConfig = new System.Windows.Forms.RadioButton();
            this.promotionConfig = new System.Windows.Forms.RadioButton();
            this.timeConfig = new System.Windows.Forms.RadioButton();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.labelCombo = new System.Windows.Forms.ComboBox();
            this.promotionCombo = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);

            this.SuspendLayout();

            this.tipButton.Location = new System.Drawing.Point(32, 32);
            this.tipButton.Name = "tipButton";
            this.tipButton.Size = new System.Drawing.Size(200, 16);
            this.tipButton.TabIndex = 0;
            this.tipButton.Text = Res.getActionInfo(ResIDs.VIEW_CONFIG_CURRENT_CONFIGURATION_RADIO_ACTION).getText();
            this.tipButton.CheckedChanged += new System.EventHandler(this.selectionChanged);
            
            this.labeledConfig.Location = new System.Drawing.Point(32, 54);
            this.labeledConfig.Name = "labeledConfig";
            this.labeledConfig.Size = new System.Drawing.Size(208, 16);
            this.labeledConfig.TabIndex = 1;
            this.labeledConfig.Text = Res.getActionInfo(ResIDs.VIEW_CONFIG_LABELED_CONFIGURATION_RADIO_ACTION).getText();
            this.labeledConfig.CheckedChanged += new System.EventHandler(this.selectionChanged);
            
            this.promotionConfig.Location = new System.Drawing.Point(32, 103);
            this.promotionConfig.Name = "promotionConfig";
            this.promotionConfig.Size = new System.Drawing.Size(208, 16);
            this.promotionConfig.TabIndex = 2;
            this.promotionConfig.Text = Res.getActionInfo(ResIDs.VIEW_CONFIG_PROMOTION_STATE_CONFIG_RADIO_ACTION).getText();
            this.promotionConfig.CheckedChanged += new System.EventHandler(this.selectionChanged);

            this.timeConfig.Location = new System.Drawing.Point(32, 152);
            this.timeConfig.Name = "timeConfig";
            this.timeConfig.Size = new System.Drawing.Size(232, 16);
            this.timeConfig.TabIndex = 3;
            this.timeConfig.Text = Res.getActionInfo(ResIDs.VIEW_CONFIG_CONFIGURATION_AS_OF_RADIO_ACTION).getText();
            this.timeConfig.CheckedChanged += new System.EventHandler(this.selectionChanged);

            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePicker.Location = new System.Drawing.Point(248, 174);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new System.Drawing.Size(96, 20);
            this.timePicker.TabIndex = 4;
            this.timePicker.ValueChanged += new System.EventHandler(this.selectionChanged);

            this.label2.Location = new System.Drawing.Point(200, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = Res.getActionInfo(ResIDs.VIEW_CONFIG_TIME).getText();

            this.label1.Location = new System.Drawing.Point(48, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = Res.getActionInfo(ResIDs.VIEW_CONFIG_DATE).getText();

            this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePicker.Location = new System.Drawing.Point(88, 174);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(104, 20);
            this.datePicker.TabIndex = 2;
            this.datePicker.ValueChanged += new System.EventHandler(this.selectionChanged);

            this.labelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.labelCombo.Location = new System.Drawing.Point(48, 76);
            this.labelCombo.Name = "labelCombo";
            this.labelCombo.Size = new System.Drawing.Size(296, 21);
            this.labelCombo.TabIndex = 1;
            this.labelCombo.SelectedIndexChanged += new System.EventHandler(this.selectionChanged);

            this.promotionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.promotionCombo.Location = new System.Drawing.Point(48, 125);
            this.promotionCombo.Name = "promotionCombo";
            this.promotionCombo.Size = new System.Drawing.Size(296, 21);
            this.promotionCombo.TabIndex = 0;
            this.promotionCombo.SelectedIndexChanged += new System.EventHandler(this.selectionChanged);

            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.timeConfig,
                                                                           this.promotionConfig,
                                                                           this.labeledConfig,
                                                                           this.tipButton,
                                                                           this.label2,
                                                                           this.label1,
                                                                           this.datePicker,
                                                                           this.labelCombo,
                                                                           this.promotionCombo,
                                                                           this.timePicker});

            this.Name = "ViewConfigComponent";
            this.Size = new System.Drawing.Size(384, 224);
            this.Text = "Configuration";
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Returns the Label wrapped by the selected ComboDisplay, or null when nothing is selected
        /// or the item wraps another type.
        /// </summary>
        private Label getSelectedLabel() 
        {
            if (labelCombo.SelectedItem is ComboDisplay) 
            {
                Object o = ((ComboDisplay) labelCombo.SelectedItem).getObject();
                if (o != null && (o is Label))
                    return (Label) o;
            }
            return null;
        }

        private PromotionState getSelectedPromotionState() 
        {
            if (promotionCombo.SelectedItem is ComboDisplay) 
            {
                Object o = ((ComboDisplay) promotionCombo.SelectedItem).getObject();
                if (o != null && (o is PromotionState))
                    return (PromotionState) o;
            }
            return null;
        }

        /// <summary>
        /// Joins the date part of datePicker with the time part of timePicker and treats the result
        /// as local time. It returns it in UTC as an OLE Automation date, whose whole part counts
        /// days and whose fraction is the time of day (18:00 gives .75).
        /// </summary>
        private double getDateTime() 
        {
           DateTime time = timePicker.Value;
           DateTime date = datePicker.Value;
           DateTime newDate = new DateTime(
            date.Year, date.Month, date.Day, 
            time.Hour, time.Minute, time.Second, time.Millisecond);

           newDate = newDate.ToUniversalTime();

           return newDate.ToOADate();
        }
 
        /// <summary>
        /// Shared handler for all four radios, both combos and both pickers. It acts on which radio
        /// is checked, not on the sender. A null label or promotion selection leaves the model
        /// unchanged.
        /// </summary>
        private void selectionChanged(Object sender, EventArgs e) 
        {
            if (modelUpdating)
                return;

            // The else-if chain binds to the inner if, so all of it runs only when a model is
            // present.
            if (m_model != null)
                if (promotionConfig.Checked) 
                {
                    PromotionState state = getSelectedPromotionState();
                    if (state != null)
                        m_model.setPromotionConfiguration(state);
                }
                else if (labeledConfig.Checked) 
                {
                    Label lbl = getSelectedLabel();
                    if (lbl != null)
                        m_model.setLabelConfiguration(lbl);
                }
                else if (tipButton.Checked) 
                { 
                    m_model.setTipConfiguration(); 
                }
                else if (timeConfig.Checked) 
                {
                    m_model.setDateConfiguration(new OLEDate(getDateTime()));
                }
        }
    }
}
