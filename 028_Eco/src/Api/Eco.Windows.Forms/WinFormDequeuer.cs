using System;
using System.Windows.Forms;
using Eco.Handles;

namespace Eco.Windows.Forms
{
	/// <summary>
	/// Runs the handles' queued display work when the WinForms application is idle (the
	/// counterpart of the VCL dequeuer for WinForms programs and the IDE's windows).
	/// </summary>
	public sealed class WinFormDequeuer
	{
		private static bool active;
		private static readonly object activeLock = new object();

		private WinFormDequeuer()
		{
		}

		private static void OnIdle(object sender, EventArgs e)
		{
			ElementHandle.EnsureAllBindingLists();
		}

		/// <summary>Whether the queued objects are dequeued at idle time; switching on twice adds the work once.</summary>
		public static bool Active
		{
			get { return active; }
			set
			{
				lock (activeLock)
				{
					if (value == active)
						return;
					if (value)
						Application.Idle += new EventHandler(OnIdle);
					else
						Application.Idle -= new EventHandler(OnIdle);
					active = value;
				}
			}
		}
	}
}
