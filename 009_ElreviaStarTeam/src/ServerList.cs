/*
 * Wraps an SDK list of server records and adds file persistence: LoadFrom and SaveTo hand the SDK
 * a FileAdapter built from a FileInfo, and DefaultFile turns the SDK's default file back into a
 * FileInfo through the same adapter. Records go in as ServerInfo wrappers unwrapped by their
 * implicit operator and come out wrapped again. Each call forwards to the SDK and rethrows
 * java.lang.Throwable as the .NET exception from Wrapper.Wrap.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
	using Elrevia.StarTeam.Util;
	
	public class ServerList : IWrapper
	{
		static ServerList()
		{
			SDKWrapper.Init();
		}
		object IWrapper.Unwrap()
		{
			return m_impl;
		}
		public override String ToString()
		{
			return m_impl.ToString();
		}
		public override bool Equals(object obj)
		{
			ServerList wrapper = (obj as ServerList);
			return ((wrapper != null) && m_impl.Equals((com.quavavio.starteam.ServerList)wrapper));
		}
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}
		public static implicit operator com.quavavio.starteam.ServerList(ServerList arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}
		private com.quavavio.starteam.ServerList m_impl = null;
		public ServerList(com.quavavio.starteam.ServerList impl)
		{
			m_impl = impl;
		}
		public static ServerList Wrap(com.quavavio.starteam.ServerList impl)
		{
			return ((impl != null) ? new ServerList(impl) : null);
		}
		/// <summary>
		/// Creates a new SDK list object for this wrapper to own.
		/// </summary>
		public ServerList()
		{
			m_impl = new com.quavavio.starteam.ServerList();
		}
		public virtual void SaveTo(System.IO.FileInfo file)
		{
			try
			{
				m_impl.saveTo(new FileAdapter(file));
			}
			catch (java.lang.Throwable e)
			{
				throw ((Exception)Wrapper.Wrap(e));
			}
		}
		/// <summary>
		/// ServerInfo.Wrap turns a null SDK result into null, so callers get null when no record
		/// comes back for the description.
		/// </summary>
		public virtual ServerInfo Find(System.String description)
		{
			try
			{
				return ServerInfo.Wrap(m_impl.find(description));
			}
			catch (java.lang.Throwable e)
			{
				throw ((Exception)Wrapper.Wrap(e));
			}
		}
		public virtual bool DescriptionExists(System.String description)
		{
			try
			{
				return m_impl.descriptionExists(description);
			}
			catch (java.lang.Throwable e)
			{
				throw ((Exception)Wrapper.Wrap(e));
			}
		}
		/// <summary>
		/// The argument is unwrapped first, so a null ServerInfo reaches the SDK as null.
		/// </summary>
		public virtual bool Contains(ServerInfo info)
		{
			try
			{
				return m_impl.contains((com.quavavio.starteam.ServerInfo)info);
			}
			catch (java.lang.Throwable e)
			{
				throw ((Exception)Wrapper.Wrap(e));
			}
		}
		public virtual void RemoveServer(ServerInfo info)
		{
			try
			{
				m_impl.removeServer((com.quavavio.starteam.ServerInfo)info);
			}
			catch (java.lang.Throwable e)
			{
				throw ((Exception)Wrapper.Wrap(e));
			}
		}
		public virtual void AddServer(ServerInfo info)
		{
			try
			{
				m_impl.addServer((com.quavavio.starteam.ServerInfo)info);
			}
			catch (java.lang.Throwable e)
			{
				throw ((Exception)Wrapper.Wrap(e));
			}
		}
		public virtual void LoadFrom(System.IO.FileInfo file)
		{
			try
			{
				m_impl.loadFrom(new FileAdapter(file));
			}
			catch (java.lang.Throwable e)
			{
				throw ((Exception)Wrapper.Wrap(e));
			}
		}
		public virtual void RemoveAll()
		{
			try
			{
				m_impl.removeAll();
			}
			catch (java.lang.Throwable e)
			{
				throw ((Exception)Wrapper.Wrap(e));
			}
		}
		/// <summary>
		/// Each read builds a new collection around the array the SDK returns; a null array gives
		/// null.
		/// </summary>
		public ServerInfoCollection Servers
		{
			get
			{
				try
				{
					return ServerInfoCollection.Wrap(m_impl.getServers());
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		/// <summary>
		/// Same wrapping as Servers, over the array from getSocketBasedServers.
		/// </summary>
		public ServerInfoCollection SocketBasedServers
		{
			get
			{
				try
				{
					return ServerInfoCollection.Wrap(m_impl.getSocketBasedServers());
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		/// <summary>
		/// Static, so it needs no instance; the FileAdapter built from the SDK file is returned as
		/// a FileInfo.
		/// </summary>
		public static System.IO.FileInfo DefaultFile
		{
			get
			{
				try
				{
					return new FileAdapter(com.quavavio.starteam.ServerList.getDefaultFile());
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
	}
}
