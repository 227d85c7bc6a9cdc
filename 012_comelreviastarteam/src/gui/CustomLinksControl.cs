using System;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	/// <summary>
	/// Shows the item's links and is read-only.
	/// </summary>
	public class CustomLinksControl:CustomControl {

		public CustomLinksControl():base() {
			setControl(new LinkComponent());
		}

		/// <summary>
		/// Sets the item on the initial load as well as on each reload.
		/// </summary>
		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {
			((LinkComponent)getControl()).setItem(it);
		}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			return false;
		}
	}
}
