/*
 * Wraps SDK keywords for .NET code. SimpleKeyword pairs a name with a value and forwards
 * expansion, matching and property reads to its SDK object, rethrowing any java.lang.Throwable
 * through Wrapper.Wrap. LogKeyword builds an SDK log keyword from a LogLineCollection. Each class
 * keeps its own typed SDK reference and converts back to it through an implicit operator.
 */
namespace Elrevia.StarTeam
{
	using System;
	using com.quavavio.starteam;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	public class SimpleKeyword : Keyword
	{
		public static implicit operator com.quavavio.starteam.SimpleKeyword(SimpleKeyword arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}

		private com.quavavio.starteam.SimpleKeyword m_impl = null;
		public SimpleKeyword(com.quavavio.starteam.SimpleKeyword impl)
		{
			m_impl = impl;
		}
		public static SimpleKeyword Wrap(com.quavavio.starteam.SimpleKeyword impl)
		{
			// Unlike the other Wrap methods here, this one delegates to Wrapper.Wrap and casts the
			// result. If that wrapper is not a SimpleKeyword, the cast throws
			// InvalidCastException.
			return ((impl == null) ? null : (SimpleKeyword)Wrapper.Wrap(impl));
		}
		/// <summary>
		/// Builds the SDK keyword from name and value, then runs the wrapping constructor with it.
		/// </summary>
		public SimpleKeyword(string name, string value) : this(new com.quavavio.starteam.SimpleKeyword(name, value)) { }

		public virtual string Expand(string linePrefix, string eol, bool expand)
		{
			try
			{
				return m_impl.expand(linePrefix, eol, expand);
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}

		public virtual bool Matches(string line, int start, System.Int32[] endPos)
		{
			try
			{
				// Arrays are passed by reference, so any value the SDK writes into endPos is
				// visible to the caller after the call.
				return m_impl.matches(line, start, endPos);
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}

		public bool IsMultiLine
		{
			get
			{
				try
				{
					return m_impl.multiLine();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public string XMLString
		{
			get
			{
				try
				{
					return m_impl.toXMLString();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public string Name
		{
			get
			{
				try
				{
					return m_impl.getName();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public bool StopExpanding
		{
			get
			{
				try
				{
					return m_impl.stopExpanding();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public string Value
		{
			get
			{
				try
				{
					return m_impl.getValue();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
	}

	public class LogKeyword : SimpleKeyword, Keyword
	{
		public static implicit operator com.quavavio.starteam.LogKeyword(LogKeyword arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}

		/// <summary>
		/// Shadows SimpleKeyword's private m_impl with the log-keyword type; the base constructor
		/// stores the same object in its own field.
		/// </summary>
		private com.quavavio.starteam.LogKeyword m_impl = null;
		public LogKeyword(com.quavavio.starteam.LogKeyword impl) : base(impl)
		{
			m_impl = impl;
		}
		public static LogKeyword Wrap(com.quavavio.starteam.LogKeyword impl)
		{
			return ((impl == null) ? null : new LogKeyword(impl));
		}
		/// <summary>
		/// logLines is turned into an SDK LogLine array by LogLineCollection's implicit operator,
		/// which can rebuild that collection's cached array. The second overload also passes
		/// utcDates.
		/// </summary>
		public LogKeyword(LogLineCollection logLines) : this(new com.quavavio.starteam.LogKeyword(logLines)) { }
		public LogKeyword(LogLineCollection logLines, bool utcDates) : this(new com.quavavio.starteam.LogKeyword(logLines, utcDates)) { }
	}
}
