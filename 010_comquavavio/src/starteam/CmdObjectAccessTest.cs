/*
 * Asks the server whether the given permissions are granted on one object of one class in a view.
 * It stores the boolean answer in m_granted, which callers read after the reply has been popped.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using java.net;
using java.io;
using javax.crypto;
using javax.crypto.spec;
namespace com.quavavio.starteam
{
    [JavaFlags(32)]
    internal partial class CmdObjectAccessTest : CmdMacroProjectSpecificCommand
    {
        private int m_classID;
        internal bool m_granted;
        private int m_objectID;
        private int m_permissions;
        private com.quavavio.starteam.vts.comm.CommandRoute m_route;
        public CmdObjectAccessTest(Server server, View view, int classID, int objectID, int permissions) :
            base(server, view)
        {
            // instanceInit sets the three IDs to -1, and the constructor arguments then overwrite
            // them.
            this.instanceInit();

            this.m_classID = classID;
            this.m_objectID = objectID;
            this.m_permissions = permissions;
        }
        [JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {

            return true;
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd)
        {

            // The wire order is object ID, class ID, then permissions, which is the reverse of the
            // constructor's class-then-object argument order.
            cmd.writeInt(this.m_objectID);
            cmd.writeInt(this.m_classID);
            cmd.writeInt(this.m_permissions);
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command cmd)
        {

            // m_granted stays false, the bool default, until a reply has been read here.
            this.m_granted = cmd.readBoolean();
        }
        [JavaFlags(4)]
        internal override CommandRoute getCommandRoute()
        {

            return this.m_route;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private void instanceInit()
        {
            //----- CmdObjectAccessTest's instance initialization

            m_classID = -1;
            m_objectID = -1;
            m_permissions = -1;
        }
    }
}
