/*
 * Defines an internal checked exception that holds no state of its own; its only data is an
 * optional message passed to java.lang.Exception.
 */
using System;
using com.quavavio.util;
using vjso = com.ms.vjsharp.cor;
namespace com.quavavio.starteam.vts.comm
{
	[vjso.JavaFlags(32)]
	internal class CommandExceptionDetected:java.lang.Exception
	{
		[vjso.JavaFlags(0)]
		internal CommandExceptionDetected()
		{
		}
		[vjso.JavaFlags(0)]
		internal CommandExceptionDetected(System.String sMsg):base(sMsg)
		{
		}
	}
}
