using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Eco.Handles.Design
{
	/// <summary>
	/// The developer's options of the framework's IDE tools (always show the ECO menu, validate after
	/// a build, the wizards' last choices), kept in the current user's registry.
	/// </summary>
	public sealed class EcoIdeOptions
	{
		private const string OptionsKey = @"Software\ECO\Options";
		private static Dictionary<string, string> options;

		private EcoIdeOptions()
		{
		}

		private static Dictionary<string, string> Options
		{
			get
			{
				if (options == null)
				{
					options = new Dictionary<string, string>();
					using (RegistryKey key = Registry.CurrentUser.OpenSubKey(OptionsKey))
						if (key != null)
							foreach (string name in key.GetValueNames())
								options[name] = Convert.ToString(key.GetValue(name));
				}
				return options;
			}
		}

		public static bool AlwaysShowEcoMenu()
		{
			return GetOptionBool("AlwaysShowEcoMenu");
		}

		public static bool ValidatePostCompile()
		{
			return GetOptionBool("ValidatePostCompile");
		}

		/// <summary>What the wizards add to a class name to name a collection of it.</summary>
		public static string DefaultPluralSuffix()
		{
			string value;
			return Options.TryGetValue("DefaultPluralSuffix", out value) ? value : "s";
		}

		/// <summary>A text option; empty when it is not set.</summary>
		public static string GetOption(string name)
		{
			string value;
			return Options.TryGetValue(name, out value) ? value : "";
		}

		public static bool GetOptionBool(string name)
		{
			return GetOptionBool(name, false);
		}

		public static bool GetOptionBool(string name, bool defaultValue)
		{
			string value;
			return Options.TryGetValue(name, out value) ? bool.Parse(value) : defaultValue;
		}

		public static int GetOptionInt(string name)
		{
			string value;
			return Options.TryGetValue(name, out value) ? int.Parse(value) : 0;
		}

		public static void SetOptionBool(string name, bool value)
		{
			Options[name] = value.ToString();
		}

		public static void SetOptionInt(string name, int value)
		{
			Options[name] = value.ToString();
		}

		public static void SaveSettingsToRegistry()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(OptionsKey))
				foreach (KeyValuePair<string, string> option in Options)
					key.SetValue(option.Key, option.Value);
		}
	}
}
