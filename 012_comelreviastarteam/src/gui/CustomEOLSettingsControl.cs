/*
 * Supplies an empty panel as a placeholder form element; it loads nothing from the item and never
 * reports a change to save.
 */
using System;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomEOLSettingsControl:CustomControl {

		public CustomEOLSettingsControl() : base() {
			setControl(new System.Windows.Forms.UserControl());
		}

		public override void setControlValue(com.quavavio.starteam.Item it, bool init) {}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			return false;
		}
	}
}
