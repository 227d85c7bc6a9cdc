// Stand-in for the J# runtime's java.lang.Throwable (vjslib), on System.Exception.
using System;
using System.Diagnostics;
using System.Reflection;

namespace java.lang
{
	public class Throwable : global::System.Exception
	{
		private readonly string detailMessage;
		private readonly StackFrame[] frames;

		public Throwable() : this(null)
		{
		}

		public Throwable(string message) : base(message)
		{
			detailMessage = message;
			// Like Java, the trace is taken where the throwable is made, without its constructors.
			StackFrame[] all = new StackTrace(1, true).GetFrames() ?? new StackFrame[0];
			int skip = 0;
			while (skip < all.Length && all[skip].GetMethod() is ConstructorInfo
				&& typeof(Throwable).IsAssignableFrom(all[skip].GetMethod().DeclaringType))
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

		/// <summary>Java's toString: the class name, then ": " and the message if there is one.</summary>
		public override string ToString()
		{
			string message = getLocalizedMessage();
			return message != null ? GetType().FullName + ": " + message : GetType().FullName;
		}

		/// <summary>Prints toString() and the trace to the standard error stream.</summary>
		public virtual void printStackTrace()
		{
			global::System.IO.TextWriter err = Console.Error;
			err.WriteLine(ToString());
			foreach (StackFrame frame in frames)
			{
				MethodBase method = frame.GetMethod();
				if (method == null)
					continue;
				string file = frame.GetFileName();
				string where = file != null
					? global::System.IO.Path.GetFileName(file) + ":" + frame.GetFileLineNumber()
					: "Unknown Source";
				err.WriteLine("\tat " + (method.DeclaringType != null ? method.DeclaringType.FullName + "." : "") + method.Name + "(" + where + ")");
			}
			err.Flush();
		}
	}
}
