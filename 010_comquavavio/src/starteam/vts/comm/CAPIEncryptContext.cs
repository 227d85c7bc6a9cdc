/*
 * Wraps an encryption object that lives in an external native library and is reached through
 * P/Invoke. The constructor creates the native object and keeps its integer handle, and every
 * public method passes that handle to one native entry point. Integer results of -1, or a zero
 * returned pointer, are turned into a RuntimeException carrying the native last-error text.
 * Buffers that native code returns are copied into Java-style signed byte arrays. This class
 * checks no order between calls beyond what the native side reports as errors.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;
using RuntimeException = java.lang.RuntimeException;
namespace com.quavavio.starteam.vts.comm
{
	#pragma warning disable 108
	
	
	
	
	[JavaFlags(32+16)]
	[JavaInterfaces("1;com/quavavio/starteam/vts/comm/EncryptContext;")]
	sealed internal class CAPIEncryptContext : EncryptContext
	{
		/// <summary>
		/// Read after every failed native call to build the exception message, so it has to be
		/// called before any other native call can replace the last error. The string is marshaled
		/// as ANSI.
		/// </summary>
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi,
						  	EntryPoint="NativeGetLastErrorMessage")]
		internal static extern string NativeGetLastErrorMessage();

		/// <summary>
		/// Handle to the native object, shared by every native call. It is 0 after initFields and
		/// is then replaced by the value the constructor gets back.
		/// </summary>
		private int m_NativeObjectPointer;

		//--------------------------------------------------------------------------
		public CAPIEncryptContext()
		{
		this.initFields();
			// A handle of -1 means construction failed, and the constructor throws rather than
			// leave an object with an unusable handle.
			m_NativeObjectPointer = NativeConstructNativeObject();
			if(m_NativeObjectPointer == -1)
				throw new RuntimeException(NativeGetLastErrorMessage());
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeConstructNativeObject")]
		internal static extern int NativeConstructNativeObject();

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeDestructNativeObject")]
		internal static extern void NativeDestructNativeObject(int context);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeBeginKeyExchange")]
		internal static extern int NativeBeginKeyExchange(int context, int nAlgID);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeGetBlockLength")]
		internal static extern int NativeGetBlockLength(int context);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeEncrypt")]
		internal static extern int NativeEncrypt(int context, sbyte[] lpKeyByte, int dataLength, int maxLength);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeDecrypt")]
		internal static extern int NativeDecrypt(int context, sbyte[] lpKeyByte, int dataLength);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeExportPublicKeyToCAPI")]
		internal static extern IntPtr NativeExportPublicKeyToCAPI(int context, sbyte[] lpKeyByte, int[] pnPubKeySize);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeGenerateSessionKey")]
		internal static extern int NativeGenerateSessionKey(int context);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeImportCAPIPublicKey")]
		internal static extern int NativeImportCAPIPublicKey(int context, sbyte[] lpKeyByte, int dwLength);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeExportSessionKeyToCAPI")]
		internal static extern IntPtr NativeExportSessionKeyToCAPI(int context, sbyte[] lpKeyByte, int[] pnKeySize);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeImportCAPISessionKey")]
		internal static extern int NativeImportCAPISessionKey(int context, sbyte[] lpKeyByte, int dwLength);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeEndKeyExchange")]
		internal static extern void NativeEndKeyExchange(int context);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeDispose")]
		internal static extern int NativeDispose(int context);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeValidServerHash")]
		internal static extern bool NativeValidServerHash(int context, sbyte[] lpKeyByte, int nKeySize);

		//--------------------------------------------------------------------------
		[JavaFlags(264)]
		[DllImport("StSDKCAPIEncryptContext_02.dll", EntryPoint="NativeGetClientHash")]
		internal static extern IntPtr NativeGetClientHash(int context, int[] pnSize);

		//--------------------------------------------------------------------------
		/**
		 * @return int
		 */
		public int getBlockLength()
		{
			// -1 is the only value treated as failure; any other value is returned unchanged.
			int i = NativeGetBlockLength(m_NativeObjectPointer);
			if(i == -1)
				throw new RuntimeException(NativeGetLastErrorMessage());
			return i;
			
		}

		//--------------------------------------------------------------------------
		/**
		 * @return int
		 */
		public int encrypt(sbyte[] aData, int nDataSize, int nMaxSize)
		{
			// The caller's array goes to native code together with both size limits, and any
			// result other than -1 is passed back as is.
			int i = NativeEncrypt(m_NativeObjectPointer, aData, nDataSize, nMaxSize);
			if(i == -1)
				throw new RuntimeException(NativeGetLastErrorMessage());
			return i;
		}		
		
		//--------------------------------------------------------------------------
		/**
		 * @return int
		 */
		public int decrypt(sbyte[] data, int nLen)
		{
			int i = NativeDecrypt(m_NativeObjectPointer, data, nLen);
			if(i == -1)
				throw new RuntimeException(NativeGetLastErrorMessage());
			return i;
		}		
		

		//--------------------------------------------------------------------------
		[JavaFlags(0)]
		internal sbyte[] IntPtr2ByteArray(IntPtr raw, int len)
		{
			// Copies len bytes out of unmanaged memory, then reinterprets each byte as signed. For
			// example, 0xC8 (200) becomes -56 and 0x41 stays 65.
			byte[] temp = new byte[len];
			Marshal.Copy(raw, temp, 0, len);
			
			sbyte[] data = new sbyte[len];
			for(int i = 0; i < len; ++i)
				data[i] = (sbyte)temp[i];
			return data;
		}
		
		

		//--------------------------------------------------------------------------
		/**
		 * @param id EncryptionAlgorithm
		 * @param keybits int
		 */
		public void beginKeyExchange(EncryptionAlgorithm id, int keybits)
		{
			// Any key size other than 40 is rejected before native code is reached; for example,
			// 128 throws "only 40 bit keys supported: 128".
			if( keybits != 40)
				throw new RuntimeException("only 40 bit keys supported: "+keybits);
							
			// Maps the algorithm to the numeric ID the native side takes: RC4 is 1, RC2_ECB 2,
			// RC2_CBC 3 and RC2_CFB 4. Any other algorithm throws.
			int algID = 0;
			if( id == EncryptionAlgorithm.RC4)
				algID = 1;
			else if( id == EncryptionAlgorithm.RC2_ECB)
				algID = 2;
			else if( id == EncryptionAlgorithm.RC2_CBC)
				algID = 3;
			else if( id == EncryptionAlgorithm.RC2_CFB)
				algID = 4;
			else 
				throw new RuntimeException("unsupported algorithm ID received: "+algID);

			int i = NativeBeginKeyExchange(m_NativeObjectPointer, algID);
			if(i == -1)
				throw new RuntimeException(NativeGetLastErrorMessage());
			
		}

		//--------------------------------------------------------------------------
		/**
		 * @return sbyte[]
		 */
		public sbyte[] exportPublicKeyToCAPI()
		{
			// The one-element len array acts as an out parameter: native code stores the key size
			// in len[0]. The returned pointer addresses the key bytes, and a zero pointer means
			// failure.
			sbyte[] bytes = new sbyte[1];
			int[] len = new int[1];
			IntPtr raw = NativeExportPublicKeyToCAPI(m_NativeObjectPointer, bytes, len);
			if(raw.ToInt32() == 0)
				throw new RuntimeException(NativeGetLastErrorMessage());
			// Exactly len[0] bytes are copied, so the size written back by native code decides the
			// length of the returned array.
			return IntPtr2ByteArray(raw, len[0]);
		}		
		

		//--------------------------------------------------------------------------
		public void generateSessionKey()
		{
			int i = NativeGenerateSessionKey(m_NativeObjectPointer);
			if(i == -1)
				throw new RuntimeException(NativeGetLastErrorMessage());
		}
		

		//--------------------------------------------------------------------------
		/**
		 * @param keyblob sbyte[]
		 */
		public void importCAPIPublicKey(sbyte[] keyblob)
		{
			// The whole array is passed as the key blob; there is no offset or partial length.
			int l = keyblob.Length;
			int i = NativeImportCAPIPublicKey(m_NativeObjectPointer, keyblob, l);
			if(i == -1)
				throw new RuntimeException(NativeGetLastErrorMessage());
		}
		

		//--------------------------------------------------------------------------
		/**
		 * @return sbyte[]
		 */
		public sbyte[] exportSessionKeyToCAPI()
		{
			sbyte[] bytes = new sbyte[1];
			int[] size = new int[1];
			// size[0] starts at -1 and is read back after the call as the byte count to copy.
			size[0] =  -1;
			IntPtr raw = NativeExportSessionKeyToCAPI(m_NativeObjectPointer, bytes, size);
			if(raw.ToInt32() == 0)
				throw new RuntimeException(NativeGetLastErrorMessage());
			return IntPtr2ByteArray(raw, size[0]);
		}

		//--------------------------------------------------------------------------
		/**
		 * @param data sbyte[]
		 */
		public void importCAPISessionKey(sbyte[] data)
		{
			int l = data.Length;
			// As with the public key, the full array length is sent as the key length, and -1
			// signals failure.
			int i = NativeImportCAPISessionKey(m_NativeObjectPointer, data, l);
			if(i == -1)
				throw new RuntimeException(NativeGetLastErrorMessage());
		}
		
		//--------------------------------------------------------------------------
		/**
		 * @param hash sbyte[]
		 * @return bool
		 */
		public bool validServerHash(sbyte[] hash)
		{
			int size = hash.Length;
			// Unlike the other calls, a false result raises no exception and is returned to the
			// caller.
			return NativeValidServerHash(m_NativeObjectPointer, hash, size);
		}

		//--------------------------------------------------------------------------
		/**
		 * @return sbyte[]
		 */
		public sbyte[] getClientHash()
		{
			int[] size = new int[1];
			size[0] = -1;
			// Native code stores the hash length in size[0] and returns a pointer to the hash; a
			// zero pointer throws.
			IntPtr raw = NativeGetClientHash(m_NativeObjectPointer, size);
			if(raw.ToInt32() == 0)
				throw new RuntimeException(NativeGetLastErrorMessage());
			return IntPtr2ByteArray(raw, size[0]);
		}

		//--------------------------------------------------------------------------
		public void endKeyExchange()
		{
			// The native call returns nothing, so no error is checked here.
			NativeEndKeyExchange(m_NativeObjectPointer);
		}		
		
		//--------------------------------------------------------------------------
		public void dispose()
		{
			// Releases native resources through the same handle, and a -1 result throws.
			int i = NativeDispose(m_NativeObjectPointer);
			if(i == -1)
				throw new RuntimeException(NativeGetLastErrorMessage());
		}

		//--------------------------------------------------------------------------
		[EditorBrowsable(EditorBrowsableState.Never)][JavaFlags(2+32768)]
		private void initFields()
		{
			// Runs first in the constructor, so the handle is 0 until the native object is
			// created.
			m_NativeObjectPointer = 0;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(4+32768)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal object MemberwiseClone()
		{
			// The shallow copy keeps the same integer handle, so both objects would refer to one
			// native object.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		//--------------------------------------------------------------------------
		[JavaFlags(1+32768)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
