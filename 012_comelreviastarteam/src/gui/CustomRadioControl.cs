using System;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	/// <summary>
	/// One choice in a radio set. The property named by the parent set is marked with this button's
	/// value when the button is selected.
	/// </summary>
	public class CustomRadioControl:CustomControl {
		private static string EMPTY;
		private System.String m_value=EMPTY;
		private CustomRadioSetControl m_parent;
		private bool m_initSelected;
		private com.quavavio.starteam.Property m_currentProp=null;

		public CustomRadioControl():base() {
			setControl(new System.Windows.Forms.RadioButton());
		}

		/// <summary>
		/// Checks the button when the text form of the pushed value equals this button's value.
		/// </summary>
		public override void updateControlValue(com.quavavio.starteam.Item it,System.Object val) {
			if (m_parent!=null && val!=null)
				((System.Windows.Forms.RadioButton)getControl()).Checked=com.ms.vjsharp.lang.ObjectImpl.toString(val).Equals(m_value);
		}

		/// <summary>
		/// Without a parent set the button stays untouched and no click handler is attached. When the
		/// property value is null, the check state stays untouched.
		/// </summary>
		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {
			com.quavavio.starteam.Property p;
			if (m_parent!=null) {
				p=it.getType().propertyForName(m_parent.getPropertyAtt());
				m_currentProp=p;
				if (p!=null) {
					System.Object val=it.get(p.getName());
					if (val!=null) {
						((System.Windows.Forms.RadioButton)getControl()).Checked=com.ms.vjsharp.lang.ObjectImpl.toString(val).Equals(m_value);
					}
					if (init) {
						m_initSelected=((System.Windows.Forms.RadioButton)getControl()).Checked;
						getControl().Click+=new System.EventHandler(this.radio_Click);
					}
				}
			}
		}

		/// <summary>
		/// A button that changes from unselected to selected writes its value. One that changes
		/// from selected to unselected also returns true, but writes nothing.
		/// </summary>
		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			com.quavavio.starteam.Property p;
			if (m_parent!=null) {
				p=it.getType().propertyForName(m_parent.getPropertyAtt());
				if (p!=null && m_initSelected!=((System.Windows.Forms.RadioButton)getControl()).Checked) {
					if (doChange && ((System.Windows.Forms.RadioButton)getControl()).Checked)
						it.put(p.getName(),new java.lang.Integer(m_value));
					return true;
				}
			}
			return false;
		}

		public virtual void setParent(CustomRadioSetControl value) {
			m_parent = value;
		}

		public override void setCaptionAtt(string value) {
			((System.Windows.Forms.RadioButton)getControl()).Text=value;
		}

		public override void setAccessKeyAtt(System.Object value) {}

		public override void setValueAtt(string value) {
			m_value = value;
		}

		public virtual void radio_Click(System.Object sender,System.EventArgs ea) {
			// A click is reported only while the button is checked.
			if (m_workflowListener!=null && m_currentProp!=null && ((System.Windows.Forms.RadioButton)getControl()).Checked) {
				m_workflowListener.propertyChanged(m_currentProp,new java.lang.Integer(m_value));
			}
		}
	}
}
