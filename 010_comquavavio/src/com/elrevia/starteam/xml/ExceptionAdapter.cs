/*
 * Wraps a .NET exception in a java.lang.Exception; the message, the localized message and every
 * printStackTrace form come from the wrapped exception, not from this object.
 */
using System;
using java.lang;
using java.io;
namespace com.elrevia.starteam.xml
{
	
	internal class ExceptionAdapter : java.lang.Exception
	{
		private void  InitBlock()
		{
			m_impl = null;
		}
		private System.Exception m_impl;
		
		public ExceptionAdapter(System.Exception impl)
		{
			InitBlock();
			m_impl = impl;
		}
		
		/// <summary>
		/// Returns itself without recording a Java stack, since printed traces come from the
		/// wrapped exception.
		/// </summary>
		public override Throwable fillInStackTrace()
		{
			return this;
		}
		
		public override System.String getLocalizedMessage()
		{
			return getMessage();
		}
		
		public override System.String getMessage()
		{
			return m_impl.Message;
		}
		
		public override void  printStackTrace(PrintWriter wr)
		{
			wr.write(m_impl.StackTrace);
		}
		
		public override void  printStackTrace(PrintStream s)
		{
			s.print(m_impl.StackTrace);
		}
		
		public override void  printStackTrace()
		{
			System.Console.Error.Write(m_impl.StackTrace);
		}
	}
}
