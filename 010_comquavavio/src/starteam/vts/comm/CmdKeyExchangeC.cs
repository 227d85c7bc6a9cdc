/*
 * A key-exchange request that sends a login ID, a handle and a client hash blob, and reads back
 * one integer that it keeps as the server cipher ID. getServerCipherID returns 0 from initFields
 * until pop has run, so a 0 read too early cannot be told apart from a real 0 reply. Retries are
 * refused and the route is resolved once per class.
 */
using System.ComponentModel;

namespace com.quavavio.starteam.vts.comm
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
    internal class CmdKeyExchangeC:CommandMacro
    {
		
		
		private int m_LoginID;
		
		private sbyte[] m_hash;
		
		private int m_Handle;
		
		private int m_serverCipherID;
		
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		
        public CmdKeyExchangeC(int loginID, int handle, sbyte[] clienthash)
        {
            initFields();
			m_hash = clienthash;
			m_LoginID = loginID;
			m_Handle = handle;
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {
            return false;
        }
		
		public virtual int getServerCipherID()
		{
			return m_serverCipherID;
		}
		
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void push(com.quavavio.starteam.vts.comm.Command aCmd)
        {
            // The request layout is login ID, handle, then hash blob. It has the same leading pair
            // as CmdKeyExchangeB's request but ends in a different blob.
            aCmd.writeInt(m_LoginID);
			aCmd.writeInt(m_Handle);
			aCmd.writeBlob(m_hash);
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(com.quavavio.starteam.vts.comm.Command aCmd)
        {
            // The whole reply is this single integer. Nothing after it is read.
            m_serverCipherID = aCmd.readInt();
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
        {
            return m_route;
        }
		
		[com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private void initFields()
		{
			m_LoginID = 0;
			m_hash = null;
			m_Handle = 0;
			m_serverCipherID = 0;
		}
		static CmdKeyExchangeC()
		{
			// The route is resolved once, when the class is first used, and returned unchanged by
			// getCommandRoute.
			m_route = CommandRouting.getCommandRoute(13078236153511651481L);
		}
    }
}
