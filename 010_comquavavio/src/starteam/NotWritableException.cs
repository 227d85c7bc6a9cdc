using System;
namespace com.quavavio.starteam
{
	
	/// <summary> Thrown to indicate that new contents or a similar change was specified
	/// for a cached item.  This is thrown only when a server-push mode operation
	/// (e.g. <code>UpdateMode.CHANGE_SET</code> or <code>CheckinMode.SET_UNLOCKED</code>)
	/// is attempted on an item existing in a locked or mixed view.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class NotWritableException:java.lang.RuntimeException
	{
		
		/// <summary> The minimum constructor.</summary>
		/// <param name="message">
		/// The runtime error message
		/// </param>
		public NotWritableException(System.String message):base(message)
		{
		}
	}
}
