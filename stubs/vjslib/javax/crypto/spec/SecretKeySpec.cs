// Stand-in for the `vjslib` runtime's javax.crypto.spec.SecretKeySpec: the namespace javax.crypto.spec, which the code imports; raw key bytes.
namespace javax.crypto.spec
{
	public class SecretKeySpec : SecretKey
	{
		private readonly sbyte[] key;
		private readonly string algorithm;

		/// <summary>Keeps a copy of the key bytes and the algorithm name.</summary>
		public SecretKeySpec(sbyte[] key, string algorithm)
		{
			if (key == null || algorithm == null)
				throw new java.lang.IllegalArgumentException("Missing argument");
			if (key.Length == 0)
				throw new java.lang.IllegalArgumentException("Empty key");
			this.key = (sbyte[])key.Clone();
			this.algorithm = algorithm;
		}

		public virtual string getAlgorithm()
		{
			return algorithm;
		}

		public virtual string getFormat()
		{
			return "RAW";
		}

		public virtual sbyte[] getEncoded()
		{
			return (sbyte[])key.Clone();
		}
	}
}
