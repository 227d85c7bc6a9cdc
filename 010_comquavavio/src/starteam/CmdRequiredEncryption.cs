/*
 * Asks the server which encryption it requires; the request is empty. The reply is a single int,
 * which EncryptionLevel maps to an EncryptionAlgorithm. getEncryptionAlgorithm returns null until
 * pop has run.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class CmdRequiredEncryption : com.quavavio.starteam.vts.comm.CommandMacro
	{
		private com.quavavio.starteam.vts.comm.EncryptionAlgorithm m_algid;

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		public CmdRequiredEncryption() 
		{
			initFields();
		}

		public virtual com.quavavio.starteam.vts.comm.EncryptionAlgorithm getEncryptionAlgorithm()
		{
			return m_algid;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			// Retry is always allowed for this query.
			return true;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command aCmd)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command aCmd)
		{
			// The algorithm arrives as an int and is kept only in its mapped form.
			var algid = aCmd.readInt();
			m_algid = com.quavavio.starteam.vts.pickle.EncryptionLevel.getEncryptionAlgorithm(algid);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void  initFields()
		{
			m_algid = null;
		}
	}
}
