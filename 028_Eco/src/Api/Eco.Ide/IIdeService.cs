using System;
using System.Collections;

namespace Eco.Ide
{
	/// <summary>The IDE as the host-neutral ECO tools see it: its projects, files and folders.</summary>
	public interface IIdeService
	{
		/// <summary>The name of the IDE.</summary>
		string Ide { get; }
		bool CodeDomSupportsAttributes { get; }
		IIdeProject GetActiveProject();
		IIdeProject GetCurrentProject();
		IIdeProject GetOwningProject(IServiceProvider site);
		IIdeFile GetCurrentFile(IServiceProvider site);
		IDomProvider GetCodeDomProvider(IServiceProvider site);
		IIdeFile OpenFile(string fileName);
		object GetGlobalService(Type t);
		/// <summary>The CLR name of a class as the IDE's language spells it.</summary>
		string ClrName(string className);
		string GetEcoConfigDir();
		string GetEcoTemplateDir();
		/// <summary>The types of the context's project that the filter accepts.</summary>
		ICollection GetFilteredTypes(IServiceProvider context, ITypeFilter filter);
		event EventHandler ProjectClosed;
		/// <summary>Raised after each compile of a project.</summary>
		event PostCompileEventHandler PostCompile;
	}
}
