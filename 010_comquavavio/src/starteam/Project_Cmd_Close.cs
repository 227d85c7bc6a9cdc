/*
 * A retryable command macro that sends a GUID followed by an integer and reads no reply. The route
 * comes from a static field shared by all instances.
 */
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
    [JavaFlags(32)]
    internal class Project_Cmd_Close : com.quavavio.starteam.vts.comm.CommandMacro
    {
        private com.quavavio.util.GUID m_ClientID;
        private int m_ConnectID;

        [JavaFlags(26)]
        private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

        public Project_Cmd_Close(com.quavavio.util.GUID auth, int viewstate)
        {
            m_ClientID = auth;
            m_ConnectID = viewstate;
        }

        [JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {
            return true;
        }

        [JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(com.quavavio.starteam.vts.comm.Command cmd)
        {
            // The GUID is written before the integer; changing this order changes the bytes the
            // command sends.
            cmd.writeGUID(m_ClientID);
            cmd.writeInt(m_ConnectID);
        }

        /// <summary>
        /// The command reads no reply data.
        /// </summary>
        [JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(com.quavavio.starteam.vts.comm.Command cmd)
        {
        }

        [JavaFlags(4)]
        internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
        {
            return m_route;
        }
    }}
