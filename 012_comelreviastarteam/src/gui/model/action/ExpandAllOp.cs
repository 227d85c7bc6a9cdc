/*
 * Expands every node of an ICollapsable source. For any other source the operation is disabled and
 * does nothing.
 */
namespace com.elrevia.starteam.gui.model.action
{
	public class ExpandAllOp : Operation
	{
		public override string getID()
		{
			return "starteam.expandall";
		}

		public override void performAction(object source, ErrorHandler handler)
		{
			if (source is ICollapsable)
			{
				((ICollapsable)source).expandAll();
			}
		}

		public override bool isEnabled(object source, ErrorHandler handler)
		{
			return source is ICollapsable;
		}
	}
}
