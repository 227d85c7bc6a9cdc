using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary> RC4 encryption/decryption routine.  Based on code from _Applied Cryptography_.<BR>
	/// 
	/// Some terminology from the _Applied Cryptography_ text: 'key' is the
	/// struct used to hold the persistant crypto data.  'Set a key' is generating
	/// the SBox permutation from the password. 'Encrypt' and 'Decrypt' are the
	/// primitives that perform the actual stream encrypt/decrypt.<BR>
	/// 
	/// </summary>
	internal class RC4
	{

		/// <summary>
		/// </summary>
		/// <param name="buffer_ptr">
		/// </param>
		/// <param name="buffer_len">
		/// </param>
		/// <param name="key">
		/// </param>
		internal static void  rc4(sbyte[] buffer_ptr, int buffer_len, Key key)
		{
			int x = key.x;
			int y = key.y;
			int[] state = key.state;

			// buffer_len must not exceed buffer_ptr.Length.
			for (int i = 0; i < buffer_len; i++)
			{
				x = (x + 1) % 256;
				y = (state[x] + y) % 256;
				swap_byte(state, x, y);
				int xorInd = (state[x] + state[y]) % 256;
				buffer_ptr[i] = (sbyte) ((byte) buffer_ptr[i] ^ (byte) (state[xorInd]));
			}

			// x and y are written back, so a later call continues the same keystream. Decrypting
			// needs a separate Key built from the same keydata.
			key.x = x;
			key.y = y;
		}

		private static void  swap_byte(int[] source, int a, int b)
		{
			int swapByte = source[a];
			source[a] = source[b];
			source[b] = swapByte;
		}
		
		internal class Key
		{
			internal int[] state = new int[256];
			internal int x;
			internal int y;

			internal Key(sbyte[] keydata)
			{
				int keydata_len = keydata.Length;
				
				for (int counter = 0; counter < 256; counter++)
					state[counter] = counter;
				
				x = 0;
				y = 0;
				
				int index1 = 0;
				int index2 = 0;
				
				for (int counter = 0; counter < 256; counter++)
				{
					// & 0xFF maps a signed key byte to 0..255, so -1 becomes 255. An empty keydata
					// fails on keydata[0] before the modulo by zero can run.
					index2 = ((keydata[index1] & 0xFF) + state[counter] + index2) % 256;
					RC4.swap_byte(state, counter, index2);
					index1 = (index1 + 1) % keydata_len;
				}
			}
		}

		internal RC4()
		{
		}
	}
}
