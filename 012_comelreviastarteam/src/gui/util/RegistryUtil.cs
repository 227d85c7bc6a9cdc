/*
 * Reads a string value from the Windows registry by walking a backslash-separated key path one
 * subkey at a time, starting from one of three hive roots chosen by an integer code. A missing
 * hive, subkey or value gives null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Windows.Forms;
namespace com.elrevia.starteam.gui.util{
using com.elrevia.starteam.util;
using com.quavavio.starteam;
using com.quavavio.util;

/// <summary> A strictly WIN32 class that reads in values from the Windows registry
/// 
/// </summary>
public class RegistryUtil
{
	public const int HKEY_CLASSES_ROOT = 1;
	public const int HKEY_CURRENT_USER = 2;
	public const int HKEY_LOCAL_MACHINE = 3;
	
	/// <summary> Returns a specific key value from the registry
	/// 
	/// </summary>
	public static String getStringKey(int regBase, String keyPath, String keyName)
	{
		Microsoft.Win32.RegistryKey key = null;
		if (regBase == HKEY_CLASSES_ROOT)
			key = Microsoft.Win32.Registry.ClassesRoot;
		else if (regBase == HKEY_CURRENT_USER)
			key = Microsoft.Win32.Registry.CurrentUser;
		else if (regBase == HKEY_LOCAL_MACHINE)
			key = Microsoft.Win32.Registry.LocalMachine;
		// An unrecognised regBase leaves key null, so the method returns null.
		if (key != null)
		{
			Microsoft.Win32.RegistryKey subkey = key;
			// The tokenizer skips empty segments, so doubled or leading backslashes add no step,
			// and an empty path reads the value straight from the hive root.
			java.util.StringTokenizer st = new java.util.StringTokenizer(keyPath, "\\");
			String[] dirs = new String[st.countTokens()];
			int i;
			for (i = 0; st.hasMoreTokens(); i++)
				dirs[i] = st.nextToken();
			for (i = 0; i < dirs.Length; i++)
			{
				subkey = findKey(dirs[i], subkey);
				if (subkey == null)
					return null;
			}
			System.Object o = subkey.GetValue(keyName);
			// Only a string value can be returned; a value of any other registry type makes the
			// cast throw.
			if (o != null)
				return (String) o;
		}
		return null;
	}
	private static Microsoft.Win32.RegistryKey findKey(String key, Microsoft.Win32.RegistryKey parent)
	{
		// Names must match exactly, case included, and the matching subkey is opened read-only.
		String[] names = parent.GetSubKeyNames();
		for (int i = 0; i < names.Length; i++)
			if (names[i].Equals(key))
				return parent.OpenSubKey(names[i]);
		return null;
	}
}
}
