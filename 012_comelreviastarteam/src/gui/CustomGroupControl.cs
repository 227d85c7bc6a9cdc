/*
 * Wraps a system-styled GroupBox that acts as a captioned container: addChild places a custom
 * control's inner control inside it and setCaptionAtt sets its title. It holds no property value,
 * so loading does nothing and it never reports a change. Alignment attributes are kept in fields,
 * with Left and Top as the defaults when none is given.
 */
using System;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomGroupControl:CustomControl {
		private string m_hAlign;
		private string m_vAlign;

		public CustomGroupControl():base() {
			m_hAlign="Left";
			m_vAlign="Top";
			setControl(new System.Windows.Forms.GroupBox());
			((System.Windows.Forms.GroupBox)getControl()).FlatStyle=System.Windows.Forms.FlatStyle.System;
		}

		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			return false;
		}

		public override void setHAlignAtt(System.String value) {
			System.String upperCaseValue=value;
			// A null value keeps the current alignment.
			if (upperCaseValue!=null)
				m_hAlign = upperCaseValue;
		}

		public override void setVAlignAtt(System.String value) {
			System.String upperCaseValue=value;
			if (upperCaseValue!=null)
				m_vAlign = upperCaseValue;
		}

		public override void setBorderAtt(System.String value) {
			System.String lowerCaseValue=value;
			if (lowerCaseValue!=null) {
				if (lowerCaseValue.Equals("None"))
{ //border="none"
					return;
				} else if (lowerCaseValue.Equals("Solid")) { //border="solid"
				}
			}
		}

		public override void setTextAlignAtt(System.Object value) {
			System.String lowerCaseValue=com.ms.vjsharp.lang.ObjectImpl.toString(value);
			if (lowerCaseValue!=null) {
				if (lowerCaseValue.Equals("Right")) { //textAlign="right"
					return;
				} else if (lowerCaseValue.Equals("Center")) { //textAlign="center"
				}
			}
		}

		public override void setCaptionAtt(System.String value) {
			((System.Windows.Forms.GroupBox)getControl()).Text=value;
		}

		public override void setLabelPositionAtt(System.Object value) {
			// value must not be null, since ToString is called on it before the null check.
			System.String lowerCaseValue=value.ToString();
			if (lowerCaseValue!=null) {
				if (lowerCaseValue.Equals("Above")) { //label-position="above"
					return;
				} else if (lowerCaseValue.Equals("Below")) { //label-position="below"
				}
			}
		}


		/// <summary>
		/// Adds the child's underlying WinForms control, not the CustomControl wrapper, to the
		/// group.
		/// </summary>
		public virtual void addChild(CustomControl control) {
			((System.Windows.Forms.GroupBox)getControl()).Controls.Add(control.getControl());
		}

	}
}
