// Stand-in for the `vjslib` runtime's java.lang.Short, on System.Int16.
namespace java.lang
{
	/// <summary>An immutable boxed short; equal and hashed by value.</summary>
	public sealed class Short : Number
	{
		public const short MIN_VALUE = short.MinValue;
		public const short MAX_VALUE = short.MaxValue;

		private readonly short value;

		public Short(short value)
		{
			this.value = value;
		}

		public Short(string s) : this(parseShort(s))
		{
		}

		public override int intValue() { return value; }
		public override long longValue() { return value; }
		public override float floatValue() { return value; }
		public override double doubleValue() { return value; }
		public override short shortValue() { return value; }

		public bool equals(object obj)
		{
			return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			return obj is Short && ((Short)obj).value == value;
		}

		public int hashCode()
		{
			return value;
		}

		public override int GetHashCode()
		{
			return value;
		}

		public override string ToString()
		{
			return toString(value);
		}

		public static string toString(short s)
		{
			return Integer.toString(s);
		}

		public static short parseShort(string s)
		{
			return parseShort(s, 10);
		}

		public static short parseShort(string s, int radix)
		{
			return (short)Long.parse(s, radix, short.MinValue, short.MaxValue);
		}

		public static Short valueOf(string s)
		{
			return new Short(parseShort(s));
		}
	}
}
