// Stand-in for the `vjslib` runtime's java.io.RandomAccessFile, on System.IO.FileStream; numbers are big-endian as in Java.
using System;
using System.IO;

namespace java.io
{
	public class RandomAccessFile
	{
		private FileStream stream;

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

		public virtual void close()
		{
			if (stream != null)
			{
				stream.Dispose();
				stream = null;
			}
		}
	}
}
