/*
 * Displays a static caption in a Label that can name, through setControlAtt, the form control it
 * belongs to; getControlName returns that name. It binds no item property, never reports a change
 * and ignores enable and disable requests.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomLabelControl:CustomControl {
		private static string EMPTY;
		public string m_controlName=EMPTY;

		public CustomLabelControl():base() {
			// UseMnemonic lets an ampersand in the caption mark an access key; text starts
			// vertically centred on the left.
			setControl(new System.Windows.Forms.Label());
			((System.Windows.Forms.Label)getControl()).UseMnemonic=true;
			((System.Windows.Forms.Label)getControl()).TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
		}

		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			return false;
		}

		public override void setCaptionAtt(string value) {
			((System.Windows.Forms.Label)((System.Windows.Forms.Label)getControl())).Text=value;
		}

		public override void setTextAlignAtt(System.Object value) {
			// Right and Center choose bottom-right and bottom-centre, and any other text
			// bottom-left; a null value keeps the middle-left alignment set in the constructor.
			System.String lowerCaseValue=com.ms.vjsharp.lang.ObjectImpl.toString(value);
			if (lowerCaseValue!=null) {
				if (lowerCaseValue.Equals("Right"))
					((System.Windows.Forms.Label)getControl()).TextAlign=System.Drawing.ContentAlignment.BottomRight;
				else if (lowerCaseValue.Equals("Center"))
					((System.Windows.Forms.Label)getControl()).TextAlign=System.Drawing.ContentAlignment.BottomCenter;
				else ((System.Windows.Forms.Label)getControl()).TextAlign=System.Drawing.ContentAlignment.BottomLeft;
			}
		}

		public override void setAccessKeyAtt(System.Object value) {}

		public override void setLabelPositionAtt(System.Object value) {}

		public override void setControlAtt(System.Object value) {
			System.String temp=com.ms.vjsharp.lang.ObjectImpl.toString(value);
			// A null value keeps the previous name.
			if (temp!=null) m_controlName = temp;
		}

		public virtual string getControlName() {
			return m_controlName;
		}

		public override void enableUI(bool enabled) {}
	}
}
