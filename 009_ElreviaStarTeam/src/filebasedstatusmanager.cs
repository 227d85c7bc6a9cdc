using System;
using Elrevia.StarTeam.Util.JSharp;
using JSharp = Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// Managed wrapper over the library's file-based sync cache. Library throwables are rethrown as
	/// .NET exceptions, and identity follows the wrapped object.
	/// </summary>
	public class FileBasedStatusManager : Elrevia.StarTeam.Util.JSharp.IWrapper
	{
		/// <summary>
		/// Runs SDKWrapper.Init once, before the first use of this type, so the library is
		/// initialized before any member can call it.
		/// </summary>
		static FileBasedStatusManager()
		{
			SDKWrapper.Init();
		}

		object IWrapper.Unwrap()
		{
			return m_impl;
		}

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals(object obj)
		{
			FileBasedStatusManager imWrapObj = obj as FileBasedStatusManager;
			// Equality compares the wrapped objects, so two wrappers around the same manager are
			// equal. This keeps Equals consistent with GetHashCode.
			return imWrapObj != null && m_impl.Equals((com.quavavio.starteam.FileBasedStatusManager)imWrapObj);
		}

		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}


		public static implicit operator com.quavavio.starteam.FileBasedStatusManager(FileBasedStatusManager arg)
		{
			return arg != null ? arg.m_impl : null;
		}

		private com.quavavio.starteam.FileBasedStatusManager m_impl = null;

		public FileBasedStatusManager(com.quavavio.starteam.FileBasedStatusManager impl)
		{
			m_impl = impl;
		}

		public static FileBasedStatusManager Wrap(com.quavavio.starteam.FileBasedStatusManager impl)
		{
			return impl != null ? new FileBasedStatusManager(impl) : null;
		}

		/// <summary>
		/// remove the sync info from the cache
		/// </summary>
		/// <param name="file">file to remove sync info for</param>
		/// <param name="cs">true if in the .CS branch</param>
		public virtual void DeleteFileSyncInfo(System.IO.FileInfo file, bool cs)
		{
			try
			{
				// cs selects which branch the record is removed from. Passing the wrong branch
				// leaves the other record in place.
				m_impl.deleteFileSyncInfo(new JSharp.FileAdapter(file), cs);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// put the sync info in the cache
		/// </summary>
		/// <param name="file">file name to save sync info for</param>
		/// <param name="rec">record to store</param>
		/// <param name="cs">true if in the .CS branch</param>
		public virtual void SetFileSyncInfo(System.IO.FileInfo file, FileSyncInfo rec, bool cs)
		{
			try
			{
				// The record is adapted before storing. The cs flag must match the branch that
				// later reads are done from.
				m_impl.setFileSyncInfo(new JSharp.FileAdapter(file), new FileSyncInfoAdapter(rec), cs);
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// get the sync info for a file
		/// </summary>
		/// <param name="file">file to get info for</param>
		/// <param name="cs">true if the file is read only (e.g. the .CF folder)</param>
		/// <returns>FileSyncInfo or null if info for the file is not in the cache</returns>
		public virtual FileSyncInfo GetFileSyncInfo(System.IO.FileInfo file, bool cs)
		{
			try
			{
				// A cache miss from the library is returned as null; any other result is wrapped.
				var info = m_impl.getFileSyncInfo(new JSharp.FileAdapter(file), cs);
				return info != null ? new FileSyncInfoAdapter(info) : null;
			}
			catch (global::java.lang.Throwable t)
			{
				throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// Determines whether the manager is in per-folder mode or not.
		/// </summary>
		/// <value>
		/// A bool value indicating whether the specific FileBasedStatusManager is per folder or not.
		/// </value>
		public bool IsPerFolder
		{
			get
			{
				try
				{
					return m_impl.isPerFolder();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Determines whether the manager is in central mode or not.
		/// </summary>
		/// <value>
		/// A bool value indicating whether the specific FileBasedStatusManager is central.
		/// </value>
		public bool IsCentral
		{
			get
			{
				try
				{
					return m_impl.isCentral();
				}
				catch (global::java.lang.Throwable t)
				{
					throw (global::System.Exception)JSharp.Wrapper.Wrap(t);
				}
			}
		}
	}
}
