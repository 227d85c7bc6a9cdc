using System;
using System.Collections.Generic;

namespace Eco.Design.WebUpdate
{
	/// <summary>The web update's record of which parts of the framework a developer uses.</summary>
	public sealed class UpdateManager
	{
		private static readonly Dictionary<string, int> usage = new Dictionary<string, int>();

		private UpdateManager()
		{
		}

		/// <summary>Counts one use of the feature with that tag ("VCL", "WIZ", ...).</summary>
		public static void IndicateUsage(string feature)
		{
			lock (usage)
			{
				int count;
				usage.TryGetValue(feature, out count);
				usage[feature] = count + 1;
			}
		}

		/// <summary>
		/// Looks for a newer release at the update address set in the IDE options ("UpdateUrl"), which
		/// answers with the newest version number; no address is set by default, and then nothing is asked.
		/// </summary>
		public static void CheckForUpdates(bool reportUpToDate)
		{
			string url = Eco.Handles.Design.EcoIdeOptions.GetOption("UpdateUrl");
			if (url.Length == 0)
				return;
			Version newest = new Version(new System.Net.WebClient().DownloadString(url).Trim());
			Version current = typeof(UpdateManager).Assembly.GetName().Version;
			if (newest > current)
				Eco.Handles.Design.MessageHelper.AddMessage("ECO " + newest + " is available (this is " + current + ").");
			else if (reportUpToDate)
				Eco.Handles.Design.MessageHelper.AddMessage("ECO " + current + " is up to date.");
		}
	}
}
