/*
 * Wraps one end of an SDK link so .NET code can read where that end points: item, view, folder and
 * object IDs, revision, pin state, type and dot notation. Every property forwards to the SDK
 * endpoint on each read, and any java.lang.Throwable is rethrown as the exception Wrapper.Wrap
 * returns. Item and Type come back as wrappers built by their Wrap methods.
 */
namespace Elrevia.StarTeam
{
	using System;
	using com.quavavio.starteam;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	public class LinkEndpoint : IWrapper
	{
		/// <summary>
		/// Runs SDKWrapper.Init before this type is first used.
		/// </summary>
		static LinkEndpoint() { SDKWrapper.Init(); }

		object IWrapper.Unwrap() { return m_impl; }

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals(object obj)
		{
			LinkEndpoint o = obj as LinkEndpoint;
			// The other endpoint is converted to its SDK object, so the SDK's Equals decides
			// equality; GetHashCode delegates the same way to stay consistent.
			return o != null && m_impl.Equals((com.quavavio.starteam.LinkEndpoint)o);
		}

		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.LinkEndpoint(LinkEndpoint arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}

		private com.quavavio.starteam.LinkEndpoint m_impl = null;
		public LinkEndpoint(com.quavavio.starteam.LinkEndpoint impl)
		{
			m_impl = impl;
		}
		public static LinkEndpoint Wrap(com.quavavio.starteam.LinkEndpoint impl)
		{
			// Maps a null SDK endpoint to null instead of building an empty wrapper.
			return ((impl == null) ? null : new LinkEndpoint(impl));
		}
		public string DotNotation
		{
			get
			{
				try
				{
					return m_impl.getDotNotation();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public Type Type
		{
			get
			{
				try
				{
					return Type.Wrap(m_impl.getType());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int ItemID
		{
			get
			{
				try
				{
					return m_impl.getItemID();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int RevisionNumber
		{
			get
			{
				try
				{
					return m_impl.getRevisionNumber();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FolderObjectID
		{
			get
			{
				try
				{
					return m_impl.getFolderObjectID();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public bool IsPinned
		{
			get
			{
				try
				{
					return m_impl.isPinned();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int ViewID
		{
			get
			{
				try
				{
					return m_impl.getViewID();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int ObjectID
		{
			get
			{
				try
				{
					return m_impl.getObjectID();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public Item Item
		{
			get
			{
				try
				{
					// Wraps the SDK item on every read; a null SDK item comes back as null.
					return Item.Wrap(m_impl.getItem());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public string DebugString
		{
			get
			{
				try
				{
					return m_impl.toDebugString();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
