/*
 * Lists an item's enabled user-defined properties in a details view and lets the user edit one at
 * a time in a modal dialog. setItem must run first: it collects and sorts those properties,
 * snapshots each displayed value and hands both to the view. A double-click or Enter in the view
 * calls back into editSelectedField, which opens EditCustomDialog, writes a changed value to the
 * item, refreshes the view and notifies the listener. updateCustomProps and verifyRequired later
 * compare the current values with the snapshot and check required entries.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.ComponentModel;

using com.quavavio.starteam;
using com.quavavio.util;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Control listing the custom properties of an item.
    /// </summary>
    public class ItemCustomControl : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent creates this as a CustomDetailsComponent, so selection gestures in
        /// the view come back to this control.
        /// </summary>
        private DetailsComponent m_details = null;

        private static readonly System.String EMPTY = "";
        private Item m_item = null;
        /// <summary>
        /// Holds the sorted user-defined, enabled properties. It stays index-aligned with
        /// m_initValues.
        /// </summary>
        private Property[] custom;
        /// <summary>
        /// Holds the display values captured in setItem. updateCustomProps compares the current
        /// values against these, slot by slot.
        /// </summary>
        private System.String[] m_initValues;
        /// <summary>
        /// Holds one listener only; addWorkflowListener replaces any earlier one.
        /// </summary>
        private ItemModelListener m_listener = null;

        /// <summary>
        /// The class used for reporting errors.
        /// </summary>
        private ErrorHandlerImpl m_handle = null;

        public ItemCustomControl()
        {
            InitializeComponent();

            // Should go after InitializeComponent()
            m_handle = new ErrorHandlerImpl(this);
        }

        /// <summary>
        /// Sets the item for this control.
        /// </summary>
        /// <param name="value">the Item that should be associated with this control.</param>
        public virtual void setItem(Item value)
        {
            m_item = value;

            // Create a list of property's, as opposed to Property[] 
            // because we don't know how long it should be.
            ArrayList list = new ArrayList();
            // Properties come from the item's type, not the item, so every item of that type lists
            // the same set.
            Property[] propertyArray = m_item.getType().getProperties();
            for (int x = 0; x < propertyArray.Length; x++)
            {
                Property prop = propertyArray[x];
                // Only user-defined properties that are not disabled are kept.
                if (prop.isUserDefined() && !prop.isDisabled())
                    list.Add(prop);
            }
            custom = new Property[list.Count];
            list.CopyTo(custom);
            // Sorting happens before the snapshot below, so m_initValues and the view follow the
            // comparer's order.
            QuickSort.sortArray(custom, new PropertySortCompare());
			
            m_initValues = new System.String[custom.Length];
            for (int x = 0; x < custom.Length; x++)
            {
                Property prop = custom[x];
                // If the snapshot were taken before sorting, its indices would no longer match
                // custom.
                m_initValues[x] = SDKDisplayNames.getDisplayValue(m_item, prop);
            }
			
            // The item is given to the view before the property list it should display.
            m_details.setItem(m_item);
            m_details.setProperties(custom);
        }

        /// <summary>
        /// Returns true only when the server reports product-code information and has at least one
        /// of codes 40, 36 or 37. Otherwise it returns false, and editSelectedField shows a warning
        /// instead of the dialog.
        /// </summary>
        public virtual bool serverSupportsCustomization()
        {
            com.quavavio.starteam.Server svr = m_item.getServer();
            if (svr.hasProductCodeInformation())
            {
                return ((svr.hasProductCode(40) || svr.hasProductCode(36)
                    || svr.hasProductCode(37)) ? true : false);
            }
            else
                return false;
        }

        /// <summary>
        /// When doChange is true, verifyRequired runs first and throws BasicClientException on an
        /// empty required value, so nothing is returned. No value is written here, because edits
        /// were already put on the item by editSelectedField. Returns true if any current display
        /// value differs from the snapshot. Example: with three properties where the second went
        /// from "A" to "B", the result is true.
        /// </summary>
        public virtual bool updateCustomProps(bool doChange)
        {
            if (doChange)
                verifyRequired();

            bool canCheckIn = false;

            // j advances in step with i, so both index the same slot.
            int j = 0;
            for (int i = 0; i < custom.Length; i++)
            {
                Property prop = custom[i];
                System.String value_Renamed = SDKDisplayNames.getDisplayValue(m_item, prop);
                if (!value_Renamed.Equals(m_initValues[j]))
                    canCheckIn = true;
                j++;
            }
            return canCheckIn;
        }

        /// <summary>
        /// Walks the properties in sorted order and throws on the first required one whose display
        /// value is exactly empty. The message is formatted with that property's display name. It
        /// returns true otherwise and never returns false.
        /// </summary>
        public virtual bool verifyRequired()
        {
            for (int i = 0; i < custom.Length; i++)
            {
                Property prop = custom[i];
                System.String value_Renamed = SDKDisplayNames.getDisplayValue(m_item, prop);
                // Only the empty string counts as missing; a value of spaces passes.
                if (value_Renamed.Equals(EMPTY) && prop.isRequired())
                {
                    System.String message = ResIDs.CUSTOM_PROP_REQUIRED_WARNING_MSG;
                    throw new BasicClientException
                        (Res.formatKey(message, new Object[]{SDKDisplayNames.getPropertyDisplayName(prop)}));
                }
            }
            return true;
        }

        /// <summary>
        /// Stores the listener that editSelectedField notifies after each applied edit.
        /// </summary>
        public virtual void addWorkflowListener(ItemModelListener listener)
        {
            m_listener = listener;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void  Dispose(bool disposing)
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
		
	
        #region Vermont Component Designer generated code
        /// <summary>
        /// This method is called by the constructor to initialize all components, placing them
        /// in the appropriate positions on the owning container and setting their property values.
        /// </summary>
        private void  InitializeComponent()
        {
            if (this.components != null)
            {
                this.components.Dispose();
                this.components = null;
            }
            this.components = new System.ComponentModel.Container();
            // 
            // details
            //
            if (m_details != null)
            {
                m_details.Dispose();
                m_details = null;
            }
            m_details = new CustomDetailsComponent(this);
            m_details.Dock = DockStyle.Fill;
            m_details.Location = new System.Drawing.Point(0, 0);
            m_details.Name = "DetailsComponent1";
            // 
            // CustomTab
            // 
            this.Name = "ItemCustomControl";
            this.SuspendLayout();

            this.wipeOutControls();

            this.Controls.Add(m_details);

            int w, h;
            w = m_details.ClientSize.Width + 5;
            h = m_details.ClientSize.Height + 5;

            this.ClientSize = new System.Drawing.Size(w, h);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes each child control, then clears the collection. InitializeComponent calls this
        /// before adding the details view.
        /// </summary>
        private void wipeOutControls()
        {
            Control.ControlCollection controls = this.Controls;
            int len = controls.Count;
            for (int i = 0; i < len; i++)
            {
                Control c = controls[i];
                c.Dispose();
            }
            this.Controls.Clear();
        }

        /// <summary>
        /// Brings up a dialog to edit a property if the server supports
        /// customizing.
        /// </summary>
        private void  editSelectedField()
        {
            // Nothing happens when the selection is empty or is not a Property.
            Object o = m_details.getSingleSelection();
            if (o != null && o is Property)
            {
                // The dialog opens only when the server supports customization; otherwise the user
                // sees a warning.
                if (serverSupportsCustomization())
                {
                    Property prop = (Property) o;
                    // Save the value so that we can test if we should apply it later.
                    Object value_Renamed = m_item.getByProperty(prop);
				
                    // Bring up a Modal Dialog for the user to edit the custom stuff.
                    EditCustomDialog customDialog = new EditCustomDialog(this, m_item, prop);
                    // ShowDialog blocks until the user closes the dialog.
                    customDialog.ShowDialog(this);
				
                    // Only an OK close can lead to a write.
                    if (customDialog.getIsOK())
                    {
                        // make sure the user selected a different thing than when we started.
                        System.String strValue = customDialog.getValue();
                        // A property that currently has no value (null) counts as different.
                        if (!Object.Equals(value_Renamed, strValue))
                        {
                            // The stored value is the value control's text, keyed by the
                            // property's name, not a typed number or date.
                            m_item.put(prop.getName(), strValue);
                            // The view is refreshed so that it shows the new value.
                            m_details.fireStructureChanged();
						
                            // Let the world know that this property changed
                            if (m_listener != null && m_item != null)
                            {
                                // The listener receives the same text that was written to the
                                // item.
                                m_listener.propertyChanged(prop, strValue);
                            }
                        }
                    }
                    // The dialog is disposed after every use, whichever button closed it.
                    customDialog.Dispose();
                }
                else
                    UserInput.showWarning(m_handle, Res.getString(ResIDs.CUSTOMIZATION_DISABLED_ERROR_MSG));
            }
        }
        #endregion

        /// <summary>
        /// EditCustomDialog
        /// A dialog to allow the user to edit the custom attribute.
        ///
        /// @version 1.0
        /// </summary>
        private class EditCustomDialog : OkCancelDialog
        {
            /// <summary>
            /// The editor for the value; its kind depends on the property type. getValue reads its
            /// Text.
            /// </summary>
            private System.Windows.Forms.Control m_value;
            private Property m_prop;
            /// <summary>
            /// Created only for TIME properties, together with cdc; checkbox_Click reads it.
            /// </summary>
            private System.Windows.Forms.CheckBox m_dateCheckBox;
            private CustomDateControl cdc;
            /// <summary>
            /// The TIME, ENUMERATED and fallback branches read the owner's item, and the fallback
            /// also reads its server.
            /// </summary>
            private ItemCustomControl m_owner;


            /// <summary>
            /// Creates a dialog to edit a custom property.  The dialog will be modal
            ///
            /// @param item an Item to modify.
            /// @param prop a Property to modify.
            /// </summary>
            public EditCustomDialog(ItemCustomControl owner, Item item, Property prop)
                : base(EMPTY)
            {
                // The owner is set before initCustomDialog because several branches there read
                // m_owner.m_item.
                m_owner = owner;
                initCustomDialog(item, prop);
            }

            /// <summary>
            /// Initializes the Dialog
            /// </summary>
            public virtual void  initCustomDialog(Item item, Property prop)
            {
                this.Text = Res.getString(ResIDs.EDIT_CUSTOM_PROP_DIALOG_TITLE);
                m_prop = prop;
				
                // Two separated controls to retain the sizes of the second, depending
                // on the type of the property.
                System.Windows.Forms.UserControl mainPanel = new System.Windows.Forms.UserControl();
                mainPanel.Name = "mainPanel";
                mainPanel.SuspendLayout();
                mainPanel.Location = new System.Drawing.Point(0, 0);
                // Starts at 300 by 200; the layout engine below positions the children.
                mainPanel.Size = new Size(300, 200);
				
                System.Windows.Forms.Label fieldLabel = new System.Windows.Forms.Label();
                fieldLabel.Text = Res.getActionInfo(ResIDs.ITEM_CUSTOM_DISPLAY_NAME_LABEL_ACTION).getText();
                fieldLabel.Name = "fieldLabel";
                fieldLabel.Size = new Size(80, 16);
				
                System.Windows.Forms.Label valueLabel = new System.Windows.Forms.Label();
                valueLabel.Text = Res.getActionInfo(ResIDs.ITEM_CUSTOM_VALUE_LABEL_ACTION).getText();
                valueLabel.Name = "valueLabel";
                valueLabel.Size = new Size(80, 16);
				
                System.Windows.Forms.Label field = new System.Windows.Forms.Label();
                field.Text = SDKDisplayNames.getPropertyDisplayName(prop);
                field.Name = "field";
                field.Size = new Size(200, 16);
				
				
                // Chooses the editor by type code. TEXT gets a multiline text box limited to the
                // property's maximum length. INT32 gets a spinner over the whole int range, and
                // FLOAT64 gets a decimal spinner. TIME gets a date control with an enabling
                // checkbox. ENUMERATED gets a combo over the property's values, and any other type
                // gets a combo built from the server.
                if (prop.getTypeCode() == Property.Types.TEXT)
                {
                    m_value = new System.Windows.Forms.TextBox();
                    m_value.Text = SDKDisplayNames.getDisplayValue(item, prop);
                    ((System.Windows.Forms.TextBox) m_value).Multiline = true;
                    ((System.Windows.Forms.TextBox) m_value).ScrollBars = ScrollBars.Vertical;
                    ((System.Windows.Forms.TextBox) m_value).AcceptsReturn = true;
                    ((System.Windows.Forms.TextBox) m_value).AcceptsTab = false;
                    ((System.Windows.Forms.TextBox) m_value).WordWrap = true;
                    ((System.Windows.Forms.TextBox) m_value).MaxLength = prop.getMaxLength();
                    ((System.Windows.Forms.TextBox) m_value).Size = new Size(200, 100);
                }
                else if (prop.getTypeCode() == Property.Types.INT32)
                {
                    Object val = item.getByProperty(prop);
                    m_value = new System.Windows.Forms.NumericUpDown();
                    ((System.Windows.Forms.NumericUpDown) m_value).ThousandsSeparator = false;
                    ((System.Windows.Forms.NumericUpDown) m_value).Minimum = new decimal(int.MinValue);
                    ((System.Windows.Forms.NumericUpDown) m_value).Maximum = new decimal(int.MaxValue);
                    // When the stored value is not an Integer, the spinner keeps its default
                    // value.
                    if (val is java.lang.Integer)
                    {
                        int i = ((java.lang.Integer) val).intValue();
                        ((System.Windows.Forms.NumericUpDown) m_value).Value = new decimal(i);
                    }
                    ((System.Windows.Forms.NumericUpDown) m_value).Size = new Size(200, 24);
                }
                else if (prop.getTypeCode() == Property.Types.FLOAT64)
                {
                    Object val = item.getByProperty(prop);
                    m_value = new System.Windows.Forms.NumericUpDown();
                    ((System.Windows.Forms.NumericUpDown) m_value).ThousandsSeparator = true;
                    ((System.Windows.Forms.NumericUpDown) m_value).Minimum = decimal.MinValue;
                    ((System.Windows.Forms.NumericUpDown) m_value).Maximum = decimal.MaxValue;
                    if (val is java.lang.Double)
                    {
                        java.lang.Double d = (java.lang.Double) val;
                        decimal dv = new decimal(d.doubleValue());
                        ((System.Windows.Forms.NumericUpDown) m_value).DecimalPlaces = (decimal.GetBits(dv)[3] >> 16) & 0xFF;
                        ((System.Windows.Forms.NumericUpDown) m_value).Value = dv;
                    }
                    ((System.Windows.Forms.NumericUpDown) m_value).Size = new Size(200, 24);
                }
                else if (prop.getTypeCode() == Property.Types.TIME)
                {
                    bool enabled = true;
                    // A missing stored date, or one whose double value is zero, counts as unset, so
                    // the picker starts disabled and the checkbox unchecked.
                    OLEDate temp = (OLEDate) m_owner.m_item.getByProperty(prop);
                    if (temp == null || temp.getDoubleValue() == 0)
                        enabled = false;
					
                    // The string argument is passed to CustomDateControl as it stands.
                    cdc = new CustomDateControl("Both");
                    cdc.setPropertyAtt(prop.getName());
                    // The date control loads its starting value from the item.
                    cdc.setControlValue(item, false);
                    m_value = (System.Windows.Forms.UserControl) cdc.getControl();
                    // An unset date starts disabled, matching the unchecked box.
                    m_value.Enabled = enabled;
					
                    m_dateCheckBox = new System.Windows.Forms.CheckBox();
                    m_dateCheckBox.Name = "m_dateCheckBox";
                    m_dateCheckBox.Checked = enabled;
                    // The click handler ties the date control's enabled state to the checkbox.
                    m_dateCheckBox.Click += new EventHandler(this.checkbox_Click);
                    m_value.Size = new Size(225, 32);
                    // The checkbox goes onto the panel here because only TIME creates it; the
                    // shared controls are added after the branches.
                    mainPanel.Controls.Add(m_dateCheckBox);
                }
                else if (prop.getTypeCode() == Property.Types.ENUMERATED)
                {
                    // The current integer value selects the starting entry of the enumeration
                    // model.
                    java.lang.Integer val = (java.lang.Integer) m_owner.m_item.getByProperty(prop);
                    m_value = new ComboPropertyEditor();
                    ((ComboPropertyEditor) m_value).setModel(new EnumPropertyEditorModel(prop, val.intValue()));
                    m_value.Size = new Size(200, 24);
                }
                else
                {
                    // Any type code not handled above uses UserPropertyEditorModel, built from the
                    // item's server and the current integer value.
                    java.lang.Integer val = (java.lang.Integer) m_owner.m_item.getByProperty(prop);
                    m_value = new ComboPropertyEditor();
                    ((ComboPropertyEditor) m_value).setModel(new UserPropertyEditorModel(m_owner.m_item.getServer(), val.intValue()));
                    m_value.Size = new Size(200, 24);
                }
                // These Name values match the identifiers used in the layout constraint strings
                // below.
                m_value.Name = "m_value";

                mainPanel.Controls.Add(fieldLabel);
                mainPanel.Controls.Add(valueLabel);
                mainPanel.Controls.Add(field);
                mainPanel.Controls.Add(m_value);
                // addCenterControl is inherited from OkCancelDialog and places the panel in the
                // dialog.
                this.addCenterControl(mainPanel);

                FormLayoutEngine flow = new FormLayoutEngine();
                flow.SetEnabled(mainPanel, true);
                // For TIME, the checkbox takes the value row and the date control sits 6 pixels
                // under it. Other types put the editor on the same row as the value label.
                if (prop.getTypeCode() == Property.Types.TIME)
                    flow.setConstraints("fieldLabel.left=form.left+6, fieldLabel.top=form.top+6, valueLabel.left=form.left+6, " +
					"valueLabel.top=fieldLabel.bottom+12, field.left=fieldLabel.right+12, field.top=fieldLabel.top, " +
					"m_dateCheckBox.left=field.left, m_dateCheckBox.top=valueLabel.top, m_value.left=field.left, " +
					"m_value.top=m_dateCheckBox.bottom+6");
                else
                    flow.setConstraints("fieldLabel.left=form.left+6, fieldLabel.top=form.top+6, valueLabel.left=form.left+6, " +
					"valueLabel.top=fieldLabel.bottom+12, field.left=fieldLabel.right+12, field.top=fieldLabel.top, " +
					"m_value.left=field.left, m_value.top=valueLabel.top");
                mainPanel.ResumeLayout(false);
            }

            /// <summary>
            /// The value as the user left it, in the text the value control shows.
            /// </summary>
            public virtual System.String getValue()
            {
                // For combos and the date control this is whatever text they show, and that string
                // is what editSelectedField stores.
                return m_value.Text;
            }

            /// <summary>
            /// Enables the value field only if the checkbox is checked.
            /// </summary>
            public virtual void  checkbox_Click(System.Object sender, System.EventArgs ea)
            {
                // Runs only for TIME properties, where the checkbox exists.
                m_value.Enabled = m_dateCheckBox.Checked;
            }
        }

        /// <summary>
        /// Sends double-clicks and Enter presses in the details view to the owner's
        /// editSelectedField.
        /// </summary>
        public class CustomDetailsComponent : DetailsComponent
        {
            public override void handleDoubleClick()
            {
                m_owner.editSelectedField();
            }
            /// <summary>
            /// Reports true after starting the edit, whether or not a dialog was shown.
            /// </summary>
            public override bool handleEnterPressed()
            {
                m_owner.editSelectedField();
                return true;
            }

            public CustomDetailsComponent(ItemCustomControl owner)
            {
                m_owner = owner;
            }

            private ItemCustomControl m_owner;
        }
    }
}
