// Members of the partial class in ServerInfo.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class ServerInfo
	{
		// An int of a server list entry takes four bytes, in the wire byte order (ByteOrder).

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		internal static int readInt(java.io.InputStream input)
		{
			sbyte[] buf = new sbyte[4];
			readBytes(input, buf);
			return com.quavavio.util.ByteOrder.readInt(buf);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		internal static void writeInt(int v, java.io.OutputStream @out)
		{
			sbyte[] buf = new sbyte[4];
			com.quavavio.util.ByteOrder.writeInt(buf, v);
			@out.write(buf);
		}
	}
}
