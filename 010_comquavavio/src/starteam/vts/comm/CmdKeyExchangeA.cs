/*
 * A key-exchange request that sends a login ID, a client public key blob and an encryption
 * algorithm code, and reads back a server key blob and an integer handle. push writes the request
 * and pop reads the reply, each in a fixed order that is the wire layout. getServerPublicKey and
 * getHandle return null and 0 from initFields until pop has stored the reply. Retries are refused,
 * and every instance shares one route resolved in the static constructor.
 */
using System.ComponentModel;

namespace com.quavavio.starteam.vts.comm
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
    internal class CmdKeyExchangeA:CommandMacro
    {
		
		
		private sbyte[] m_PublicKey;
		
		private int m_LoginID;
		
		private sbyte[] m_ServerKey;
		
		private int m_Handle;
		
		private com.quavavio.starteam.vts.comm.EncryptionAlgorithm m_algid;
		
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		
        public CmdKeyExchangeA(int loginID, sbyte[] pubkey, com.quavavio.starteam.vts.comm.EncryptionAlgorithm id)
        {
            // initFields runs before the assignments, so the reply fields are known to start at
            // null and 0.
            initFields();
			m_PublicKey = pubkey;
			m_LoginID = loginID;
			m_algid = id;
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {
            // Returning false opts this command out of whatever retry handling the base class
            // offers.
            return false;
        }
		
		public virtual int getHandle()
		{
			return m_Handle;
		}
		
		public virtual sbyte[] getServerPublicKey()
		{
			return m_ServerKey;
		}
		
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void push(com.quavavio.starteam.vts.comm.Command aCmd)
        {
            // Write order is the request layout: login ID, key blob, then the algorithm converted
            // to an integer code by EncryptionLevel. Reordering these changes what the receiver
            // parses.
            aCmd.writeInt(m_LoginID);
			aCmd.writeBlob(m_PublicKey);
			aCmd.writeInt(com.quavavio.starteam.vts.pickle.EncryptionLevel.getEncryptionAlgorithmCode(m_algid));
        }
		
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void pop(com.quavavio.starteam.vts.comm.Command aCmd)
        {
            // The reply is read as blob then int. Swapping the two reads would misparse it.
            m_ServerKey = aCmd.readBlob();
			m_Handle = aCmd.readInt();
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
			m_PublicKey = null;
			m_LoginID = 0;
			m_ServerKey = null;
			m_Handle = 0;
			m_algid = null;
		}
		static CmdKeyExchangeA()
		{
			// The route is resolved once, when the class is first used, and getCommandRoute hands
			// the same object to all instances.
			m_route = CommandRouting.getCommandRoute(13017495629133977560L);
		}
    }
}
