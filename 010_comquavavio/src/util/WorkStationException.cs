/*
 * An unchecked exception carrying only a message; UnixFileAccess.setIsExecutable treats it as an
 * unset option.
 */
using System;
using vjcor = com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.util
{
	
	public class WorkStationException:java.lang.RuntimeException
	{
		public WorkStationException(System.String message):base(message)
		{
		}
	}
}
