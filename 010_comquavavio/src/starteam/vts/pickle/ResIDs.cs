/*
 * Holds four message keys as public static strings, each set by the reflective static constructor
 * to its own field name, so TYPE_NOT_SUPPORTED_FMT reads as "TYPE_NOT_SUPPORTED_FMT" from first
 * use on.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.quavavio.starteam.vts.pickle
{
	
    public class ResIDs
    {
    	// The key texts are lost: each key is its field's name.
    	static ResIDs()
    	{
    		// The fields are public and not readonly, so other code can still reassign a key after
    		// this runs.
    		foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
    			if (field.FieldType == typeof(string) && field.GetValue(null) == null)
    				field.SetValue(null, field.Name);
    	}

		[JavaFlags(25)]
        public static System.String TYPE_NOT_SUPPORTED_FMT;
		[JavaFlags(25)]
        public static System.String CLASS_CAST_EXCEPTION_FMT;
		[JavaFlags(25)]
        public static System.String COMPARE_DIFFERENT_TYPES;
		[JavaFlags(25)]
        public static System.String ALG_NOT_SUPPORTED_FMT;
		
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(32772)]
		protected internal virtual System.Object MemberwiseClone()
		{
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
