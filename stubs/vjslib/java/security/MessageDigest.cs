// Stand-in for the `vjslib` runtime's java.security.MessageDigest, over System.Security.Cryptography.
namespace java.security
{
	/// <summary>Collects bytes and gives their digest ("MD5", "SHA", "SHA-1", "SHA-256"); digest resets it.</summary>
	public sealed class MessageDigest
	{
		private readonly string algorithm;
		private readonly global::System.IO.MemoryStream data = new global::System.IO.MemoryStream();

		private MessageDigest(string algorithm)
		{
			this.algorithm = algorithm;
		}

		private static global::System.Security.Cryptography.HashAlgorithm create(string algorithm)
		{
			switch (algorithm.ToUpperInvariant())
			{
				case "MD5": return global::System.Security.Cryptography.MD5.Create();
				case "SHA": case "SHA1": case "SHA-1": return global::System.Security.Cryptography.SHA1.Create();
				case "SHA-256": return global::System.Security.Cryptography.SHA256.Create();
				default: return null;
			}
		}

		public static MessageDigest getInstance(string algorithm)
		{
			using (global::System.Security.Cryptography.HashAlgorithm h = create(algorithm))
			{
				if (h == null)
					throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
			}
			return new MessageDigest(algorithm);
		}

		public string getAlgorithm()
		{
			return algorithm;
		}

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

		public sbyte[] digest()
		{
			using (global::System.Security.Cryptography.HashAlgorithm h = create(algorithm))
			{
				byte[] result = h.ComputeHash(data.GetBuffer(), 0, (int)data.Length);
				reset();
				return java.io.Charsets.signed(result);
			}
		}

		public sbyte[] digest(sbyte[] input)
		{
			update(input);
			return digest();
		}

		public void reset()
		{
			data.SetLength(0);
		}
	}

	public class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException() { }
		public GeneralSecurityException(string message) : base(message) { }
	}

	public class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException() { }
		public NoSuchAlgorithmException(string message) : base(message) { }
	}
}
