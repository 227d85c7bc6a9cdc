/*
 * Holds ServerInfo wrappers as a typed list on top of ArrayAdapter while keeping an SDK array for
 * calls that need the raw records. A collection built from an SDK array reads its elements through
 * the two _GetImpl overrides, which wrap each entry when asked. Converting to the SDK array
 * rebuilds it only when the list is marked Modified, then clears that flag.
 */
namespace Elrevia.StarTeam
{
	using System;
	using System.Collections;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;
	
	public class ServerInfoCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// Starts as the shared empty array, so counts and reads work before any SDK array is
		/// supplied; a null array in the constructor leaves it that way.
		/// </summary>
		private com.quavavio.starteam.ServerInfo[] m_impl = EMPTY;
		public ServerInfoCollection()
		{
		}
		public ServerInfoCollection(com.quavavio.starteam.ServerInfo[] impl)
		{
			if (impl != null)
			{
				m_impl = impl;
			}
		}
		public ServerInfoCollection(ServerInfoCollection collection) : base(collection)
		{
		}
		public ServerInfoCollection(ServerInfo[] array) : base(array)
		{
		}
		public static ServerInfoCollection Wrap(com.quavavio.starteam.ServerInfo[] impl)
		{
			return ((impl != null) ? new ServerInfoCollection(impl) : null);
		}
		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}
		protected override object _GetImplElementAt(int i)
		{
			return ServerInfo.Wrap(m_impl[i]);
		}
		/// <summary>
		/// The cast makes any object that is not a ServerInfo raise InvalidCastException, while
		/// null is returned as null.
		/// </summary>
		protected override object _GetValidElement(object obj)
		{
			return (ServerInfo)obj;
		}
		object IWrapper.Unwrap()
		{
			return (com.quavavio.starteam.ServerInfo[])this;
		}
		public static implicit operator com.quavavio.starteam.ServerInfo[](ServerInfoCollection arg)
		{
			// For example, after Add on a list of two, Count is 3 and a new three-element array is
			// filled by unwrapping each item; converting again without changes returns that same
			// array.
			if (arg.Modified)
			{
				arg.m_impl = new com.quavavio.starteam.ServerInfo[arg.Count];
				for (int i = 0; (i < arg.Count); (i)++)
				{
					arg.m_impl[i] = (com.quavavio.starteam.ServerInfo)arg[i];
				}
				arg.Modified = false;
			}
			return arg.m_impl;
		}
		/// <summary>
		/// Returns a fresh array on each call, so replacing its slots leaves the collection
		/// unchanged.
		/// </summary>
		public static implicit operator ServerInfo[](ServerInfoCollection arg)
		{
			ServerInfo[] array = new ServerInfo[arg.Count];
			arg.CopyTo(array, 0);
			return array;
		}
		public void CopyTo(ServerInfo[] array, int index)
		{
			((ICollection)this).CopyTo(array, index);
		}
		public ServerInfo this[int index]
		{
			get
			{
				return (ServerInfo)(this.GetAt(index));
			}
			set
			{
				this.SetAt(index, value);
			}
		}
		public int Add(ServerInfo value)
		{
			return ((IList)this).Add(value);
		}
		public bool Contains(ServerInfo value)
		{
			return ((IList)this).Contains(value);
		}
		public int IndexOf(ServerInfo value)
		{
			return ((IList)this).IndexOf(value);
		}
		public void Insert(int index, ServerInfo value)
		{
			((IList)this).Insert(index, value);
		}
		public void Remove(ServerInfo value)
		{
			((IList)this).Remove(value);
		}
		/// <summary>
		/// Returns this collection itself so calls can be chained, as the Sort and Reverse
		/// overloads also do.
		/// </summary>
		public new ServerInfoCollection Append(ServerInfoCollection collection)
		{
			base.Append(collection);
			return this;
		}
		public new ServerInfoCollection Append(ServerInfo[] array)
		{
			base.Append(array);
			return this;
		}
		public new ServerInfoCollection Sort(IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}
		public new ServerInfoCollection Reverse()
		{
			base.Reverse();
			return this;
		}
		private static com.quavavio.starteam.ServerInfo[] EMPTY = new com.quavavio.starteam.ServerInfo[0];
	}
}
