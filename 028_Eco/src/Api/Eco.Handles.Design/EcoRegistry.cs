using System;
using Microsoft.Win32;

namespace Eco.Handles.Design
{
	/// <summary>Where the framework is installed, as its setup wrote it into the registry.</summary>
	public sealed class EcoRegistry
	{
		private EcoRegistry()
		{
		}

		/// <summary>The install folder; empty when the framework's setup did not run on this machine.</summary>
		public static string EcoInstallDir
		{
			get
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\ECO"))
					return key == null ? "" : Convert.ToString(key.GetValue("InstallDir", ""));
			}
		}
	}
}
