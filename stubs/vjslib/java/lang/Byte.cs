// Stand-in for the `vjslib` runtime's java.lang.Byte: Java's signed byte, on System.SByte.
namespace java.lang
{
	/// <summary>An immutable boxed (signed) byte; equal and hashed by value.</summary>
	public sealed class Byte : Number
	{
		private readonly sbyte value;

		public Byte(sbyte value)
		{
			this.value = value;
		}

		public override int intValue() { return value; }
		public override long longValue() { return value; }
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
	}
}
