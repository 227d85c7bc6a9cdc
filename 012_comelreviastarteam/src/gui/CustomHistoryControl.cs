/*
 * Shows an item's history through a HistoryComponent given the item in the constructor; later
 * non-init loads swap in the new item, and it never reports a change to save.
 */
using System;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomHistoryControl:CustomControl {

		public CustomHistoryControl(com.quavavio.starteam.Item item):base() {
			setControl(new HistoryComponent());
			((HistoryComponent)getControl()).setItem(item);
		}

		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {
			if (!init)
				((HistoryComponent)getControl()).setItem(it);
		}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			return false;
		}
	}
}
