using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace Eco.Ide
{
	/// <summary>An IDE project, as the host-neutral ECO tools see it.</summary>
	public interface IIdeProject
	{
		string FileName { get; }
		string DefaultNamespace { get; }
		bool IsEcoProject { get; }
		bool IsWinformProject { get; }
		/// <summary>The project's source files (IIdeFile) that have a CodeDOM.</summary>
		ICollection GetCodeFiles();
		/// <summary>The AssemblyName of each assembly the project refers to.</summary>
		ICollection GetReferredAssemblies();
		ITypeResolutionService GetTypeResolutionService();
		bool ContainsFile(string fileName);
		bool ContainsEcopkgFile();
		IIdeFile AddNewSourceFile(string fileName, string content);
		IIdeFile AddNewTextFile(string fileName, string content);
		void AddReferencedAssembly(string assemblyName);
		bool CompileProject();
		/// <summary>The types of the project's modules that the filter accepts.</summary>
		IList<Type> GetFilteredTypes(ITypeFilter filter);
		event RenamedEventHandler FileRenamed;
		event NamedEventHandler FileRemoved;
	}
}
