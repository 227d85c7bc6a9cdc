using System;
using com.quavavio.util;
using com.quavavio.starteam;
using vjso = com.ms.vjsharp.cor;
namespace com.quavavio.starteam.vts.comm
{
	
	/// <summary> This abstract class provides a interface used for reading and writing 
	/// data associated with a given StarTeam command.  The intent is that 
	/// subclasses can maintain class-specific state information, but members
	/// of the base class are available to snapshot the current command state
	/// for reading or writing.
	/// 
	/// Because subclasses are also expected to handle stream compaction, this
	/// class includes several members which are associated with compaction, even
	/// though in general the base class does not perform compaction.
	/// 
	/// </summary>
	
	[vjso.JavaFlags(32)]
	public class CommandFile
	{
		/// <summary> Set the packet size in bytes. The size you specify is the desired packet
		/// size but may not be the actual size.  This method ensures the packet size
		/// falls between ST_PACKET_DATA_MIN_SIZE and ST_PACKET_DATA_MAX_SIZE
		/// inclusive.
		/// </summary>
		[vjso.JavaFlags(8)]
		internal static void  setPacketSize(int nSize)
		{
			// Clamps to 1024..65536 inclusive, so 500 becomes 1024 and 100000 becomes 65536. The
			// field is static, so the setting applies to every command file.
			m_nDesiredPacketSize = nSize;
			m_nDesiredPacketSize = (int) System.Math.Max(m_nDesiredPacketSize, ST_PACKET_DATA_MIN_SIZE);
			m_nDesiredPacketSize = (int) System.Math.Min(m_nDesiredPacketSize, ST_PACKET_DATA_MAX_SIZE);
		}
		/// <summary> Set the level of stream compression
		/// </summary>
		
		[vjso.JavaFlags(0)]
		internal virtual void  setCompaction(int level)
		{
			// Any nonzero level counts as compression requested; zero turns it off.
			m_compressionLevel = level;
			return ;
		}
		/// <summary> In this base class, we simply return whether the given subclass 
		/// instance is expected to perform stream compaction, handled by the 
		/// deflate and inflate methods.
		/// </summary>
		[vjso.JavaFlags(0)]
		internal virtual bool compressingData()
		{
			// Unlike isCompressionOn, this reports false once an exception has been recorded, even
			// when a level is set.
			return ((m_compressionLevel != 0) && (m_bException == false));
		}
		/// <summary> This method just tells if the stream compaction was requested.</summary>
		[vjso.JavaFlags(0)]
		internal virtual bool isCompressionOn()
		{
			return m_compressionLevel != 0;
		}
		/// <summary> Set the encryption key for this command.  This key will be
		/// used for all production of cipher text until changed.
		/// @param  aCipher The cipher instance to be used
		/// </summary>
		[vjso.JavaFlags(0)]
		internal virtual void  setCipher(Cipher aCipher)
		{
			m_aCipher = aCipher;
			// Throws on a null cipher, because the block length is read at once.
			m_nCipherBlockLen = m_aCipher.getBlockLength();
		}
		
		/// <summary> Reset to open state.  Required for FTP commands</summary>
		[vjso.JavaFlags(0)]
		internal virtual void  reset()
		{
			// Clears the exception and closed flags so the same instance can be used again.
			m_bException = false;
			m_bClosed = false;
		}
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[vjso.JavaFlags(32770)]
		private void  InitBlock()
		{
			m_aCipher = null;
			m_nCipherBlockLen = 0;
			m_bException = false;
			m_compressionLevel = 0;
			m_bClosed = false;
		}
		[vjso.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[vjso.JavaFlags(32772)]
		protected internal virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[vjso.JavaFlags(32769)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		[vjso.JavaFlags(24)]
		internal const int ST_PACKET_DATA_MIN_SIZE = 1024;
		[vjso.JavaFlags(24)]
		internal const int ST_PACKET_DATA_DEFAULT_SIZE = 65536;
		/// <summary>
		/// Default and maximum are equal, so an unset desired size and the largest allowed size
		/// match.
		/// </summary>
		[vjso.JavaFlags(24)]
		internal const int ST_PACKET_DATA_MAX_SIZE = 65536;
		
		/// <summary> The cipher used to encrypt the data.  Note that if no encryption is being
		/// performed m_aCipher will be null.
		/// </summary>
		[vjso.JavaFlags(4)]
		protected internal Cipher m_aCipher;
		
		/// <summary> The cypher block length, which indicates the granularity of encryption
		/// that the server provided on login
		/// </summary>
		[vjso.JavaFlags(4)]
		protected internal int m_nCipherBlockLen;
		
		/// <summary> A flag that identifies whether an exception was recorded during processing
		/// 
		/// </summary>
		[vjso.JavaFlags(4)]
		protected internal bool m_bException;
		
		
		/// <summary> The desired size, in bytes, of the packet in which stream data will be
		/// written to the server
		/// </summary>
		[vjso.JavaFlags(12)]
		protected internal static int m_nDesiredPacketSize;
		
		/// <summary> The requested level of stream compression
		/// </summary>
		[vjso.JavaFlags(4)]
		protected internal int m_compressionLevel;
		
		/// <summary>
		/// Set when the command file has been closed; reset clears it.
		/// </summary>
		[vjso.JavaFlags(4)]
		protected internal bool m_bClosed;
		[vjso.JavaFlags(4)]
		protected internal CommandFile()
		{
			InitBlock();
			m_aCipher = null;
			m_nCipherBlockLen = 0;
		}
	}
}
