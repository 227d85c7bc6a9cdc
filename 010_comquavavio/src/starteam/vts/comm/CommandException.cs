using System;
using System.ComponentModel;
using com.quavavio.util;
using vjso = com.ms.vjsharp.cor;
namespace com.quavavio.starteam.vts.comm
{
	/// <summary>
	/// Unchecked wrapper around an IOException so command failures can propagate without being
	/// declared; the wrapped exception supplies the text.
	/// </summary>
	public class CommandException:java.lang.RuntimeException
	{
		public override System.String ToString()
		{
			return m_exception.ToString();
		}
		
		/// <summary> @exclude</summary>
		[vjso.JavaFlags(4)]
		protected internal CommandException(java.io.IOException e):base()
		{
			InitBlock();
			m_exception = e;
		}
		
		public virtual java.io.IOException getIOException()
		{
			return m_exception;
		}
		/// <summary>  Get a short description of the cause of the reported failure.
		/// 
		/// </summary>
		
		public override System.String getMessage()
		{
			return m_exception.getMessage();
		}
		/// <summary> @exclude</summary>
		[vjso.JavaFlags(8)]
		internal static CommandException forError(java.io.IOException e)
		{
			// Connection-level failures come back as ConnectionException so execute can catch them
			// and try reconnecting; anything else becomes a plain CommandException.
			ConnectionException ce = ConnectionException.get(e);
			if (ce != null)
				return ce;
			return new CommandException(e);
		}
		/// <summary> The reconnect attempts made for this failure; only a ConnectionException
		/// records them.</summary>
		public virtual int getReconnectAttemptCount()
		{
			return 0;
		}
		
		public virtual java.io.IOException[] getReconnectExceptions()
		{
			return new java.io.IOException[0];
		}
		
		[vjso.JavaFlags(0)]
		internal virtual void  addReconnectException(java.io.IOException io)
		{
		}
		private java.io.IOException m_exception;
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[vjso.JavaFlags(32770)]
		private void  InitBlock()
		{
			m_exception = null;
		}
	}
}
