// Stand-in for the `vjslib` runtime's java.lang.Math, on System.Math.
namespace java.lang
{
	public sealed class Math
	{
		private Math() { }

		public const double E = global::System.Math.E;

		public static int abs(int a) { return a < 0 ? unchecked(-a) : a; }
		public static long abs(long a) { return a < 0 ? unchecked(-a) : a; }
		public static float abs(float a) { return global::System.Math.Abs(a); }
		public static double abs(double a) { return global::System.Math.Abs(a); }

		public static int max(int a, int b) { return a >= b ? a : b; }
		public static long max(long a, long b) { return a >= b ? a : b; }
		public static double max(double a, double b) { return double.IsNaN(a) || double.IsNaN(b) ? double.NaN : global::System.Math.Max(a, b); }
		public static int min(int a, int b) { return a <= b ? a : b; }
		public static long min(long a, long b) { return a <= b ? a : b; }
		public static double min(double a, double b) { return double.IsNaN(a) || double.IsNaN(b) ? double.NaN : global::System.Math.Min(a, b); }

		public static double floor(double a) { return global::System.Math.Floor(a); }

		/// <summary>Java rounds half up: floor(a + 0.5).</summary>
		public static long round(double a)
		{
			return com.ms.vjsharp.util.Utilities.doubleToLong(global::System.Math.Floor(a + 0.5));
		}

		public static int round(float a)
		{
			return com.ms.vjsharp.util.Utilities.doubleToInt(global::System.Math.Floor(a + 0.5f));
		}
	}
}
