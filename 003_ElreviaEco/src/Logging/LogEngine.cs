/*
 * Lazily fetches the default logger once per process, using a double-checked lock so concurrent
 * first callers share one instance.
 */
using System;
using Eco.Internal.DefaultImpl;

namespace Eco.Logging
{
	public abstract class LogEngine
	{
		private static readonly Object m_HandlerLock = new Object();
		private static ILogger m_Handler = null;

		public static ILogger Handler()
		{
			if (m_Handler == null)
			{
				lock(m_HandlerLock)
				{
					if (m_Handler == null)
					{
						m_Handler = CoreGate.GetDefaultLogger();
					}
				}
			}
			return m_Handler;
		}
	}
}
