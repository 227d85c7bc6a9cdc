// Stand-in for the `vjslib` runtime's java.lang.Short, on System.Int16.
namespace java.lang
{
	/// <summary>An immutable boxed short; equal and hashed by value.</summary>
	public sealed class Short : Number
	{
		private readonly short value;

		public Short(short value)
		{
			this.value = value;
		}

		public override int intValue() { return value; }
		public override long longValue() { return value; }
		public override double doubleValue() { return value; }
		public override short shortValue() { return value; }

		public override bool Equals(object obj)
		{
			return obj is Short && ((Short)obj).value == value;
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
	}
}
