/*
 * Requests an archive conversion for a single item of a component in a view. The constructor sets
 * the command route, item ID and mode, push writes the item ID and mode, and pop reads nothing
 * from the reply.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using java.net;
using java.io;
using javax.crypto;
using javax.crypto.spec;
namespace com.quavavio.starteam
{
    [JavaFlags(32)]
    internal partial class File_CmdArchiveConversion : CmdMacroComponentSpecificCommand
    {
        public File_CmdArchiveConversion(Server server, View view, int componentID, int itemID, int mode) :
            base(server, view, componentID)
        {

            // instanceInit builds m_route here, so getCommandRoute returns a route for every
            // instance.
            this.instanceInit();
            this.m_itemID = itemID;
            this.m_mode = mode;
        }
        protected internal override bool isRetrySupported()
        {

            return this.isRetrySupportedForEditCommand();
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd)
        {
            // The item is wrapped in a one-element array for writeIntArray, and is followed by the
            // int 0 and then the mode.
            int[] itemIDs = new[] { this.m_itemID };

            cmd.writeIntArray(itemIDs);
            cmd.writeInt(0);
            cmd.writeInt(this.m_mode);
        }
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
        /// <summary>
        /// The unchecked cast turns 0x80000000 into int.MinValue without a compile-time overflow
        /// error.
        /// </summary>
        [JavaFlags(32770)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void instanceInit()
        {
            //----- File_CmdArchiveConversion's instance initialization

            this.m_route = new CommandRoute(unchecked((int)(0x80000000)), 0, 10123, "FILE_CMD_ARCHIVE_CONVERSION");
        }
    }
}
