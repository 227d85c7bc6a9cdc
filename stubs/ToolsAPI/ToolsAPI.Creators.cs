// Stand-in for the IDE host's Open Tools API (Elrevia.Studio.ToolsAPI): the creators an add-in hands the host to
// make a new module (a source file and its optional form and interface files), the file contents they give, and
// the module services that make the module. Declarations of the called members.
using System;

namespace Elrevia.Studio.ToolsAPI
{
	/// <summary>The source of a new file, as a creator gives it to the host.</summary>
	public interface IOTAFile
	{
		string Source { get; }

		DateTime Age { get; }
	}

	/// <summary>What the host asks every creator.</summary>
	public interface IOTACreator
	{
		/// <summary>One of OTACreatorTypes, or empty for a creator that gives its own files.</summary>
		string CreatorType { get; }

		bool Existing { get; }

		string FileSystem { get; }

		/// <summary>The project (or module) the new module joins; null for none.</summary>
		IOTAModule Owner { get; }

		bool Unnamed { get; }
	}

	/// <summary>A creator of a module: its file names and the sources of its implementation, interface and form files.</summary>
	public interface IOTAModuleCreator : IOTACreator
	{
		string AncestorName { get; }

		string ImplFileName { get; }

		string IntfFileName { get; }

		string FormName { get; }

		bool MainForm { get; }

		bool ShowForm { get; }

		bool ShowSource { get; }

		IOTAFile NewFormFile(string formIdent, string ancestorIdent);

		IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent);

		IOTAFile NewIntfSource(string moduleIdent, string formIdent, string ancestorIdent);
	}

	public partial interface IOTAModuleServices
	{
		/// <summary>Makes the module the creator describes and returns it.</summary>
		IOTAModule CreateModule(IOTACreator creator);

		/// <summary>The active project, or null.</summary>
		IOTAProject ActiveProject { get; }
	}
}
