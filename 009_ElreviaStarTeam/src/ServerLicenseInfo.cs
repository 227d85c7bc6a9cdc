/*
 * Exposes read-only license counts from a wrapped SDK object: fixed and floating licenses, each as
 * a total and as the number still available. Each getter asks the SDK object at the moment of the
 * read and rethrows any java.lang.Throwable as the .NET exception from Wrapper.Wrap. Equality,
 * hashing and text come from the wrapped object.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
	using Elrevia.StarTeam.Util;
	
	public class ServerLicenseInfo : IWrapper
	{
		/// <summary>
		/// Calls SDKWrapper.Init before this type is first used.
		/// </summary>
		static ServerLicenseInfo()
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
		/// <summary>
		/// False for null or any other type; otherwise the argument is unwrapped and the two SDK
		/// objects are compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			ServerLicenseInfo wrapper = (obj as ServerLicenseInfo);
			return ((wrapper != null) && m_impl.Equals((com.quavavio.starteam.ServerLicenseInfo)wrapper));
		}
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}
		public static implicit operator com.quavavio.starteam.ServerLicenseInfo(ServerLicenseInfo arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}
		private com.quavavio.starteam.ServerLicenseInfo m_impl = null;
		public ServerLicenseInfo(com.quavavio.starteam.ServerLicenseInfo impl)
		{
			m_impl = impl;
		}
		/// <summary>
		/// Null in gives null out, so a missing SDK result stays null.
		/// </summary>
		public static ServerLicenseInfo Wrap(com.quavavio.starteam.ServerLicenseInfo impl)
		{
			return ((impl != null) ? new ServerLicenseInfo(impl) : null);
		}
		public int AvailableFixedLicenses
		{
			get
			{
				try
				{
					return m_impl.getAvailableFixedLicenses();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		public int AvailableFloatingLicenses
		{
			get
			{
				try
				{
					return m_impl.getAvailableFloatingLicenses();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		public int TotalFloatingLicenses
		{
			get
			{
				try
				{
					return m_impl.getTotalFloatingLicenses();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		public int TotalFixedLicenses
		{
			get
			{
				try
				{
					return m_impl.getTotalFixedLicenses();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
	}
}
