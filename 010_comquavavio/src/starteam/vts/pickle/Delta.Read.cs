using java.io;

namespace com.quavavio.starteam.vts.pickle
{
	internal partial class Delta
	{
		/// <summary>
		/// Declares that an IOException from reading the stream may reach the caller.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private static int readInt(InputStream @in)
		{
			return Util.readInt(@in);
		}
	}
}
