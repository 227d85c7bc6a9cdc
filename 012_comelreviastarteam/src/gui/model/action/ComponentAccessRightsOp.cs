/*
 * A StubOperation subclass that only supplies the component access-rights ID.
 */
namespace com.elrevia.starteam.gui.model.action
{
	public class ComponentAccessRightsOp : StubOperation
	{
		public override string getID()
		{
			return "starteam.component.accessrights";
		}
	}
}
