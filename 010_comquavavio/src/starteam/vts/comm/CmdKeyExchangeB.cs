/*
 * A key-exchange request that sends a login ID, a caller-supplied handle and a client session
 * blob, then reads a server session blob followed by a hash blob. push and pop fix the order of
 * those values on the wire. getServerSessionKey and getHash return null until pop has stored the
 * reply. The command refuses retries and uses one route per class, resolved in the static
 * constructor.
 */
using System.ComponentModel;

namespace com.quavavio.starteam.vts.comm
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
    internal class CmdKeyExchangeB:CommandMacro
    {
		
		
		private sbyte[] m_clientSessionBlob;
		
		private int m_LoginID;
		
		private sbyte[] m_serverSessionBlob;
		
		private sbyte[] m_hash;
		
		private int m_Handle;
		
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {
            // A retry is refused here, as for the other key-exchange commands.
            return false;
        }
		
        public CmdKeyExchangeB(int loginID, int handle, sbyte[] clientsessionblob)
        {
            initFields();
			m_clientSessionBlob = clientsessionblob;
			m_LoginID = loginID;
			m_Handle = handle;
        }
		
		public virtual sbyte[] getHash()
		{
			return m_hash;
		}
		
		public virtual sbyte[] getServerSessionKey()
		{
			return m_serverSessionBlob;
		}
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(com.quavavio.starteam.vts.comm.Command aCmd)
        {
            // Request layout: login ID, handle, then the session blob. The order must match what
            // the receiver reads.
            aCmd.writeInt(m_LoginID);
			aCmd.writeInt(m_Handle);
			aCmd.writeBlob(m_clientSessionBlob);
        }
		
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void pop(com.quavavio.starteam.vts.comm.Command aCmd)
        {
            // Two blobs are read in sequence, server session blob first and hash second. Swapping
            // them would swap what the two getters return.
            m_serverSessionBlob = aCmd.readBlob();
			m_hash = aCmd.readBlob();
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
        {
            return m_route;
        }
		
		[com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private void  initFields()
		{
			m_clientSessionBlob = null;
			m_LoginID = 0;
			m_serverSessionBlob = null;
			m_hash = null;
			m_Handle = 0;
		}
		static CmdKeyExchangeB()
		{
			// The route is looked up once, when the class is first used, and shared by every
			// instance.
			m_route = CommandRouting.getCommandRoute(13043134400230135033L);
		}
    }
}
