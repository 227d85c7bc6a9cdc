/*
 * Defines a fixed set of encryption algorithm values, each with a numeric rank and a name;
 * maxSecurity picks the higher rank, and getDisplayName swaps in a resource string for NULL.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using java.io;
using java.lang;
using java.util;

namespace com.quavavio.starteam.vts.comm
{
	public sealed class EncryptionAlgorithm
	{
		private int m_val;
		private string m_name;

		[JavaFlags(25)]
		public static EncryptionAlgorithm NULL = new EncryptionAlgorithm(0, "NULL");

		[JavaFlags(25)]
		public static EncryptionAlgorithm RC4 = new EncryptionAlgorithm(1, "RC4");

		[JavaFlags(25)]
		public static EncryptionAlgorithm RC2_ECB = new EncryptionAlgorithm(2, "RC2 ECB");

		[JavaFlags(25)]
		public static EncryptionAlgorithm RC2_CBC = new EncryptionAlgorithm(3, "RC2 CBC");

		[JavaFlags(25)]
		public static EncryptionAlgorithm RC2_CFB = new EncryptionAlgorithm(4, "RC2 CFB");

		private EncryptionAlgorithm(int @enum, string name)
		{
			EncryptionAlgorithm encryptionAlgorithm = this;
			encryptionAlgorithm.m_val = 0;
			encryptionAlgorithm.m_name = null;
			m_val = @enum;
			m_name = name;
		}

		public static EncryptionAlgorithm maxSecurity(EncryptionAlgorithm algA, EncryptionAlgorithm algB)
		{
			// A null argument yields the other one; on equal ranks algB is returned. RC4 (1)
			// against RC2_CBC (3) gives RC2_CBC.
			if (algA == null)
			{
				return algB;
			}
			if (algB == null)
			{
				return algA;
			}
			if (algA.m_val > algB.m_val)
			{
				return algA;
			}
			return algB;
		}

		public string getName()
		{
			return m_name;
		}

		public string getDisplayName()
		{
			// Only NULL takes its display text from resources; the other values show their name.
			if (this == NULL)
			{
				return Res.getString(ResIDs.NULL_ENCRYPTIONALGORITHM);
			}
			return m_name;
		}

		public override string ToString()
		{
			return m_name;
		}
	}
}
