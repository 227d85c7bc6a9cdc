/*
 * A StubOperation subclass that only supplies the queries ID.
 */
namespace com.elrevia.starteam.gui.model.action
{
	public class EditQueriesOp : StubOperation
	{
		public override string getID()
		{
			return "queries";
		}
	}
}
