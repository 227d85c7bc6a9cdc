/*
 * Sends an edited query definition for a component class and stores the query ID from the reply
 * back into the same QueryInfo_Data.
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
    internal partial class CmdQueryModify : CmdMacroComponentServiceCommand
    {
        private QueryInfo_Data m_infoData;
        private com.quavavio.starteam.vts.comm.CommandRoute m_route;
        public CmdQueryModify(Server server, int componentClassID, QueryInfo_Data infoData) :
            base(server, null, componentClassID)
        {

            this.m_infoData = infoData;
        }
        [JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {

            // Retry is allowed unconditionally, not through isRetrySupportedForEditCommand as for
            // add and delete.
            return true;
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd)
        {

            // Unlike CmdQueryAdd, no public flag is written first; only the writeGuts output is
            // sent.
            this.m_infoData.writeGuts(cmd);
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command cmd)
        {

            int queryID = cmd.readInt();

            // The ID from the reply replaces whatever ID the query data held before.
            this.m_infoData.setID(queryID);
        }
        [JavaFlags(4)]
        internal override CommandRoute getCommandRoute()
        {

            return this.m_route;
        }
    }
}
