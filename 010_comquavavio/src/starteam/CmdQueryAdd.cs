/*
 * Adds a query definition for a component class. push sends the public flag and then the query's
 * own serialized fields, and pop reads the new query ID from the reply and stores it back into the
 * same QueryInfo_Data.
 */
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
    internal partial class CmdQueryAdd : CmdMacroComponentServiceCommand
    {
        private QueryInfo_Data m_infoData;
        private com.quavavio.starteam.vts.comm.CommandRoute m_route;
        public CmdQueryAdd(Server server, int componentClassID, QueryInfo_Data infoData) :
            base(server, null, componentClassID)
        {

            this.m_infoData = infoData;
        }
        [JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {

            // Retry follows the shared edit-command rule in the base class, rather than being
            // always allowed as in CmdQueryModify.
            return this.isRetrySupportedForEditCommand();
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd)
        {

            cmd.writeBoolean(this.m_infoData.isPublic());
            this.m_infoData.writeGuts(cmd);
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command cmd)
        {

            int queryID = cmd.readInt();

            // The caller's QueryInfo_Data object is changed in place, so it carries the ID once
            // the reply has been read.
            this.m_infoData.setID(queryID);
        }
        [JavaFlags(4)]
        internal override CommandRoute getCommandRoute()
        {

            return this.m_route;
        }
    }
}
