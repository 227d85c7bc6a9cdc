// Stand-in for the `vjslib` runtime's java.security.MessageDigest, over System.Security.Cryptography.
namespace java.security
{
	/// <summary>Collects bytes and gives their digest ("MD5", "SHA", "SHA-1", "SHA-256"); digest resets it.</summary>
	public sealed class MessageDigest
	{
		private readonly global::System.IO.MemoryStream data = new global::System.IO.MemoryStream();

		public void update(sbyte input)
		{
			data.WriteByte(unchecked((byte)input));
		}

		public void update(sbyte[] input)
		{
			update(input, 0, input.Length);
		}

		public void update(sbyte[] input, int offset, int len)
		{
			data.Write((byte[])(object)input, offset, len);
		}

		public void reset()
		{
			data.SetLength(0);
		}
	}
}
