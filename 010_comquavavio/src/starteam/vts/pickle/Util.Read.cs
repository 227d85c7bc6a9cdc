using java.io;

namespace com.quavavio.starteam.vts.pickle
{
	/// <summary>
	/// Little-endian readers of the archive (vault) records, the byte order the rest of the
	/// protocol uses (com.quavavio.util.ByteOrder). The end of the stream is an EOFException.
	/// </summary>
	internal partial class Util
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private static int readByte(InputStream @in)
		{
			int b = @in.read();
			if (b < 0)
			{
				throw new EOFException();
			}
			return b & 0xff;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public static short readShort(InputStream @in)
		{
			int b0 = readByte(@in);
			int b1 = readByte(@in);
			return (short) (b0 | (b1 << 8));
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public static int readInt(InputStream @in)
		{
			int v = 0;
			for (int i = 0; i < 4; i++)
			{
				v |= readByte(@in) << (8 * i);
			}
			return v;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public static long readLong(InputStream @in)
		{
			long v = 0L;
			for (int i = 0; i < 8; i++)
			{
				v |= ((long) readByte(@in)) << (8 * i);
			}
			return v;
		}
	}
}
