/*
 * One request for a file identified by a raw MD5, carrying a caller argument, a status and a
 * failure reason. The constructor derives a public MD5 by hashing the raw digest's bytes and
 * stores it as a 32-character lowercase hex string, which CacheClient sends to the cache agent in
 * place of the raw MD5.
 */
#pragma warning disable 108
using java.lang;
using com.quavavio.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.elrevia.starteam.cacheagent
{

	public class CacheRequest : System.Object
	{
		private System.Object m_reqArg;
		private int m_status;
		private MD5 m_rawMD5;
		private System.String m_publicMD5;
		private int m_failReason;
		/// <summary>
		/// Status values kept in m_status; the Fail constants below are reasons kept separately in
		/// m_failReason.
		/// </summary>
		public const int NewRequest = (int) (0);
		public const int RequestComplete = (int) (1);
		public const int RequestFailed = (int) (2);
		public const int NoFailure = (int) (0);
		public const int FailNoSuchMD5 = (int) (1);
		public const int FailIOError = (int) (2);
		public const int FailOther = (int) (3);

		[JavaFlags(0)]
		public CacheRequest(com.quavavio.util.MD5 rawMD5, System.Object reqArg)
		{
			CacheRequest enclosingInstance = this;
			m_reqArg = reqArg;
			m_rawMD5 = rawMD5;
			m_status = NewRequest;
			m_failReason = NoFailure;
			// The public MD5 is the MD5 of the raw digest's data, so equal raw MD5s always yield
			// equal public strings.
			MD5 publicMD5 = new MD5();
			publicMD5.computeBufferMD5(m_rawMD5.getData());
			m_publicMD5 = enclosingInstance.getMD5HexString(publicMD5);
		}
		
		private System.String getMD5HexString(MD5 md5)
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer(32);
			System.SByte[] buffer = md5.getData();
			// Each of the 16 bytes is masked to 0..255 and zero-padded to two digits: byte 0x0A
			// becomes "0a" and byte -1 becomes "ff".
			for (int i = 0; i < 16; i++)
			{
				if ((buffer[i] & 0xFF) < 16)
					sb.append("0");
				sb.append(java.lang.Integer.toHexString(buffer[i] & 0xFF));
			}
			return sb.ToString();
		}
		
		public virtual System.Object getReqArg()
		{
			return m_reqArg;
		}
		
		public virtual System.String getPublicMD5()
		{
			return m_publicMD5;
		}
		
		public virtual MD5 getRawMD5()
		{
			return m_rawMD5;
		}
		
		public virtual int getStatus()
		{
			return m_status;
		}
		
		public virtual int getFailReason()
		{
			return m_failReason;
		}
		
		[JavaFlags(0)]
		public virtual void  setStatus(int status, int failReason)
		{
			m_status = status;
			m_failReason = failReason;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
