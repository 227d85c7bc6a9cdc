/*
 * Reads at most contentLength bytes from an underlying stream and decrypts them in place with RC4
 * under the given key. m_contentLength counts the bytes still allowed; reads return -1 once it
 * reaches zero or the underlying stream ends, and close only zeroes the count without closing the
 * wrapped stream. The single-byte and whole-array reads both go through the ranged read, so every
 * byte is decrypted by the same path.
 */
#pragma warning disable 108
using java.lang;
using java.io;
using com.quavavio.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
namespace com.elrevia.starteam.cacheagent
{

	[JavaFlags(32)]
	public class EncryptedChunkStream : java.io.InputStream
	{
		[JavaFlags(0)]
		public java.io.InputStream m_inStream;
		[JavaFlags(0)]
		public long m_contentLength;
		[JavaFlags(0)]
		public RC4.Key m_rc4Key;
		[JavaFlags(0)]
		public System.SByte[] singleByte;
		[JavaFlags(0)]
		public EncryptedChunkStream(java.io.InputStream inStream, System.SByte[] encKey, long contentLength)
		{
			EncryptedChunkStream enclosingInstance = this;
			int size = 1;
			if (size >= 0)
			{
			}
			else
				throw new java.lang.NegativeArraySizeException();
			enclosingInstance.singleByte = new System.SByte[size];
			m_inStream = inStream;
			m_contentLength = contentLength;
			m_rc4Key = new RC4.Key(encKey);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override int available()
		{
			// Reports the remaining allowed bytes cast to int, not what the underlying stream has
			// buffered.
			return (int) m_contentLength;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  close()
		{
			m_contentLength = (long) (0L);
		}
		
		public override bool markSupported()
		{
			return false;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override int read()
		{
			if (m_contentLength <= 0)
				return - 1;
			if (this.read(singleByte, 0, 1) == - 1)
				return - 1;
			// Masking turns the signed byte into 0..255 so that byte -1 is not confused with end
			// of stream.
			return singleByte[0] & 0xFF;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(System.SByte[] b)
		{
			return this.read(b, 0, b.Length);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(System.SByte[] b, int off, int len)
		{
			if (m_contentLength <= 0)
				return - 1;
			// Example: with 100 bytes left and len 4096, only 100 are requested, so the stream
			// never reads past its chunk.
			if (len > m_contentLength)
				len = (int) m_contentLength;
			int count = m_inStream.read(b, off, len);
			// The end of the underlying stream also ends this one, even if bytes were still
			// expected.
			if (count == -1)
			{
				m_contentLength = (long) (0L);
				return - 1;
			}
			// Only the count bytes actually read are decrypted, starting at off, and only those
			// are subtracted from the remaining length.
			RC4.rc4(b, off, count, m_rc4Key);
			m_contentLength -= (long) count;
			return count;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public new System.Object MemberwiseClone()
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
