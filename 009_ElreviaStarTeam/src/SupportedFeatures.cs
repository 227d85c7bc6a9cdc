namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
	using Elrevia.StarTeam.Util;
	
	/// <summary>
	/// Which optional features the connected server offers; each answer is read from the library
	/// object when asked.
	/// </summary>
	public class SupportedFeatures : IWrapper
	{
		/// <summary>
		/// The static constructor runs SDKWrapper.Init once, before the first instance is made or
		/// any static member is used.
		/// </summary>
		static SupportedFeatures()
		{
			SDKWrapper.Init();
		}
		/// <summary>
		/// Gives back the wrapped library object itself, so callers going through IWrapper get the
		/// same instance this wrapper holds.
		/// </summary>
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
			SupportedFeatures wrapper = (obj as SupportedFeatures);
			// The argument is converted to its library object and compared there, so two wrappers
			// around equal library objects are equal. Any other type of argument, or null, gives
			// false.
			return ((wrapper != null) && m_impl.Equals((com.quavavio.starteam.SupportedFeatures)wrapper));
		}
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}
		public static implicit operator com.quavavio.starteam.SupportedFeatures(SupportedFeatures arg)
		{
			// A null wrapper converts to null, so callers can pass an optional wrapper straight to
			// library calls.
			return ((arg == null) ? null : arg.m_impl);
		}
		private com.quavavio.starteam.SupportedFeatures m_impl = null;
		public SupportedFeatures(com.quavavio.starteam.SupportedFeatures impl)
		{
			m_impl = impl;
		}
		public static SupportedFeatures Wrap(com.quavavio.starteam.SupportedFeatures impl)
		{
			// A null library object gives a null wrapper rather than a wrapper around null.
			return ((impl != null) ? new SupportedFeatures(impl) : null);
		}
		public bool HasLabelLocking
		{
			get
			{
				try
				{
					return m_impl.hasLabelLocking();
				}
				catch (java.lang.Throwable e)
				{
					// Every library Throwable, checked or not, is rethrown as the exception
					// Wrapper.Wrap makes. Each property and Verify method below follows this same
					// pattern.
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasServerShutdown
		{
			get
			{
				try
				{
					return m_impl.hasServerShutdown();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasServerLockStatus
		{
			get
			{
				try
				{
					return m_impl.hasServerLockStatus();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasServerExclusiveLock
		{
			get
			{
				try
				{
					return m_impl.hasServerExclusiveLock();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasReconnect
		{
			get
			{
				try
				{
					return m_impl.hasReconnect();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool SupportsConcurrentLicensing
		{
			get
			{
				try
				{
					return m_impl.supportsConcurrentLicensing();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasServerCommandStats
		{
			get
			{
				try
				{
					return m_impl.hasServerCommandStats();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasMergeService
		{
			get
			{
				try
				{
					return m_impl.hasMergeService();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasLabelCopy
		{
			get
			{
				try
				{
					return m_impl.hasLabelCopy();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasNativeIIVault
		{
			get
			{
				try
				{
					return m_impl.hasNativeIIVault();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool IsServerLocalized
		{
			get
			{
				try
				{
					return m_impl.isServerLocalized();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasNewAuditProperties
		{
			get
			{
				try
				{
					return m_impl.hasNewAuditProperties();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasGroupMembers
		{
			get
			{
				try
				{
					return m_impl.hasGroupMembers();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasFileExecutablePermission
		{
			get
			{
				try
				{
					return m_impl.hasFileExecutablePermission();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasCustomTranslations
		{
			get
			{
				try
				{
					return m_impl.hasCustomTranslations();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasSecureDirectoryService
		{
			get
			{
				try
				{
					return m_impl.hasSecureDirectoryService();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool HasNOTQueryOperator
		{
			get
			{
				try
				{
					return m_impl.hasNOTQueryOperator();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		/// <summary>
		/// Returns normally when the server has the feature. Otherwise the library's refusal comes
		/// back wrapped like any other error.
		/// </summary>
		public void VerifyHasLabelLocking()
		{
			try
			{
				m_impl.verifyHasLabelLocking();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public void VerifyHasServerShutdown()
		{
			try
			{
				m_impl.verifyHasServerShutdown();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public void VerifyHasServerLockStatus()
		{
			try
			{
				m_impl.verifyHasServerLockStatus();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public void VerifyHasServerExclusiveLock()
		{
			try
			{
				m_impl.verifyHasServerExclusiveLock();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public void VerifyHasReconnect()
		{
			try
			{
				m_impl.verifyHasReconnect();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public void VerifyHasConcurrentLicensing()
		{
			try
			{
				m_impl.verifyHasConcurrentLicensing();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public void VerifyHasServerCommandStats()
		{
			try
			{
				m_impl.verifyHasServerCommandStats();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public void VerifyHasMergeService()
		{
			try
			{
				m_impl.verifyHasMergeService();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public void VerifyHasLabelCopy()
		{
			try
			{
				m_impl.verifyHasLabelCopy();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		public void VerifyHasNOTQueryOperator()
		{
			try
			{
				m_impl.verifyHasNOTQueryOperator();
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
	}
}
