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
		/// Sets the item on the initial load and on each reload.
		/// </summary>
		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {
			((ItemReferenceTree)getControl()).setItem(it);
		}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			return false;
		}
	}
}
