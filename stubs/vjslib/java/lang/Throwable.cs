// Stand-in for the `vjslib` runtime's java.lang.Throwable, on System.Exception.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace java.lang
{
	public class Throwable : global::System.Exception
	{
		private readonly string detailMessage;
		private StackFrame[] frames;

		public Throwable() : this(null)
		{
		}

		public Throwable(string message) : base(message)
		{
			detailMessage = message;
			takeTrace();
		}

		/// <summary>Like Java, the trace is taken where the throwable is made (or refilled), without its own frames.</summary>
		private void takeTrace()
		{
			StackFrame[] all = new StackTrace(2, true).GetFrames() ?? new StackFrame[0];
			int skip = 0;
			while (skip < all.Length && all[skip].GetMethod() != null
				&& typeof(Throwable).IsAssignableFrom(all[skip].GetMethod().DeclaringType)
				&& (all[skip].GetMethod() is ConstructorInfo || all[skip].GetMethod().Name == "fillInStackTrace"))
				skip++;
			frames = new StackFrame[all.Length - skip];
			Array.Copy(all, skip, frames, 0, frames.Length);
		}

		public virtual string getMessage()
		{
			return detailMessage;
		}

		public virtual string getLocalizedMessage()
		{
			return getMessage();
		}

		public override string Message
		{
			get { return getMessage() ?? base.Message; }
		}

		/// <summary>Records the current stack as this throwable's trace.</summary>
		public virtual Throwable fillInStackTrace()
		{
			takeTrace();
			return this;
		}

		/// <summary>Java's toString: the class name, then ": " and the message if there is one.</summary>
		public override string ToString()
		{
			string message = getLocalizedMessage();
			return message != null ? GetType().FullName + ": " + message : GetType().FullName;
		}

		/// <summary>toString() and a "\tat ..." line for each frame; the frames of the thrown exception if it was thrown.</summary>
		private string traceText()
		{
			StringBuilder sb = new StringBuilder(ToString());
			string eol = global::System.Environment.NewLine;
			sb.Append(eol);
			StackFrame[] shown = frames;
			if (base.StackTrace != null)
			{
				StackFrame[] thrown = new StackTrace(this, true).GetFrames();
				if (thrown != null && thrown.Length > 0)
					shown = thrown;
			}
			foreach (StackFrame frame in shown)
			{
				MethodBase method = frame.GetMethod();
				if (method == null)
					continue;
				string file = frame.GetFileName();
				string where = file != null
					? global::System.IO.Path.GetFileName(file) + ":" + frame.GetFileLineNumber()
					: "Unknown Source";
				sb.Append("\tat ").Append(method.DeclaringType != null ? method.DeclaringType.FullName + "." : "").Append(method.Name).Append('(').Append(where).Append(')').Append(eol);
			}
			return sb.ToString();
		}

		/// <summary>Prints the trace to the standard error stream.</summary>
		public virtual void printStackTrace()
		{
			printStackTrace(System.err);
		}

		public virtual void printStackTrace(java.io.PrintStream s)
		{
			lock (s)
			{
				s.print(traceText());
				s.flush();
			}
		}

		public virtual void printStackTrace(java.io.PrintWriter s)
		{
			lock (s)
			{
				s.print(traceText());
				s.flush();
			}
		}
	}
}
