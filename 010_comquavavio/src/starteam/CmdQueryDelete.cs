/*
 * Deletes a query by sending only its ID. The reply carries nothing that pop reads, and retry
 * follows isRetrySupportedForEditCommand.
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
    internal partial class CmdQueryDelete : CmdMacroComponentServiceCommand
    {
        private QueryInfo_Data m_infoData;
        private com.quavavio.starteam.vts.comm.CommandRoute m_route;
        /// <summary>
        /// Only getID() of the query data is used, so the ID must already be set, for example by an
        /// earlier CmdQueryAdd, before this command is pushed.
        /// </summary>
        public CmdQueryDelete(Server server, int componentClassID, QueryInfo_Data infoData) :
            base(server, null, componentClassID)
        {

            this.m_infoData = infoData;
        }
        [JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {

            return this.isRetrySupportedForEditCommand();
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd)
        {

            cmd.writeInt(this.m_infoData.getID());
        }
        /// <summary>
        /// Nothing is read here, and a completed delete leaves m_infoData unchanged.
        /// </summary>
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command cmd)
        {
        }
        [JavaFlags(4)]
        internal override CommandRoute getCommandRoute()
        {

            return this.m_route;
        }
    }
}
