/*
 * Runtime exception that carries an optional inner Throwable, which getException returns. The
 * cause-only constructor reads cause.getMessage() before its body runs, so it needs a non-null
 * cause.
 */
namespace com.elrevia.starteam.gui
{
	public class NestedException : java.lang.RuntimeException
	{
		private java.lang.Throwable m_cause = null;

		private NestedException()
		{
			m_cause = null;
		}

		public NestedException(string message)
			: base(message)
		{
			m_cause = null;
		}

		public NestedException(string message, java.lang.Throwable cause)
			: base(message)
		{
			m_cause = cause;
		}

		public NestedException(java.lang.Throwable cause)
			: base(cause.getMessage())
		{
			m_cause = cause;
		}

		public virtual java.lang.Throwable getException()
		{
			return m_cause;
		}
	}
}
