/*
 * Shows an integer item property as a drop-down whose list comes from one of four editor models,
 * picked in the constructor from the property's type. The item's value reaches the combo box
 * through setControlValue or updateControlValue. It goes back into the item through
 * doUpdateOfValue when the selection differs from the editor's initial value. setControlValue with
 * init true must run before user selections are reported to the workflow listener.
 */
using System;
using System.Windows.Forms;

using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomComboBoxControl : CustomControl {

		/// <summary>
		/// Sorting is on only for the exact string "Yes", so sort must not be null. Every branch
		/// reads the property's current integer value from the item as the editor's starting
		/// selection.
		/// </summary>
		public CustomComboBoxControl(Item it, Property prop, string sort) {
			this.m_heightEx = 0;
			this.m_sort = "No";
			this.m_currentProp = null;
			this.m_editor = null;
			this.m_nonUserUpdate = false;
			bool enableSorting = sort.Equals("Yes");
			this.m_typeCode = prop.getTypeCode();
			if (this.m_typeCode == Property.Types.ENUMERATED){ //EnumeratedProperties
				int val = it.getInt(prop.getName());
				this.m_editor = new ComboPropertyEditor();
				this.m_editor.setModel(new EnumPropertyEditorModel(prop, val, enableSorting));
				this.setControl(this.m_editor.getComboBox());
			}
			else if (m_typeCode == Property.Types.USER_ID || prop.getClassIDOfValue() == 3) { // Assigments
				int val = it.getInt(prop.getName());
				this.m_editor = new ComboPropertyEditor();
				this.m_editor.setModel(new UserPropertyEditorModel(it.getServer(), val, enableSorting));
				this.setControl(this.m_editor.getComboBox());
			}
			else if (it.getServer().typeForName(it.getServer().getTypeNames().LABEL).getClassID() == prop.getClassIDOfValue()) {
				int val = it.getInt(prop.getName());
				this.m_editor = new ComboPropertyEditor();
				this.m_editor.setModel(new LabelPropertyEditorModel(
					it.getServer(),  it.getView().fetchAllLabels(), val, true, enableSorting));
				this.setControl(this.m_editor.getComboBox());
			}
			else {
				int val = it.getInt(prop.getName());
				this.m_editor = new ComboPropertyEditor();
				this.m_editor.setModel(new BasicPropertyEditorModel(it, prop, val, enableSorting));
				this.setControl(this.m_editor.getComboBox());
			}
			// Docking is cleared so that the layout's position and size attributes decide where
			// the control sits.
			this.getControl().Dock = DockStyle.None;
		} // end contructor

		/// <summary>
		/// A null value is ignored. A non-null one is selected with m_nonUserUpdate set, so
		/// comboBox_SelectionChanged does not echo it to the workflow listener.
		/// </summary>
		public override void updateControlValue(Item it, object val) {
			if (this.isPropertyControl()) {
				java.lang.Integer intVal = (java.lang.Integer)val;
				if (intVal != null) {
					int sel = intVal.intValue();
					this.m_nonUserUpdate = true;
					this.m_editor.setSelectedValue(sel);
					this.m_nonUserUpdate = false;
				} // end if a value exists
			} // end if this is the property
		} // end updateControlValue()

		public override void setControlValue(Item it, bool init) {
			if (!init) { // The control was already there and set up. Just plug in the new values
				if (this.isPropertyControl()) {
					Property prop = it.getType().propertyForName(m_propertyName);
					if (prop != null) {
						m_nonUserUpdate = true;
						this.m_editor.setSelectedValue(it.getInt(prop.getName()));
						m_nonUserUpdate = false;
					}
				}
			}
			else if (this.isPropertyControl()) {
				// Only this path sets m_currentProp, which comboBox_SelectionChanged needs. Each
				// init call subscribes the handler once more, so call it once per control.
				this.m_currentProp = it.getType().propertyForName(m_propertyName);
				((ComboBox)this.getControl()).SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectionChanged);
			}
		}

		/// <summary>
		/// Reports a change whenever the selection differs from the initial value, even when
		/// nothing is written. For example, initial 2 and selected 5 returns true, and with
		/// doChange it puts Integer 5 into the item.
		/// </summary>
		public override bool doUpdateOfValue(Item it, bool doChange) {
			int initVal = this.m_editor.getInitialValue();
			int selVal = this.m_editor.getSelectedValue();
			if (initVal != selVal) {
				if (doChange && this.isPropertyControl()) {
					Property prop = it.getType().propertyForName(this.m_propertyName);
					if (prop != null) {
						it.put(prop.getName(), new java.lang.Integer(selVal));
					}
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Null entries become -1 so positions stay aligned with the input; for example, [4, null]
		/// becomes [4, -1].
		/// </summary>
		public virtual void limitValues(object[] values) {
			int[] val = new int[values.Length];
			for (int i = 0 ; i < values.Length ; i++) {
				object o = values[i];
				java.lang.Integer value = (java.lang.Integer)o;
				if (value != null)
					val[i] = value.intValue();
				else
					val[i] = -1;
			} // end for loop
			// The flag keeps selection changes caused by narrowing the list from reaching the
			// workflow listener.
			this.m_nonUserUpdate = true;
			this.m_editor.restrictValues(val);
			this.m_nonUserUpdate = false;
		} // end limitValues()

		public override void setHeightExAtt(int value) {
			this.m_heightEx = value;
		}

		/// <summary>
		/// A non-string value is ignored and the earlier sort setting is kept.
		/// </summary>
		public override void setSortAtt(object value) {
			if (value is String)
				this.m_sort = (String)value;
		}

		/// <summary>
		/// Forwards only user-made selections, and only once a listener is attached and
		/// setControlValue has run with init true.
		/// </summary>
		public virtual void comboBox_SelectionChanged(System.Object sender, System.EventArgs ea) {
			if (!this.m_nonUserUpdate && this.m_workflowListener != null && this.m_currentProp != null) {
				int newSel = this.m_editor.getSelectedValue();
				this.m_workflowListener.propertyChanged(this.m_currentProp , new java.lang.Integer(newSel));
			}
		} // end comboBox_SelectionChanged()

		int m_heightEx;
		string m_sort;
		int m_typeCode;
		Property m_currentProp;
		ComboPropertyEditor m_editor;
		bool m_nonUserUpdate;
	} // end CustomComboBoxControl
} // end package
