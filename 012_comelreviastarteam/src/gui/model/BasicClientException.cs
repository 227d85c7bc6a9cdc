/*
 * Unchecked exception that carries a message; its parameterless constructor is private.
 */
namespace com.elrevia.starteam.gui.model
{
	using System;
	public class BasicClientException:java.lang.RuntimeException
	{
		
		private BasicClientException()
		{
		}
		public BasicClientException(System.String message):base(message)
		{
		}
	}
}
