/*
 * Holds message keys as public static strings. The static constructor runs before any of them is
 * first read. It uses reflection to set each public static string field that is still null to its
 * own name, so INVALID_PACKET reads as "INVALID_PACKET".
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.quavavio.starteam.vts.comm
{
	
    public class ResIDs
    {
    	// The key texts are lost: each key is its field's name.
    	static ResIDs()
    	{
    		// Only string fields still null are set, so a field given an initializer would keep
    		// its value; none here has one, so every key equals its name.
    		foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
    			if (field.FieldType == typeof(string) && field.GetValue(null) == null)
    				field.SetValue(null, field.Name);
    	}

		[JavaFlags(25)]
        public static System.String FOREIGN_PW_REQUIRED_FMT;
		[JavaFlags(25)]
        public static System.String CLIENT_WAS_EXPECTING_MORE;
		[JavaFlags(25)]
        public static System.String CLIENT_RECEIVED_MORE;
		[JavaFlags(25)]
        public static System.String INVALID_PROTOCOL_TYPE_FMT;
		[JavaFlags(25)]
        public static System.String NONSUPPORTED_ALGORITHM_FMT;
		[JavaFlags(25)]
        public static System.String INVALID_PACKET;
		[JavaFlags(25)]
        public static System.String INCOMPATIBLE_CLIENT;
		[JavaFlags(25)]
        public static System.String ONLY_40_BIT_KEYS_SUPPORTED;
		[JavaFlags(25)]
        public static System.String INCOMPATIBLE_SDK_FMT;
		[JavaFlags(25)]
        public static System.String NATIVE_LIBRARY_MISSING_FMT;
		[JavaFlags(25)]
        public static System.String BAD_PUBLIC_RSA_FROM_SERVER_FMT;
		[JavaFlags(25)]
        public static System.String NULL_ENCRYPTIONALGORITHM;
		[JavaFlags(25)]
        public static System.String CANNOT_READ_FROM_SOCKET;
		[JavaFlags(25)]
        public static System.String PROBLEM_FLUSHING_INPUT;
		[JavaFlags(25)]
        public static System.String DATAFORMATEXCEPTION_OCCURRED;
		[JavaFlags(25)]
        public static System.String UNDEFINED_PROTOCOL;
		[JavaFlags(25)]
        public static System.String ENCRYPTION_SUPPORT_NOT_AVAILABLE_FMT;
		
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(32772)]
		protected internal virtual System.Object MemberwiseClone()
		{
			// ObjectImpl.clone is called first and its result ignored; the returned copy is the
			// shallow one from base.MemberwiseClone.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
    }
}
