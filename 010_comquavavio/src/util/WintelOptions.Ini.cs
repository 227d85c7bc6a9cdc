using System;

namespace com.quavavio.util
{
	/// <summary>
	/// Reading the workstation ID from the Connection Manager INI file.
	/// </summary>
	internal partial class WintelOptions
	{
		static WintelOptions()
		{
			// The key of the workstation ID in the INI file; its original text is lost, so this
			// name is chosen here, once.
			WORKSTATIONIDPROP = "WorkstationID";
		}

		/// <summary>
		/// The value of the first "WorkstationID=" line of the file (the key matched without
		/// regard to case, in any section), without surrounding blanks and braces; null when the
		/// file has no such line, the value is empty, or the file cannot be read.
		/// </summary>
		private static string readWSID(java.io.File iniFile)
		{
			string[] lines;
			try
			{
				lines = System.IO.File.ReadAllLines(iniFile.getPath());
			}
			catch (System.IO.IOException)
			{
				return null;
			}
			catch (UnauthorizedAccessException)
			{
				return null;
			}
			foreach (string line in lines)
			{
				int eq = line.IndexOf('=');
				if (eq <= 0)
					continue;
				if (!string.Equals(line.Substring(0, eq).Trim(), WORKSTATIONIDPROP, StringComparison.OrdinalIgnoreCase))
					continue;
				string value = line.Substring(eq + 1).Trim().TrimStart('{').TrimEnd('}').Trim();
				return value.Length == 0 ? null : value;
			}
			return null;
		}
	}
}
