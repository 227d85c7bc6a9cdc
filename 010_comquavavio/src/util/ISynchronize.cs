using System;

namespace com.quavavio.util
{
	/// <summary>
	/// Shared by the code that keeps settings in sync with the INI files: a key in a section is
	/// written section name, PLACEHOLDER_BACKSLASH, key, as in "DirectoryOverrides\View:".
	/// </summary>
	public interface ISynchronize
	{
		/// <summary>
		/// Stands between a section name and a key in a settings key path.
		/// </summary>
		const string PLACEHOLDER_BACKSLASH = "\\";
	}
}
