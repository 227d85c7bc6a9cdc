using System;
using com.ms.vjsharp.cor;
using com.quavavio.util;

namespace com.quavavio.util
{
	/// <summary>
	/// A 16-byte MD5 message digest, as computed over a file, a stream or a buffer by MD5Impl, or
	/// as received from the server. A new MD5 holds sixteen zero bytes until a digest is computed
	/// or set. Two MD5s are equal when their bytes are.
	/// </summary>
	public class MD5
	{
		[JavaFlags(26)]
		private const int DIGEST_LENGTH = 16;
		private sbyte[] m_data;

		public MD5()
		{
			m_data = new sbyte[DIGEST_LENGTH];
		}

		/// <summary>
		/// Takes the given digest bytes; the array is copied.
		/// </summary>
		public MD5(sbyte[] data)
		{
			setData(data);
		}

		public MD5(MD5 other)
		{
			setData(other == null ? null : other.m_data);
		}

		/// <summary>
		/// Digests the whole file and keeps the result; returns the number of bytes read.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual int computeFileMD5(java.io.File file)
		{
			java.io.FileInputStream fis = new java.io.FileInputStream(file);
			try
			{
				return computeStreamMD5(fis);
			}
			finally
			{
				fis.close();
			}
		}

		/// <summary>
		/// Digests the stream up to its end, which is left open; returns the number of bytes read.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual int computeStreamMD5(java.io.InputStream @in)
		{
			return StreamUtils.eatStream(@in, 0, this);
		}

		public virtual void computeBufferMD5(sbyte[] data)
		{
			MD5Impl md5 = new MD5Impl();
			md5.update(data, 0, data.Length);
			m_data = md5.digest();
		}

		/// <summary>
		/// The digest bytes; the array itself, not a copy.
		/// </summary>
		public virtual sbyte[] getData()
		{
			return m_data;
		}

		/// <summary>
		/// Sets the digest bytes from a copy of data; null sets sixteen zero bytes.
		/// </summary>
		public virtual void setData(sbyte[] data)
		{
			if (data == null)
			{
				m_data = new sbyte[DIGEST_LENGTH];
			}
			else
			{
				m_data = (sbyte[]) data.Clone();
			}
		}

		public override bool Equals(object obj)
		{
			MD5 other = obj as MD5;
			if (other == null)
				return false;
			if (other.m_data.Length != m_data.Length)
				return false;
			for (int i = 0; i < m_data.Length; i++)
			{
				if (m_data[i] != other.m_data[i])
					return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			for (int i = 0; i < m_data.Length; i++)
				hash = hash * 31 + m_data[i];
			return hash;
		}

		/// <summary>
		/// The digest as lower-case hex, two digits per byte, e.g.
		/// "d41d8cd98f00b204e9800998ecf8427e".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(m_data.Length * 2);
			for (int i = 0; i < m_data.Length; i++)
				sb.Append((m_data[i] & 0xFF).ToString("x2"));
			return sb.ToString();
		}
	}
}
