/*
 * Wraps an SDK group object and exposes its data and queries to .NET callers. The static
 * constructor runs SDKWrapper.Init before the type is first used. Each member forwards to m_impl,
 * wraps SDK results back into .NET wrappers (Server.Wrap, Group.Wrap), and converts any
 * java.lang.Throwable through JSharp.Wrapper.Wrap before rethrowing it. Equals and GetHashCode
 * defer to the wrapped object, so two distinct wrappers around equal SDK objects compare equal and
 * hash alike.
 */
using System;

using Elrevia.StarTeam.Util.JSharp;
using JSharp = Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class Group: IWrapper
	{
		/// <summary>
		/// Runs once per AppDomain, before the first instance or static member of Group is used, so
		/// the SDK is set up before any call forwards to it.
		/// </summary>
		static Group()
		{
			SDKWrapper.Init();
		}

		private com.quavavio.starteam.Group m_impl = null;

		#region JSharp.IWrapper

			object IWrapper.Unwrap()
			{
				return m_impl;
			}

			public override string ToString()
			{
				return m_impl.ToString();
			}

			/// <summary>
			/// The other wrapper is unwrapped through the implicit operator. A null or a non-Group
			/// argument gives false without touching the SDK.
			/// </summary>
			public override bool Equals(object obj)
			{
				Group other = obj as Group;

				return other != null && m_impl.Equals((com.quavavio.starteam.Group)other);
			}

			public override int GetHashCode()
			{
				return m_impl.GetHashCode();
			}

			public static implicit operator com.quavavio.starteam.Group(Group arg)
			{
				if (arg != null)
					return arg.m_impl;
				else
					return null;

			}

		#endregion JSharp.IWrapper

		/// <summary>
		/// Stores impl as given; Wrap is the path that turns a null SDK object into a null wrapper.
		/// </summary>
		public Group(com.quavavio.starteam.Group impl)
		{
			m_impl = impl;
		}
		
		public static Group Wrap(com.quavavio.starteam.Group impl)
		{
			if (impl != null)
				return new Group(impl);
			else
				return null;
		}

		/// <summary>
		/// The SDK object is cloned through System.ICloneable and the result goes through the
		/// generic JSharp.Wrapper.Wrap, so the returned type is decided by that mapping and is
		/// typed only as object.
		/// </summary>
		public virtual object Clone()
		{
			try
			{
				return JSharp.Wrapper.Wrap(((System.ICloneable)m_impl).Clone());
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		public virtual bool IsMember(int userID)
		{
			try
			{
				return m_impl.isMember(userID);
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		/// <summary>
		/// bDescendants is passed to the SDK unchanged. The returned array is the SDK's own result,
		/// not a copy made here.
		/// </summary>
		public virtual int[] FetchMemberUserIDs(bool bDescendants)
		{
			try
			{
				return m_impl.fetchMemberUserIDs(bDescendants);
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		/// <summary>
		/// The argument is unwrapped by the implicit operator, so a null group reaches the SDK as
		/// null.
		/// </summary>
		public virtual bool IsEqualTo(Group group)
		{
			try
			{
				return m_impl.isEqualTo((com.quavavio.starteam.Group)group);
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		/// <summary>
		/// Unlike Clone, the SDK copy is wrapped directly as a Group.
		/// </summary>
		public virtual Group Copy()
		{
			try
			{
				return Group.Wrap(m_impl.copy());
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		public Server Server
		{
			get
			{
				try
				{
					return Server.Wrap(m_impl.getServer());
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public int ID
		{
			get
			{
				try
				{
					return m_impl.getID();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public bool IsDeleted
		{
			get
			{
				try
				{
					return m_impl.isDeleted();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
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
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}
	}
}
