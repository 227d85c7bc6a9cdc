/*
 * Registers the history compare-properties action ID on a stub operation.
 */
namespace com.elrevia.starteam.gui.model.action
{
	public class HistoryComparePropsOp:StubOperation
	{
		public override System.String getID()
		{
			return "starteam.history.compareprops";
		}
	}
}
