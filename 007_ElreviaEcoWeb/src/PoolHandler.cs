/*
 * Reads the pool settings from appSettings and keeps a single EcoSpacePool in application state.
 * The pool is created on first use, and every pooled instance is deactivated when the application
 * instance is disposed. Enabled reads the MaxPool setting once and caches whether pooling is on.
 */
using System;
using System.Configuration;
using System.Web;

namespace Eco.Web
{
	internal class PoolHandler
	{
		private const string PoolKey = "Elrevia.Eco.EcoSpacePool";
		
		private const string PoolingEnabledKey = "Elrevia.Eco.PoolingEnabled";

		public const string MaxPoolKey = "Elrevia.Eco.Web.MaxPool";
		public const string MaxAgeKey = "Elrevia.Eco.Web.MaxAge";

		public static bool Enabled
		{
			get
			{
				object enabled = HttpContext.Current.Application[PoolingEnabledKey];
				if (enabled != null)
				{
					return (bool)enabled;
				}

				// Pooling is on only when MaxPool parses to a positive number, so a missing or
				// invalid setting turns it off; the result is cached in application state.
				bool isEnabled = GetIntKey(MaxPoolKey) > 0;

				HttpContext.Current.Application[PoolingEnabledKey] = isEnabled;

				return isEnabled;
			}
		}

		/// <summary>
		/// Missing, non-numeric and out-of-range values all give 0.
		/// </summary>
		public static int GetIntKey(string key)
		{
			string maxPool = ConfigurationSettings.AppSettings[key];
			if (maxPool == null)
			{
				return 0;
			}

			try
			{
				return int.Parse(maxPool);
			}
			catch (FormatException)
			{
			}
			catch (OverflowException)
			{
			}

			return 0;
		}

		private static void ApplicationDisposed(object sender, EventArgs e)
		{
			EcoSpacePool pool = (EcoSpacePool)HttpContext.Current.Application[PoolKey];
			if (pool != null)
			{
				pool.RemoveAndDeactiveateAll();
			}
		}

		public static EcoSpacePool GetPool()
		{
			EcoSpacePool pool = (EcoSpacePool)HttpContext.Current.Application[PoolKey];

			// First checks without the lock, then checks again after Application.Lock, so
			// concurrent first requests still create only one pool.
			if (pool == null)
			{
				int maxPool = GetIntKey(MaxPoolKey);
				int maxAge = GetIntKey(MaxAgeKey);

				HttpContext.Current.Application.Lock();

				pool = (EcoSpacePool)HttpContext.Current.Application[PoolKey];

				if (pool == null)
				{
					pool = new EcoSpacePool(maxPool, maxAge);

					HttpContext.Current.Application[PoolKey] = pool;

					// On disposal the handler deactivates every instance left in the pool.
					HttpContext.Current.ApplicationInstance.Disposed += ApplicationDisposed;
				}

				HttpContext.Current.Application.UnLock();
			}

			return pool;
		}
	}
}
