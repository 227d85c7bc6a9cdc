// Stand-in for the `vjslib` runtime's java.io.FileOutputStream, on System.IO.FileStream.
using System;
using System.IO;

namespace java.io
{
	/// <summary>Creates or truncates the file. Like Java's, each write goes to the file at once.</summary>
	public class FileOutputStream : OutputStream
	{
		private FileStream stream;

		public FileOutputStream(string name) : this(new File(name), false)
		{
		}

		/// <summary>With append, writes go to the end of an existing file.</summary>
		public FileOutputStream(string name, bool append) : this(new File(name), append)
		{
		}

		public FileOutputStream(File file) : this(file, false)
		{
		}

		public FileOutputStream(File file, bool append)
		{
			string path = file.getPath();
			if (Directory.Exists(path))
				throw new FileNotFoundException(path + " (Is a directory)");
			try
			{
				stream = new FileStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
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

		public override void write(int b)
		{
			try
			{
				open().WriteByte((byte)b);
				stream.Flush();
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override void write(sbyte[] b, int off, int len)
		{
			if (b == null)
				throw new java.lang.NullPointerException();
			if (off < 0 || len < 0 || off + len > b.Length)
				throw new java.lang.IndexOutOfBoundsException();
			try
			{
				open().Write((byte[])(object)b, off, len);
				stream.Flush();
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override void close()
		{
			if (stream != null)
			{
				try
				{
					stream.Dispose();
				}
				catch (global::System.IO.IOException e)
				{
					throw new IOException(e.Message);
				}
				finally
				{
					stream = null;
				}
			}
		}
	}
}
