// Stand-in for the `vjslib` runtime's java.lang.Float, on System.Single.
using System.Globalization;

namespace java.lang
{
	/// <summary>An immutable boxed float; equal when the bits are, as in Java.</summary>
	public sealed class Float : Number
	{
		public const float NaN = float.NaN;

		private readonly float value;

		public override int intValue() { return com.ms.vjsharp.util.Utilities.doubleToInt(value); }
		public override long longValue() { return com.ms.vjsharp.util.Utilities.doubleToLong(value); }
		public override double doubleValue() { return value; }

		public static int floatToIntBits(float value)
		{
			if (float.IsNaN(value))
				return 0x7fc00000;
			return global::System.BitConverter.ToInt32(global::System.BitConverter.GetBytes(value), 0);
		}

		public override bool Equals(object obj)
		{
			return obj is Float && floatToIntBits(((Float)obj).value) == floatToIntBits(value);
		}

		public override int GetHashCode()
		{
			return floatToIntBits(value);
		}

		public override string ToString()
		{
			return toString(value);
		}

		/// <summary>The shortest digits that give back the float, in Java's layout.</summary>
		public static string toString(float f)
		{
			if (float.IsNaN(f) || float.IsInfinity(f) || f == 0)
				return Double.toString(f);
			double shortest = double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			return Double.toString(shortest);
		}
	}
}
