using vjsharp = System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using starteam = com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.action
{
	public class ProcessItemClear:Operation
	{
		/// <summary>
		/// Returns null when the context does not expose a view.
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

        private const System.String EMPTY_STRING = "";
	}
}
