/*
 * Base for operations with no real action. They are enabled only while the shared enableStubs flag
 * is set, and running one shows a warning that names its ID.
 */
using System;

namespace com.elrevia.starteam.gui.model.action
{
    public abstract class StubOperation : Operation
    {
        public static bool enableStubs = false;

        public abstract override String getID();

        public override bool isEnabled(Object o, ErrorHandler h)
        {
            return enableStubs;
        }

        public override void performAction(Object o, ErrorHandler h)
        {
            UserInput.showWarning(h, "Not implemented: " + this.getID());
        }
    }
}
