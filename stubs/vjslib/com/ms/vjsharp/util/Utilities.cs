// Stand-in for the `vjslib` runtime's com.ms.vjsharp.util.Utilities: Java's narrowing conversions of double.
namespace com.ms.vjsharp.util
{
	public sealed class Utilities
	{
		private Utilities() { }

		/// <summary>(long)d as Java does it: NaN is 0, values out of range clamp to Long.MIN_VALUE / MAX_VALUE.</summary>
		public static long doubleToLong(double d)
		{
			if (double.IsNaN(d))
				return 0L;
			if (d >= 9.2233720368547758E18)
				return long.MaxValue;
			if (d <= -9.2233720368547758E18)
				return long.MinValue;
			return (long)d;
		}

		/// <summary>(int)d as Java does it: NaN is 0, values out of range clamp to Integer.MIN_VALUE / MAX_VALUE.</summary>
		public static int doubleToInt(double d)
		{
			if (double.IsNaN(d))
				return 0;
			if (d >= int.MaxValue)
				return int.MaxValue;
			if (d <= int.MinValue)
				return int.MinValue;
			return (int)d;
		}

		public static int floatToInt(float f)
		{
			return doubleToInt(f);
		}
	}
}
