// Members of the partial class in DirectoryOverrides.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.ms.vjsharp.lang;

	public partial class DirectoryOverrides
	{
		/// <summary>
		/// Records one override. The key is the server GUID followed by a separator and the view
		/// or folder ID ("{guid}\12"); the map of each server is keyed by its GUID in lower case,
		/// as getViewOverrideMap and getFolderOverrideMap look it up. A key with no ID is ignored.
		/// </summary>
		private void addToCached(object category, string key, string value, java.util.Hashtable globalMap)
		{
			int end = key.Length;
			int start = end;
			while (start > 0 && char.IsDigit(key[start - 1]))
			{
				start--;
			}
			if (start == end || start == 0)
			{
				return;
			}
			int id = java.lang.Integer.parseInt(key.Substring(start));
			string guid = key.Substring(0, start);
			if (guid.EndsWith(com.quavavio.util.ISynchronize.PLACEHOLDER_BACKSLASH))
			{
				guid = guid.Substring(0, guid.Length - com.quavavio.util.ISynchronize.PLACEHOLDER_BACKSLASH.Length);
			}
			else
			{
				guid = guid.Substring(0, guid.Length - 1);
			}
			guid = StringImpl.toLowerCase(guid);
			OverrideMap map = (OverrideMap)globalMap.get(guid);
			if (map == null)
			{
				map = new OverrideMap(10);
				globalMap.put(guid, map);
			}
			if (category == CATEGORY_PATH)
			{
				map.setPathOverride(id, value);
				map.setPathOverrideEnabled(id, true);
			}
			else if (category == CATEGORY_EOL)
			{
				map.setEOLOverride(id, value);
				map.setEOLOverrideEnabled(id, true);
			}
			else if (category == CATEGORY_CASE)
			{
				map.setCaseSensitivityOverride(id, isTrue(value));
				map.setCaseSensitivityOverrideEnabled(id, true);
			}
			else if (category == CATEGORY_VISIBLE)
			{
				map.setVisibleOverride(id, isTrue(value));
			}
		}

		internal partial class OverridesConfigParser
		{
			internal OverridesConfigParser(DirectoryOverrides outer)
			{
				m_outer = outer;
			}
		}

		private static bool isTrue(string value)
		{
			return value.Equals("1") || StringImpl.equalsIgnoreCase(value, "true") || StringImpl.equalsIgnoreCase(value, "yes");
		}
	}
}
