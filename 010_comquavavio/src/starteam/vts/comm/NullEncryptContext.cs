using com.ms.vjsharp.cor;

namespace com.quavavio.starteam.vts.comm
{
	/// <summary>
	/// The encryption context used where the native crypto library is absent: the key exchange
	/// hands over empty keys and hashes, and the cipher leaves the data as it is (block length 0).
	/// </summary>
	[JavaFlags(32)]
	internal sealed class NullEncryptContext : EncryptContext
	{
		private static readonly sbyte[] EMPTY = new sbyte[0];

		public void beginKeyExchange(EncryptionAlgorithm id, int keyBitCount)
		{
		}

		public sbyte[] exportPublicKeyToCAPI()
		{
			return EMPTY;
		}

		public void generateSessionKey()
		{
		}

		public void importCAPIPublicKey(sbyte[] key)
		{
		}

		public sbyte[] exportSessionKeyToCAPI()
		{
			return EMPTY;
		}

		public void importCAPISessionKey(sbyte[] data)
		{
		}

		public bool validServerHash(sbyte[] hash)
		{
			return true;
		}

		public sbyte[] getClientHash()
		{
			return EMPTY;
		}

		public void endKeyExchange()
		{
		}

		public void dispose()
		{
		}

		public int getBlockLength()
		{
			return 0;
		}

		public int decrypt(sbyte[] sBuf, int nLen)
		{
			return nLen;
		}

		public int encrypt(sbyte[] aData, int nDataSize, int nMaxSize)
		{
			return nDataSize;
		}
	}
}
