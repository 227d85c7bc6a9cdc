using System;

namespace Elrevia.Studio.StarTeam
{
	/// <summary>
	/// The plug-in's texts by key. No resource table of the plug-in is in the sources, so a key
	/// resolves to itself.
	/// </summary>
	public class GlobalResources
	{
		public static string GetString(string key)
		{
			return key;
		}
	}
}
