/*
 * Groups radio buttons in a system-styled GroupBox: addChild accepts only CustomRadioControl
 * children and adds their buttons to the box, and setTextAlignAtt walks the buttons already added.
 * The set itself binds no value, so loading does nothing and it never reports a change; the
 * buttons carry the values. Alignment, row and column attributes are stored in fields, with Left,
 * Top and zero rows and columns as the defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomRadioSetControl:CustomControl {
		private string m_hAlign="Left";
		private string m_vAlign="Top";
		private int m_rows=0;
		private int m_cols=0;

		public CustomRadioSetControl():base() {
			setControl(new System.Windows.Forms.GroupBox());
			((System.Windows.Forms.GroupBox)getControl()).FlatStyle=System.Windows.Forms.FlatStyle.System;
		}

		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			return false;
		}

		public override void setHAlignAtt(System.String value) {
			// value must not be null, since ToString is called on it before the null check.
			System.String upperCaseValue=value.ToString();
			if (upperCaseValue!=null) m_hAlign = upperCaseValue;
		}

		public override void setVAlignAtt(System.String value) {
			System.String upperCaseValue=value.ToString();
			if (upperCaseValue!=null) m_vAlign = upperCaseValue;
		}

		public override void setBorderAtt(System.String value) {
			System.String lowerCaseValue=value.ToString();
			if (lowerCaseValue!=null) {
				if (lowerCaseValue.Equals("None"))
{ //border="none"
					return;
				} else if (lowerCaseValue.Equals("Solid")) { //border="solid"
				}
			}
		}

		public override void setRowsAtt(int value) {
			m_rows=value;
		}

		public override void setColumnsAtt(int value) {
			m_cols=value;
		}

		public override void setTextAlignAtt(System.Object value) {
			System.String lowerCaseValue=com.ms.vjsharp.lang.ObjectImpl.toString(value);
			if (lowerCaseValue!=null) {
				System.Windows.Forms.Control.ControlCollection controls=((System.Windows.Forms.GroupBox)getControl()).Controls;
				// Only buttons added before this call are aligned, so the text alignment must be
				// set after addChild for it to reach every button.
				int count=controls.Count;
				for (int i=0; i < count; i++) {
					System.Windows.Forms.Control c=controls[i];
					if (c is System.Windows.Forms.RadioButton) {
						System.Windows.Forms.RadioButton r=(System.Windows.Forms.RadioButton)c;
						if (r!=null) {
							if (lowerCaseValue.Equals("Right"))
								r.TextAlign=System.Drawing.ContentAlignment.BottomLeft;
							else if (lowerCaseValue.Equals("Center"))
								r.TextAlign=System.Drawing.ContentAlignment.BottomCenter;
							else r.TextAlign=System.Drawing.ContentAlignment.BottomRight;
						}
					}
				}
			}
		}

		public override void setCaptionAtt(System.String value) {
			((System.Windows.Forms.GroupBox)getControl()).Text=value;
		}

		public override void setLabelPositionAtt(System.Object value) {
			System.String lowerCaseValue=com.ms.vjsharp.lang.ObjectImpl.toString(value);
			if (lowerCaseValue!=null) {
				if (lowerCaseValue.Equals("Above")) { //label-position="above"
					return;
				} else if (lowerCaseValue.Equals("Below")) { //label-position="below"
				}
			}
		}

		public virtual void addChild(CustomControl control) {
			// Any other kind of child is dropped without being added.
			if (control is CustomRadioControl) {
				CustomRadioControl c=(CustomRadioControl)control;
				if (c!=null) {
					((System.Windows.Forms.GroupBox)getControl()).Controls.Add(c.getControl());
				}
			}
		}
	}
}
