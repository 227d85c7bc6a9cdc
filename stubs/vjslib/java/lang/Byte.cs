// Stand-in for the `vjslib` runtime's java.lang.Byte: Java's signed byte, on System.SByte.
namespace java.lang
{
	/// <summary>An immutable boxed (signed) byte; equal and hashed by value.</summary>
	public sealed class Byte : Number
	{
		public const sbyte MIN_VALUE = sbyte.MinValue;
		public const sbyte MAX_VALUE = sbyte.MaxValue;

		private readonly sbyte value;

		public Byte(sbyte value)
		{
			this.value = value;
		}

		public Byte(string s) : this(parseByte(s))
		{
		}

		public override int intValue() { return value; }
		public override long longValue() { return value; }
		public override float floatValue() { return value; }
		public override double doubleValue() { return value; }

		public override bool Equals(object obj)
		{
			return obj is Byte && ((Byte)obj).value == value;
		}

		public override int GetHashCode()
		{
			return value;
		}

		public override string ToString()
		{
			return toString(value);
		}

		public static string toString(sbyte b)
		{
			return Integer.toString(b);
		}

		public static sbyte parseByte(string s)
		{
			return parseByte(s, 10);
		}

		public static sbyte parseByte(string s, int radix)
		{
			return (sbyte)Long.parse(s, radix, sbyte.MinValue, sbyte.MaxValue);
		}

		public static Byte valueOf(string s)
		{
			return new Byte(parseByte(s));
		}
	}
}
