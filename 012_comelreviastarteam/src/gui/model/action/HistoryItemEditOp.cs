/*
 * Reuses the item edit operation for history rows, with forHistory returning true.
 */
namespace com.elrevia.starteam.gui.model.action
{
	public class HistoryItemEditOp:ItemEditOp
	{
		public HistoryItemEditOp()
		{
		}
		
		public override bool forHistory()
		{
			return true;
		}
		
		public override System.String getID()
		{
			return "starteam.history.props";
		}
	}
}
