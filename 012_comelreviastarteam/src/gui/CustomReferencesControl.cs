using System;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	/// <summary>
	/// Shows the item's references as a tree and is read-only.
	/// </summary>
	public class CustomReferencesControl:CustomControl {

		public CustomReferencesControl():base() {
			setControl(new ItemReferenceTree());
		}

		/// <summary>
		/// Only reloads after the first load. No item is set on the initial call.
		/// </summary>
		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {
			if (!init)
				((ItemReferenceTree)getControl()).setItem(it);
		}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			return false;
		}
	}
}
