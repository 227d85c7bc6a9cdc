// Stand-in for the IDE host's Open Tools API (Elrevia.Studio.ToolsAPI): the members the framework's source model calls
// -- project file, personality and files, opening modules, a module's CodeDom file and its generator options,
// the host's bin directory, and the personality names. Declarations of the called members.
using System;

namespace Elrevia.Studio.ToolsAPI
{
	public partial interface IOTAModuleInfo
	{
		/// <summary>The module's file name.</summary>
		string FileName { get; }
	}

	public partial interface IOTAProject
	{
		/// <summary>The project file's path.</summary>
		string FileName { get; }

		/// <summary>The project's personality, one of OTAIDEPersonalities.</summary>
		string Personality { get; }

		/// <summary>Adds a file (a unit or an assembly reference) to the project.</summary>
		void AddFile(string fileName);
	}

	public partial interface IOTAModuleServices
	{
		/// <summary>Opens the module of the file; null when it cannot.</summary>
		IOTAModule OpenModule(string fileName);

		/// <summary>The open module of the file, or null.</summary>
		IOTAModule FindModule(string fileName);
	}

	/// <summary>How the host's CodeDom generator formats the source it writes.</summary>
	public interface IOTACodeDomGeneratorOptions
	{
		bool BlankLinesBetweenMembers { get; }

		string BracingStyle { get; }

		bool ElseOnClosing { get; }

		string IndentString { get; }

		bool CaseSensitive { get; }
	}

	/// <summary>A module's source as a CodeDom tree that can be written back.</summary>
	public interface IOTACodeDomFile
	{
		/// <summary>The module's CodeCompileUnit.</summary>
		System.CodeDom.CodeObject GetDom();

		/// <summary>Writes the tree back to the module's source; options null for the host's default.</summary>
		void WriteDom(System.CodeDom.CodeObject dom, IOTACodeDomGeneratorOptions options);
	}

	/// <summary>The host's general services.</summary>
	public partial interface IOTAService
	{
		/// <summary>The host's bin directory.</summary>
		string BinDirectory { get; }
	}

	/// <summary>The names of the host's personalities.</summary>
	public static class OTAIDEPersonalities
	{
		public const string sDelphiDotNetPersonality = "DelphiDotNet.Personality";
		public const string sCSharpPersonality = "CSharp.Personality";
	}
}

namespace Elrevia.Studio.Languages
{
	using Elrevia.SCI;
	using Elrevia.Studio.ToolsAPI;

	/// <summary>A project's language service: its source model and the CodeDom files of its modules.</summary>
	public interface IProject
	{
		/// <summary>The CodeDom file of a module of the project.</summary>
		IOTACodeDomFile GetDomFile(IOTAModule module);

		/// <summary>Brings the source model up to date with the sources.</summary>
		void SynchronizeModel();

		/// <summary>The project's source model.</summary>
		SciProject GetSciProject();
	}
}
