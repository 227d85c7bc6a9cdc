/*
 * Calls expandAll on a source that implements ICollapsable. The operation is enabled only for such
 * sources, and performAction does nothing for null or other sources.
 */
using System.Runtime.CompilerServices;

#pragma warning disable CS0109

namespace com.elrevia.starteam.gui.model.action
{
	public class TreeExpandAllOp : Operation
	{
		public override string getID()
		{
			return "starteam.expandall";
		}

		public override void performAction(object source, ErrorHandler handler)
		{
			if (source != null && source is ICollapsable)
				((ICollapsable)source).expandAll();
		}

		public override bool isEnabled(object source, ErrorHandler handler)
		{
			if (source != null)
				return source is ICollapsable;
			return false;
		}
	}
}
