/*
 * Wraps an SDK license-usage object so .NET callers can read its two reports as byte arrays. Each
 * report getter calls the SDK, converts the returned array with the explicit conversion on
 * SByteArrayAdapter, and rethrows any java.lang.Throwable as the exception that Wrapper.Wrap
 * builds for it.
 */
namespace Elrevia.StarTeam
{
	using System;
	using com.quavavio.starteam;
	using Elrevia.StarTeam.Util.JSharp;

	public class LicenseUsage : IWrapper
	{
		/// <summary>
		/// Runs SDKWrapper.Init once, before any member of this type is first used.
		/// </summary>
		static LicenseUsage() { SDKWrapper.Init(); }

		object IWrapper.Unwrap() { return m_impl; }

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals(object obj)
		{
			LicenseUsage o = obj as LicenseUsage;
			// The other wrapper is turned back into its SDK object by the implicit operator below,
			// so the SDK objects decide equality, not wrapper identity.
			return o != null && m_impl.Equals((com.quavavio.starteam.LicenseUsage)o);
		}

		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.LicenseUsage(LicenseUsage arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}

		private com.quavavio.starteam.LicenseUsage m_impl = null;
		public LicenseUsage(com.quavavio.starteam.LicenseUsage impl)
		{
			m_impl = impl;
		}
		public static LicenseUsage Wrap(com.quavavio.starteam.LicenseUsage impl)
		{
			// A null SDK object maps to a null wrapper rather than to a wrapper holding null.
			return ((impl == null) ? null : new LicenseUsage(impl));
		}
		public byte[] FormattedReport
		{
			get
			{
				try
				{
					return (byte[])new SByteArrayAdapter(m_impl.getFormattedReport());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public byte[] EncryptedReport
		{
			get
			{
				try
				{
					return (byte[])new SByteArrayAdapter(m_impl.getEncryptedReport());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
