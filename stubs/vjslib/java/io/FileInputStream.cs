// Stand-in for the `vjslib` runtime's java.io.FileInputStream, on System.IO.FileStream.
using System;
using System.IO;

namespace java.io
{
	public class FileInputStream : InputStream
	{
		private FileStream stream;

		public FileInputStream(File file)
		{
			string path = file.getPath();
			if (Directory.Exists(path))
				throw new FileNotFoundException(path + " (Is a directory)");
			try
			{
				stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			}
			catch (Exception e) when (e is global::System.IO.IOException || e is UnauthorizedAccessException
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

		public override int read()
		{
			try
			{
				return open().ReadByte();
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override int read(sbyte[] b, int off, int len)
		{
			if (b == null)
				throw new java.lang.NullPointerException();
			if (off < 0 || len < 0 || off + len > b.Length)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			try
			{
				int n = open().Read((byte[])(object)b, off, len);
				return n == 0 ? -1 : n;
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override long skip(long n)
		{
			if (n <= 0)
				return 0;
			try
			{
				FileStream s = open();
				// Stops at the end of the file, unlike Java's, which may seek past it and report
				// all n bytes as skipped.
				long left = s.Length - s.Position;
				long skipped = n < left ? n : left;
				s.Seek(skipped, SeekOrigin.Current);
				return skipped;
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override int available()
		{
			FileStream s = open();
			return (int)global::System.Math.Min(int.MaxValue, global::System.Math.Max(0, s.Length - s.Position));
		}

		public override void close()
		{
			if (stream != null)
			{
				stream.Dispose();
				stream = null;
			}
		}
	}
}
