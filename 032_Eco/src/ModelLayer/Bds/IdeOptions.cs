using System.Collections;

namespace Eco.ModelLayer.Bds
{
	/// <summary>
	/// The IDE options the model layer's code generation and synchronisation follow. An option
	/// not set (SetOption) has its default.
	/// </summary>
	public sealed class IdeOptions
	{
		private static readonly Hashtable options = new Hashtable();

		private IdeOptions() { }

		/// <summary>Sets an option by the name of its getter (e.g. "CSharpFilePerClass").</summary>
		public static void SetOption(string name, object value)
		{
			lock (options)
				options[name] = value;
		}

		private static bool GetBool(string name, bool defaultValue)
		{
			lock (options)
				return options.Contains(name) ? (bool)options[name] : defaultValue;
		}

		private static string GetString(string name, string defaultValue)
		{
			lock (options)
				return options.Contains(name) ? (string)options[name] : defaultValue;
		}

		/// <summary>Debug code in generated classes; off by default.</summary>
		public static bool GenerateDebugCode() { return GetBool("GenerateDebugCode", false); }
		/// <summary>The Delphi unit name pattern, {0} standing for the package or class; empty means "{0}Unit".</summary>
		public static string UnitNamePattern() { return GetString("UnitNamePattern", ""); }
		/// <summary>One Delphi unit per class rather than per package; off by default.</summary>
		public static bool DelphiFilePerClass() { return GetBool("DelphiFilePerClass", false); }
		/// <summary>One C# file per class rather than per package; off by default.</summary>
		public static bool CSharpFilePerClass() { return GetBool("CSharpFilePerClass", false); }
		/// <summary>The plural suffix new packages get.</summary>
		public static string DefaultPluralSuffix() { return GetString("DefaultPluralSuffix", "s"); }
		/// <summary>Update the code from the model after each compile; on by default.</summary>
		public static bool SyncOnCompile() { return GetBool("SyncOnCompile", true); }
		/// <summary>Update the code from the model before going to the source of an element; on by default.</summary>
		public static bool SyncOnGoto() { return GetBool("SyncOnGoto", true); }
		/// <summary>Update the code from the model while the IDE is idle; off by default.</summary>
		public static bool SyncOnIdle() { return GetBool("SyncOnIdle", false); }
	}
}
