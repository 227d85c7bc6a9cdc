/*
 * Maps EncryptionAlgorithm values to the integer codes 0 to 4 and back: NULL is 0, RC4 is 1,
 * RC2_ECB is 2, RC2_CBC is 3 and RC2_CFB is 4. When no mapping exists, both directions throw
 * IllegalArgumentException with a message formatted from ResIDs.ALG_NOT_SUPPORTED_FMT. The two
 * methods must be kept in step so that every code round-trips.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam.vts.pickle
{
	
	internal class EncryptionLevel
	{
		public EncryptionLevel()
		{
		}

		//
		//	Public methods
		//
		public static int getEncryptionAlgorithmCode(EncryptionAlgorithm algid)
		{
			// Comparison is by reference, so only the shared static instances match. A distinct
			// instance falls through to the exception.
			if ((object)algid == (object)EncryptionAlgorithm.NULL)
			{
				return 0;
			}
			else if ((object)algid == (object)EncryptionAlgorithm.RC4)
			{
				return 1;
			}
			else if ((object)algid == (object)EncryptionAlgorithm.RC2_ECB)
			{
				return 2;
			}
			else if ((object)algid == (object)EncryptionAlgorithm.RC2_CBC)
			{
				return 3;
			}
			else if ((object)algid == (object)EncryptionAlgorithm.RC2_CFB)
			{
				return 4;
			}
			String algidStr = algid.ToString();
			String error = ResIDs.ALG_NOT_SUPPORTED_FMT;
			String[] validArgs = new String[] { algidStr };
			String errorStr = Res.formatKey(error, (Object[]) validArgs);
			throw new java.lang.IllegalArgumentException(errorStr);
		}

		public static EncryptionAlgorithm getEncryptionAlgorithm(int code)
		{
			switch (code)
			{
				case 0:
				{
					return EncryptionAlgorithm.NULL;
				}

				case 1:
				{
					return EncryptionAlgorithm.RC4;
				}

				case 2:
				{
					return EncryptionAlgorithm.RC2_ECB;
				}

				case 3:
				{
					return (EncryptionAlgorithm.RC2_CBC);
				}

				case 4:
				{
					return (EncryptionAlgorithm.RC2_CFB);
				}

				default:
				{
					// The message argument carries the raw code, for example "code=7".
					String codeStr = "code=" + code;
					String error = ResIDs.ALG_NOT_SUPPORTED_FMT;
					String[] validArgs = new String[] { codeStr };
					String errorStr = Res.formatKey(error, (Object[]) validArgs);
					throw new java.lang.IllegalArgumentException(errorStr);
				}
			}
		}

		[JavaFlags(32772)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>Returns a string representation of this object.</summary>
		/// <remarks>Returns a string representation of this object.</remarks>
		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
