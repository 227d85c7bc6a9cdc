/*
 * A reconnect request that sends a client GUID, the user name in lower case and the password in
 * its mangled form. It reads nothing back. The fields set in the constructor are the only state.
 * Retries are refused, and the route is shared by all instances and resolved once for the class.
 */
using System.ComponentModel;

namespace com.quavavio.starteam.vts.comm
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
    internal class CmdServerReconnect:CommandMacro
    {
		
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		
		private com.quavavio.util.GUID m_clientID;
		
		private string m_userName;
		
		private sbyte[] m_mangledPassword;
		
        public CmdServerReconnect(com.quavavio.util.GUID clientID, string userName, sbyte[] mangledPwd)
        {
            this.initFields();
			m_clientID = clientID;
			m_userName = userName;
			m_mangledPassword = mangledPwd;
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {
            return false;
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(com.quavavio.starteam.vts.comm.Command aCmd)
        {
            aCmd.writeGUID(m_clientID);
			// The name is lowercased before sending, so "Alice" and "alice" produce the same
			// request.
			aCmd.writeString(com.ms.vjsharp.lang.StringImpl.toLowerCase(m_userName));
			// The password stays mangled all the way to writePassword. Unlike
			// CmdSetForeignProjectPw, this class never calls Connection.unmangle.
			aCmd.writePassword(m_mangledPassword);
        }
		
        /// <summary>
        /// pop is empty, so no reply data is consumed for this command.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void pop(com.quavavio.starteam.vts.comm.Command aCmd)
        {
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
        {
            return m_route;
        }
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        private void  initFields()
		{
			m_clientID = null;
			m_userName = null;
			m_mangledPassword = null;
		}
		static CmdServerReconnect()
		{
			// The route is resolved once, when the class is first used.
			m_route = CommandRouting.getCommandRoute(12741665291069859625L);
		}
    }
}
