// Stand-in for the `vjslib` runtime's java.lang.Number: the base of the boxed number classes.
namespace java.lang
{
	public abstract class Number
	{
		public abstract int intValue();

		public abstract long longValue();

		public abstract double doubleValue();

		public virtual byte byteValue()
		{
			return unchecked((byte)intValue());
		}

		public virtual short shortValue()
		{
			return unchecked((short)intValue());
		}
	}
}
