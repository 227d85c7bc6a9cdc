/*
 * Represents SDK log entries and lists of them. A LogLine either wraps an existing SDK entry or
 * builds a new one from version, view name, dot notation, date, author and comment, and its
 * XMLString asks the SDK for an XML form. LogLineCollection stores an SDK LogLine array, hands
 * LogLine wrappers to ArrayAdapter, and rebuilds that array from its elements when converted back
 * after a change. LogKeyword takes such a collection.
 */
namespace Elrevia.StarTeam
{
	using System;
	using com.quavavio.starteam;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	public class LogLine : IWrapper
	{
		/// <summary>
		/// Runs SDKWrapper.Init before this type is first used.
		/// </summary>
		static LogLine() { SDKWrapper.Init(); }

		object IWrapper.Unwrap() { return m_impl; }

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals(object obj)
		{
			LogLine o = obj as LogLine;
			// Equality and hashing both defer to the SDK entry, so two wrappers of equal entries
			// compare equal.
			return o != null && m_impl.Equals((com.quavavio.starteam.LogLine)o);
		}

		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.LogLine(LogLine arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}

		private com.quavavio.starteam.LogLine m_impl = null;
		public LogLine(com.quavavio.starteam.LogLine impl)
		{
			m_impl = impl;
		}
		public static LogLine Wrap(com.quavavio.starteam.LogLine impl)
		{
			// A null SDK entry maps to a null wrapper.
			return ((impl == null) ? null : new LogLine(impl));
		}
		public LogLine(int version, string viewName, string dotNotation, System.DateTime date, string author, string comment)
		{
			// Converts the DateTime to the SDK date type through OLEDateAdapter before the SDK
			// constructor runs; the strings and version pass through as given.
			m_impl = new com.quavavio.starteam.LogLine(version, viewName, dotNotation, (com.quavavio.util.OLEDate)new OLEDateAdapter(date), author, comment);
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
	}

	public class LogLineCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// Shared EMPTY array, so m_impl is never null even when the list is built with no SDK
		/// array or with null.
		/// </summary>
		private com.quavavio.starteam.LogLine[] m_impl = EMPTY;
		public LogLineCollection() { }
		public LogLineCollection(com.quavavio.starteam.LogLine[] impl)
		{
			if (impl != null)
				m_impl = impl;
		}
		/// <summary>
		/// These copying constructors give the elements to the base class and leave m_impl as
		/// EMPTY.
		/// </summary>
		public LogLineCollection(LogLineCollection collection) : base(collection) { }
		public LogLineCollection(LogLine[] array) : base(array) { }

		public static LogLineCollection Wrap(com.quavavio.starteam.LogLine[] impl)
		{
			return ((impl == null) ? null : new LogLineCollection(impl));
		}
		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		protected override object _GetImplElementAt(int i)
		{
			return LogLine.Wrap(m_impl[i]);
		}

		protected override object _GetValidElement(object obj)
		{
			// Casts to LogLine, so adding a value of another non-null type throws
			// InvalidCastException.
			return ((LogLine)obj);
		}
		object IWrapper.Unwrap() { return (com.quavavio.starteam.LogLine[])this; }

		private static com.quavavio.starteam.LogLine[] EMPTY = new com.quavavio.starteam.LogLine[0];

		/// <summary>
		/// If the base reports Modified, rebuilds the SDK array from the current elements in order
		/// and clears the flag. Without a change, the array given at construction or the last
		/// rebuilt one is returned as is, not copied.
		/// </summary>
		public static implicit operator com.quavavio.starteam.LogLine[](LogLineCollection arg)
		{
			if (arg.Modified)
			{
				arg.m_impl = new com.quavavio.starteam.LogLine[arg.Count];
				for (int i = 0; i < arg.Count; ++i)
				{
					arg.m_impl[i] = (com.quavavio.starteam.LogLine)arg[i];
				}
				arg.Modified = false;
			}

			return arg.m_impl;
		}

		/// <summary>
		/// Returns a new LogLine array filled by CopyTo, separate from the collection's storage.
		/// </summary>
		public static implicit operator LogLine[](LogLineCollection arg)
		{
			LogLine[] impl = new LogLine[arg.Count];
			arg.CopyTo(impl, 0);
			return impl;
		}

		public void CopyTo(LogLine[] array, int index)
		{
			((System.Collections.ICollection)this).CopyTo((System.Array)array, index);
		}

		public LogLine this[int index]
		{
			get
			{
				return ((LogLine)GetAt(index));
			}
			set
			{
				SetAt(index, value);
			}
		}

		public int Add(LogLine value)
		{
			return ((System.Collections.IList)this).Add((object)value);
		}

		public bool Contains(LogLine value)
		{
			return ((System.Collections.IList)this).Contains((object)value);
		}

		public int IndexOf(LogLine value)
		{
			return ((System.Collections.IList)this).IndexOf((object)value);
		}

		public void Insert(int index, LogLine value)
		{
			((System.Collections.IList)this).Insert(index, (object)value);
		}

		public void Remove(LogLine value)
		{
			((System.Collections.IList)this).Remove((object)value);
		}

		/// <summary>
		/// The Append, Sort and Reverse overloads act in place through the base class and return
		/// this for chaining.
		/// </summary>
		public LogLineCollection Append(LogLineCollection collection)
		{
			base.Append(collection);
			return this;
		}

		public LogLineCollection Append(LogLine[] array)
		{
			base.Append(array);
			return this;
		}

		public LogLineCollection Sort(System.Collections.IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		public LogLineCollection Reverse()
		{
			base.Reverse();
			return this;
		}
	}
}
