/*
 * Fetches string resources by key through the inherited GetString, passing this class's type.
 */
using System.Data.OleDb;
using Eco.Globalization;

namespace Eco.Persistence.Bdp
{
	public sealed class BdpStringRes : StringResources
	{		
		internal static string InternalGetString(string key)
		{
			return GetString(typeof(BdpStringRes),key);
		}
	}
}
