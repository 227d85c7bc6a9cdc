/*
 * Wraps an ItemCommentControl bound to one item and hands the item over again on each non-initial
 * refresh. Change detection and saving are delegated to its updateComment.
 */
using System.Windows.Forms;

using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;		
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomCommentControl : CustomControl {
		public CustomCommentControl(Item item) {
			this.setControl(new ItemCommentControl());
			((ItemCommentControl)this.getControl()).setItem(item);
		} // end constructor

		/// <summary>
		/// init true does nothing here because the constructor has already bound the item.
		/// </summary>
		public override void setControlValue(Item it, bool init) {
			if (!init)
				((ItemCommentControl)this.getControl()).setItem(it);
		} // end setControlValue()

		public override bool doUpdateOfValue(Item it, bool doChange) {
			return ((ItemCommentControl)this.getControl()).updateComment(doChange);
		} // end doUpdateOfValue()
	} // end CustomCommentControl class
} // end package
