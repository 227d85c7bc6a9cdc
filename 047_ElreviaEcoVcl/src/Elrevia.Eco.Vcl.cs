using Eco.Handles;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Eco.Vcl
{
	/// <summary>
	/// This class gives you methods for handling the Idle time - where idle
	/// time is the delay after user has performed some action.
	/// </summary>
	public abstract class VclFormsDequeuer
	{
		/// <summary>
		/// Only written under m_ActiveLock; the getter reads it without locking.
		/// </summary>
		private static bool m_Active = false;
		private static readonly object m_ActiveLock = new object();
		private VclFormsDequeuer()
		{
		}

		private static void OnIdle(object sender, ref bool Done)
		{
			ElementHandle.EnsureAllBindingLists();
		}

		/// <summary>
		/// Determines whether the objects in the handle dequeuer will be dequeued in idle time.
		/// </summary>
		public static bool Active
		{
			get
			{
				return m_Active;
			}
			set
			{
				if ( value == m_Active )
				{
					return;
				}
				// The unlocked check above only skips redundant calls; this second check under the
				// lock keeps two racing setters from both adding or both removing the handler.
				lock ( m_ActiveLock )
				{
					if ( value != m_Active )
					{
						if ( value )
						{
							// Each call here adds one more handler, so without the checks repeated
							// enabling would run the update several times per idle.
							Elrevia.Vcl.Units.Forms.Application.OnIdle += new TIdleEvent(OnIdle);
						}
						else
						{
							Elrevia.Vcl.Units.Forms.Application.OnIdle -= new TIdleEvent(OnIdle);
						}
					}
					m_Active = value;
				}
			}
		}
	}
}
