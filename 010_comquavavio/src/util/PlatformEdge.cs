/*
 * Static helper that tells callers which runtime the code is running on; isDotNET returns true in
 * every case.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.util;
namespace com.quavavio.util
{
	#pragma warning disable 108
	
	
	
	[JavaFlags(32)]
	internal class PlatformEdge
	{
		/// <summary>
		/// Private, so no instance can be created outside the class.
		/// </summary>
		private PlatformEdge()
		{
		}

		//--------------------------------------------------------------------------
		public static bool isDotNET()
		{
			return true;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(4+32768)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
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
