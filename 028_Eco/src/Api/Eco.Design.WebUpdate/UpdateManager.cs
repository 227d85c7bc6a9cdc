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
	}
}
