// Stand-in for the `vjslib` runtime's java.io.RandomAccessFile, on System.IO.FileStream; numbers are big-endian as in Java.
using System;
using System.IO;

namespace java.io
{
	public class RandomAccessFile
	{
		private FileStream stream;

		public RandomAccessFile(string name, string mode) : this(new File(name), mode)
		{
		}

		/// <summary>Mode "r" reads an existing file; "rw" (also "rws", "rwd") creates it if need be.</summary>
		public RandomAccessFile(File file, string mode)
		{
			bool write;
			if (mode == "r")
				write = false;
			else if (mode == "rw" || mode == "rws" || mode == "rwd")
				write = true;
			else
				throw new java.lang.IllegalArgumentException("Illegal mode \"" + mode + "\" must be one of \"r\", \"rw\", \"rws\", or \"rwd\"");
			string path = file.getPath();
			if (Directory.Exists(path))
				throw new FileNotFoundException(path + " (Is a directory)");
			try
			{
				stream = write
					? new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite)
					: new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			}
			catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException
				|| e is ArgumentException || e is NotSupportedException)
			{
				throw new FileNotFoundException(path + " (" + e.Message + ")");
			}
		}

		private FileStream open()
		{
			if (stream == null)
				throw new IOException("Stream Closed");
			return stream;
		}

		public virtual int read()
		{
			try
			{
				return open().ReadByte();
			}
			catch (System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public virtual int read(sbyte[] b)
		{
			return read(b, 0, b.Length);
		}

		public virtual int read(sbyte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || off + len > b.Length)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			try
			{
				int n = open().Read((byte[])(object)b, off, len);
				return n == 0 ? -1 : n;
			}
			catch (System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public void readFully(sbyte[] b)
		{
			readFully(b, 0, b.Length);
		}

		/// <summary>Reads exactly len bytes, or throws EOFException.</summary>
		public void readFully(sbyte[] b, int off, int len)
		{
			int n = 0;
			while (n < len)
			{
				int count = read(b, off + n, len - n);
				if (count < 0)
					throw new EOFException();
				n += count;
			}
		}

		public virtual int skipBytes(int n)
		{
			if (n <= 0)
				return 0;
			long pos = getFilePointer(), len = length();
			long newpos = Math.Min(pos + n, len);
			seek(newpos);
			return (int)(newpos - pos);
		}

		public virtual void write(int b)
		{
			try
			{
				open().WriteByte((byte)b);
			}
			catch (System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public virtual void write(sbyte[] b)
		{
			write(b, 0, b.Length);
		}

		public virtual void write(sbyte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || off + len > b.Length)
				throw new java.lang.IndexOutOfBoundsException();
			try
			{
				open().Write((byte[])(object)b, off, len);
			}
			catch (System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public virtual long getFilePointer()
		{
			return open().Position;
		}

		public virtual void seek(long pos)
		{
			if (pos < 0)
				throw new IOException("Negative seek offset");
			try
			{
				open().Seek(pos, SeekOrigin.Begin);
			}
			catch (System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public virtual long length()
		{
			return open().Length;
		}

		public virtual void setLength(long newLength)
		{
			try
			{
				FileStream s = open();
				long pos = s.Position;
				s.SetLength(newLength);
				if (pos > newLength)
					s.Seek(newLength, SeekOrigin.Begin);
			}
			catch (System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public virtual void close()
		{
			if (stream != null)
			{
				stream.Dispose();
				stream = null;
			}
		}

		private int readByteOrEOF()
		{
			int b = read();
			if (b < 0)
				throw new EOFException();
			return b;
		}

		public bool readBoolean() { return readByteOrEOF() != 0; }
		public sbyte readByte() { return (sbyte)readByteOrEOF(); }
		public int readUnsignedByte() { return readByteOrEOF(); }
		public short readShort() { return (short)((readByteOrEOF() << 8) | readByteOrEOF()); }
		public int readUnsignedShort() { return (readByteOrEOF() << 8) | readByteOrEOF(); }
		public char readChar() { return (char)readUnsignedShort(); }
		public int readInt() { return (readByteOrEOF() << 24) | (readByteOrEOF() << 16) | (readByteOrEOF() << 8) | readByteOrEOF(); }
		public long readLong() { return ((long)readInt() << 32) | (readInt() & 0xFFFFFFFFL); }
		public double readDouble() { return BitConverter.Int64BitsToDouble(readLong()); }

		public void writeBoolean(bool v) { write(v ? 1 : 0); }
		public void writeByte(int v) { write(v); }
		public void writeShort(int v) { write(new sbyte[] { unchecked((sbyte)(v >> 8)), unchecked((sbyte)v) }, 0, 2); }
		public void writeChar(int v) { writeShort(v); }
		public void writeInt(int v) { write(new sbyte[] { unchecked((sbyte)(v >> 24)), unchecked((sbyte)(v >> 16)), unchecked((sbyte)(v >> 8)), unchecked((sbyte)v) }, 0, 4); }
		public void writeLong(long v) { writeInt((int)(v >> 32)); writeInt((int)v); }
		public void writeDouble(double v) { writeLong(BitConverter.DoubleToInt64Bits(v)); }

		/// <summary>Each character as one byte (the low eight bits).</summary>
		public void writeBytes(string s)
		{
			sbyte[] b = new sbyte[s.Length];
			for (int i = 0; i < s.Length; i++)
				b[i] = unchecked((sbyte)s[i]);
			write(b, 0, b.Length);
		}
	}
}
