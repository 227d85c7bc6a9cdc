/*
 * Retrieves license usage as two raw byte blobs. pop reads the formatted blob and then the
 * encrypted one, in that order, and each getter returns its blob unchanged. No request arguments
 * are sent, and both arrays stay null until a reply is read.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;


namespace com.quavavio.starteam
{
	internal class CmdGetLicenseUsage : CommandMacro
	{
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private sbyte[] m_formatted;
		private sbyte[] m_encrypted;

		public CmdGetLicenseUsage()
		{
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		public virtual sbyte[] getFormattedInfo()
		{
			return m_formatted;
		}

		public virtual sbyte[] getEncrytpedInfo()
		{
			return m_encrypted;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command aCmd)
		{
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command aCmd)
		{
			m_formatted = aCmd.readBlob();
			m_encrypted = aCmd.readBlob();
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
