/*
 * Hosts an ItemCustomControl that lists an item's custom properties. Non-init loads pass it the
 * new item, saving is delegated to its updateCustomProps, and workflow listeners are registered on
 * both this control and the inner one.
 */
using System;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomPropertyListControl:CustomControl {

		public CustomPropertyListControl(com.quavavio.starteam.Item item):base() {
			setControl(new ItemCustomControl());
			((ItemCustomControl)getControl()).setItem(item);
		}

		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {
			if (!init)
				((ItemCustomControl)getControl()).setItem(it);
		}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			return ((ItemCustomControl)getControl()).updateCustomProps(doChange);
		}

		public override void addWorkflowListener(com.elrevia.starteam.gui.model.ItemModelListener action) {
			// Registering on the inner control too lets property changes made inside it reach the
			// listener.
			base.addWorkflowListener(action);
			((ItemCustomControl)getControl()).addWorkflowListener(action);
		}
	}
}
