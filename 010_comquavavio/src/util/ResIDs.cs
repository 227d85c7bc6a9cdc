/*
 * Holds message keys as public static strings, one per field. On first use of the class, the
 * static constructor walks the public static fields by reflection. It sets each string field that
 * is still null to its own name, so STREAM_CLOSED reads as "STREAM_CLOSED". No field has an
 * initializer, so every listed key ends up equal to its name.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.quavavio.util
{
	
    public class ResIDs
    {
    	// The key texts are lost: each key is its field's name.
    	static ResIDs()
    	{
    		// This class declares no base type holding statics, so GetFields returns only the
    		// fields listed here, and the type check leaves any non-string static alone.
    		foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
    			if (field.FieldType == typeof(string) && field.GetValue(null) == null)
    				field.SetValue(null, field.Name);
    	}

		/// <summary>
		/// A static constructor runs before any static field is read, so code reading this or any
		/// later key sees its name rather than null, unless it has been reassigned.
		/// </summary>
		[JavaFlags(25)]
        public static System.String INVALID_TIME_STYLE_FMT;
		[JavaFlags(25)]
        public static System.String TIME_VALUE_TOO_LARGE_FMT;
		[JavaFlags(25)]
        public static System.String COMMAND_DESCRIPTION_FMT;
		[JavaFlags(25)]
        public static System.String COMMAND_INTERRUPTED_FMT;
		[JavaFlags(25)]
        public static System.String ERROR_LITERAL_FMT;
		[JavaFlags(25)]
        public static System.String ERROR_RETURN_CODE_FMT;
		[JavaFlags(25)]
        public static System.String FILE_TOO_LARGE_FMT;
		[JavaFlags(25)]
        public static System.String UNABLE_TO_FIND_WRAP_FMT;
		[JavaFlags(25)]
        public static System.String CAN_ONLY_MATCH;
		[JavaFlags(25)]
        public static System.String NATIVE_LIBRARY_NOT_FOUND_FMT;
		[JavaFlags(25)]
        public static System.String SYSTEM_PROPERTY_NOT_SET_FMT;
		[JavaFlags(25)]
        public static System.String USING_OPTION_FILE_FMT;
		[JavaFlags(25)]
        public static System.String USING_INI_FILE_FMT;
		[JavaFlags(25)]
        public static System.String CANNOT_READ_OPTIONS_FILE_FMT;
		[JavaFlags(25)]
        public static System.String CANNOT_WRITE_TO_OPTIONS_FILE_FMT;
		[JavaFlags(25)]
        public static System.String OPTION_NOT_DEFINED_IN_FILE_FMT;
		[JavaFlags(25)]
        public static System.String OPTION_NOT_SETTABLE_FMT;
		[JavaFlags(25)]
        public static System.String LEVELS_LT_ZERO;
		[JavaFlags(25)]
        public static System.String BUFFER_SIZE_LE_0;
		[JavaFlags(25)]
        public static System.String READ_AHEAD_LIMIT_LT_0;
		[JavaFlags(25)]
        public static System.String STREAM_CLOSED;
		[JavaFlags(25)]
        public static System.String STREAM_IS_NOT_MARKED;
		[JavaFlags(25)]
        public static System.String STREAM_MARK_IS_INVALID;
		[JavaFlags(25)]
        public static System.String UNKNOWN;
		[JavaFlags(25)]
        public static System.String PRECONDITION_VIOLATED;
		[JavaFlags(25)]
        public static System.String POSTCONDITION_VIOLATED;
		[JavaFlags(25)]
        public static System.String ASSERTION_ERROR;
		[JavaFlags(25)]
        public static System.String INTERNAL_ERROR_FMT;
		[JavaFlags(25)]
        public static System.String NULL_ARGUMENT_FMT;
		[JavaFlags(25)]
        public static System.String NULL_NAMED_ARGUMENT_FMT;
		[JavaFlags(25)]
        public static System.String INVALID_DATE_STYLE_FMT;
		[JavaFlags(25)]
        public static System.String INVALID_ISO8601_FORMAT;
		[JavaFlags(25)]
        public static System.String ERROR_GETTING_MODIFIED_TIME_FMT;
		[JavaFlags(25)]
        public static System.String INVALID_BASE64_CHARACTER_FMT;
		[JavaFlags(25)]
        public static System.String INVALID_BASE64_ENCODING;
		[JavaFlags(25)]
        public static System.String ERROR_IN_BASE64_DECODE_FMT;
		[JavaFlags(25)]
        public static System.String GUID_SIZE_MUST_BE_16_FMT;
		[JavaFlags(25)]
        public static System.String NON_TEXT_CHARACTERS;
		
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(32772)]
		protected internal virtual System.Object MemberwiseClone()
		{
			// ObjectImpl.clone runs first and its result is dropped; the object returned is the
			// shallow copy from base.MemberwiseClone.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)]
		public override System.String ToString()
		{
			// The text comes from ObjectImpl.jloToString, not from the key fields.
			return ObjectImpl.jloToString(this);
		}
    }
}
