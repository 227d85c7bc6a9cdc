/*
 * A StubOperation subclass that only supplies the item customize ID.
 */
namespace com.elrevia.starteam.gui.model.action
{
	public class CustomizeTypeOp : StubOperation
	{
		public override string getID()
		{
			return "starteam.item.customize";
		}
	}
}
