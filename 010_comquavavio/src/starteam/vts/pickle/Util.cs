/*
 * Stream helper: it reads a double by taking the long that Util.readLong returns and turning those
 * bits into a double with Double.longBitsToDouble.
 */
using com.ms.vjsharp.lang;
using java.io;
using java.lang;

namespace com.quavavio.starteam.vts.pickle
{
	internal partial class Util
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static double readDouble(InputStream @in)
		{
			// The bits are reinterpreted rather than converted numerically, so a value written
			// with Double.doubleToLongBits comes back exactly.
			return Double.longBitsToDouble(Util.readLong(@in));
		}

		public Util()
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
