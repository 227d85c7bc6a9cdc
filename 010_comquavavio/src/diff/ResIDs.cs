/*
 * Declares a set of public static string keys whose values are filled in by a static constructor
 * when the type is first used. A fresh instance can be shallow-copied or turned into text through
 * the J# runtime helpers.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.diff
{
	#pragma warning disable 108
	
	
	
	public class ResIDs
	{
		// The key texts are lost: each key is its field's name.
		static ResIDs()
		{
			// Only public static fields are returned here, and the null test leaves any field that
			// already has a value untouched. Each remaining string field gets its own name, so
			// PREV_DIFF holds "PREV_DIFF".
			foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (field.FieldType == typeof(string) && field.GetValue(null) == null)
					field.SetValue(null, field.Name);
		}

		[JavaFlags(25)]
		public static String END_OF_FILE;
		
		[JavaFlags(25)]
		public static String FIRST_DIFF;
		
		[JavaFlags(25)]
		public static String LAST_DIFF;
		
		[JavaFlags(25)]
		public static String NEXT_DIFF;
		
		[JavaFlags(25)]
		public static String PARAM_TYPE_REQUIRED_FMT;
		
		[JavaFlags(25)]
		public static String PREV_DIFF;
		
		[JavaFlags(25)]
		public static String SOURCE_FILE;
		
		[JavaFlags(25)]
		public static String TARGET_FILE;
		
		[JavaFlags(25)]
		public static String TOO_MANY_DIFFS;
		
		[JavaFlags(25)]
		public static String TOP_OF_FILE;
		
		//--------------------------------------------------------------------------
		public ResIDs()
		{
		}

		//--------------------------------------------------------------------------
		[JavaFlags(4+32768)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			// The shallow field copy from base.MemberwiseClone is made only after ObjectImpl.clone
			// returns, and the helper's own result is not used.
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
