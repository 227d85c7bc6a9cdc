/*
 * Binds the ID starteam.item.accessrights to StubOperation's behavior and adds nothing else.
 */
namespace com.elrevia.starteam.gui.model.action {

    public class ItemAccessRightsOp : StubOperation {
    
        public override string getID() {
            return "starteam.item.accessrights";
        }
    }
}
