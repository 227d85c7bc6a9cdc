using System.Windows.Forms;

using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// This convenience class is tuned to enable the <c>ItemAttachmentsControl</c>
	/// to participate in the script controlled user interface elements.
	/// </summary>
	public class CustomAttachmentsControl : CustomControl
	{
		/// <summary>
		/// Initializes the underlying <c>ItemAttachmentsControl</c>.
		/// </summary>		
		public CustomAttachmentsControl(Item item)
		{
			// The control is attached before the item is set on it.
			ItemAttachmentsControl aTmp = new ItemAttachmentsControl();
			this.setControl(aTmp);
			aTmp.setItem(item);
		}

		/// <summary>
		/// Resets the displayed attachments to account for the new item.
		/// </summary>
		/// <param name="it"> The parent item to set as a new target for modifications</param>
		/// <param name="init"> If <code>true</code> indicates this method is called during
		/// the initialisation phase. This methods should be NOP if <code>init</code> = <code>true</code></param>
		public override void setControlValue(Item it, bool init)
		{
			// During initialisation nothing is done, because the constructor already gave the
			// control its item.
			if (!init)
			{
				((ItemAttachmentsControl)this.getControl()).setItem(it);
			}
		}

		/// <summary>
		/// Incorporates the changes in the underlying <c>ItemAttachmentsControl</c>.
		/// </summary>
		public override bool doUpdateOfValue(Item it, bool doChange)
		{
			// The item argument is ignored. Changes go to the item set at construction or by the
			// last non-init setControlValue.
			return ((ItemAttachmentsControl)this.getControl()).updateAttachments(doChange);
		}

	    /// <summary>
        /// Adds the listener of type <code>ItemModelListener</code> OR the workflow listener 
		/// (e.g. in <code>ItemChecksControl</code>) to the list of listeners to be notified 
		/// based on value changes in the <c>ItemAttachmentsControl</c>.
        /// </summary>
        public override void addWorkflowListener(ItemModelListener action)
        {
            // Registered both here and on the inner control, so listeners hear about attachment
            // edits made inside it.
            base.addWorkflowListener(action);
		    ((ItemAttachmentsControl)this.getControl()).addWorkflowListener(action);
        }
	}
}
