// Stand-in for the `vjslib` runtime's java.text.CollationKey: the sort key of a string under a Collator.
namespace java.text
{
	public sealed class CollationKey
	{
		private readonly byte[] key;

		internal CollationKey(byte[] key)
		{
			this.key = key;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			foreach (byte b in key)
				hash = hash * 31 + b;
			return hash;
		}
	}
}
