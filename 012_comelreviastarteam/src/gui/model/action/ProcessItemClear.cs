/*
 * Clears the process item of the view reached through a context object. The operation is enabled
 * only while that view has a process item set. It does nothing for contexts that do not implement
 * IViewContext.
 */
using vjsharp = System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
namespace com.elrevia.starteam.gui.model.action
{
	using starteam = com.quavavio.starteam;
	public class ProcessItemClear:Operation
	{
		/// <summary>
		/// Returns null for any context that is not an IViewContext. Both isEnabled and
		/// performAction treat that null as "nothing to act on".
		/// </summary>
		private com.quavavio.starteam.View getView(System.Object context)
		{
			if (context is IViewContext)
				return ((IViewContext) context).getView();
			return null;
		}

        public override System.String getID()
        {
            return OperationNames.ITEM_CLEAR_PROCESS_ITEM;
        }
        public ProcessItemClear()
        {
        }

        /// <summary>
        /// Enabled while the context's view has a process item set.
        /// </summary>
        public override bool isEnabled(System.Object context, ErrorHandler h)
        {
            com.quavavio.starteam.View view = getView(context);
            // An ID of zero or below is taken to mean that no process item is set.
            return view != null && ProcessItem.getProcessItemID(view) > 0;
        }

        /// <summary>
        /// Clears the process item of the context's view.
        /// </summary>
        public override void performAction(System.Object context, ErrorHandler h)
        {
            com.quavavio.starteam.View view = getView(context);
            if (view == null)
                return;
            try
            {
                ProcessItem.clearProcessItem(view);
            }
            catch (java.io.IOException e)
            {
                // An IOException from the clear is reported through the error handler instead of
                // being rethrown, so callers never see it.
                UserInput.showError(h, e);
            }
        }

        private const System.String EMPTY_STRING = "";
	}
}
