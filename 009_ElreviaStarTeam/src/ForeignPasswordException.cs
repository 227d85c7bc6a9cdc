/*
 * Wraps an SDK foreign-password exception so .NET code can read its fields as properties. The same
 * SDK object is passed to the ServerException base, so the inherited properties read from it as
 * well. Every getter here forwards to the wrapped object, and any java.lang.Throwable it raises is
 * converted by JSharp.Wrapper.Wrap and rethrown.
 */
using System;

using Elrevia.StarTeam.Util.JSharp;
using JSharp = Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class ForeignPasswordException: ServerException
	{
		/// <summary>
		/// Kept as the derived SDK type so the getters below can reach isVSS, isPVCS and the rest
		/// without a cast; the base class holds the same object under its own type.
		/// </summary>
		private com.quavavio.starteam.ForeignPasswordException m_impl = null;

		#region JSharp.IWrapper

			/// <summary>
			/// A null wrapper converts to null rather than throwing, so callers can pass an absent
			/// exception straight to SDK methods.
			/// </summary>
			public static implicit operator com.quavavio.starteam.ForeignPasswordException(ForeignPasswordException arg)
			{
				if (arg != null)
					return arg.m_impl;
				else
					return null;

			}

		#endregion JSharp.IWrapper

		public ForeignPasswordException(com.quavavio.starteam.ForeignPasswordException impl):
			base(impl)
		{
			m_impl = impl;
		}
		
		/// <summary>
		/// The null-tolerant factory: a null SDK exception gives null, while the constructor stores
		/// whatever it is given.
		/// </summary>
		public static ForeignPasswordException Wrap(com.quavavio.starteam.ForeignPasswordException impl)
		{
			if (impl != null)
				return new ForeignPasswordException(impl);
			else
				return null;
		}

		public bool IsVSS
		{
			get
			{
				try
				{
					return m_impl.isVSS();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		/// <summary>
		/// Returns the SDK's raw integer unchanged; no mapping to a .NET enum is done here.
		/// </summary>
		public int ProjectType
		{
			get
			{
				try
				{
					return m_impl.getProjectType();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public bool IsPVCS
		{
			get
			{
				try
				{
					return m_impl.isPVCS();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public string ConfigPath
		{
			get
			{
				try
				{
					return m_impl.getConfigPath();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}
	}
}
