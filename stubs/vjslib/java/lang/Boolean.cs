// Stand-in for the `vjslib` runtime's java.lang.Boolean, on System.Boolean.
namespace java.lang
{
	/// <summary>An immutable boxed boolean; equal and hashed by value (1231 / 1237, as in Java).</summary>
	public sealed class Boolean
	{
		public static readonly Boolean TRUE = new Boolean(true);
		public static readonly Boolean FALSE = new Boolean(false);

		private readonly bool value;

		public Boolean(bool value)
		{
			this.value = value;
		}

		public bool booleanValue()
		{
			return value;
		}

		public override bool Equals(object obj)
		{
			return obj is Boolean && ((Boolean)obj).value == value;
		}

		public int hashCode()
		{
			return value ? 1231 : 1237;
		}

		public override int GetHashCode()
		{
			return hashCode();
		}

		public override string ToString()
		{
			return toString(value);
		}

		public static string toString(bool b)
		{
			return b ? "true" : "false";
		}
	}
}
