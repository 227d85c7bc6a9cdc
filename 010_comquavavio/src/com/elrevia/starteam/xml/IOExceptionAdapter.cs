/*
 * Wraps a System.IO.IOException in a java.io.IOException so it can be thrown where Java-style I/O
 * errors are declared; the message and all stack-trace output come from the wrapped exception.
 */
using System;
using java.io;
using java.lang;
namespace com.elrevia.starteam.xml
{
	
	internal class IOExceptionAdapter : java.io.IOException
	{
		private void  InitBlock()
		{
			m_impl = null;
		}
		private System.IO.IOException m_impl;
		
		public IOExceptionAdapter(System.IO.IOException impl)
		{
			InitBlock();
			m_impl = impl;
		}
		
		/// <summary>
		/// Skips recording a Java stack; the wrapped exception's trace is what gets printed.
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
