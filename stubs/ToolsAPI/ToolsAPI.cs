// Stand-in for the IDE host's Open Tools API (Elrevia.Studio.ToolsAPI): the module services, projects and
// their modules, and the ElreviaIDE entry point through which an add-in asks the host for its services.
// Declarations of the called members; the host program (stubs/IdeHost) sets ElreviaIDE's services when it starts.
using System;

namespace Elrevia.Studio.ToolsAPI
{
	/// <summary>The kind of owner module asked for.</summary>
	public enum TOTAModuleType
	{
		mtAny
	}

	/// <summary>An object of the host that hands out services (a project asks its own for the type resolver).</summary>
	public partial interface IOTAServiceProvider
	{
		object GetService(Type serviceType);
	}

	/// <summary>A module open in the host: a unit, a form, a project.</summary>
	public partial interface IOTAModule : IOTAServiceProvider
	{
		/// <summary>The module that owns this one, e.g. the project of a unit; null when there is none.</summary>
		IOTAModule GetOwnerModule(int ModuleType);
	}

	/// <summary>What the project knows of one of its modules.</summary>
	public partial interface IOTAModuleInfo
	{
		/// <summary>The full name of the class the module declares, empty when it declares none.</summary>
		string ClassName { get; }
	}

	/// <summary>A project: its modules, and its services (the type resolver over its references and sources).</summary>
	public partial interface IOTAProject : IOTAModule, IOTAServiceProvider
	{
		int ModuleCount { get; }

		IOTAModuleInfo GetModuleInfo(int Index);
	}

	/// <summary>The projects open together in the host.</summary>
	public partial interface IOTAProjectGroup
	{
		int ProjectCount { get; }

		IOTAProject this[int Index] { get; }
	}

	/// <summary>The host's modules: the one being edited and the open project group.</summary>
	public partial interface IOTAModuleServices
	{
		IOTAModule CurrentModule { get; }

		IOTAProjectGroup MainProjectGroup { get; }
	}

	/// <summary>The add-ins' entry to the host.</summary>
	public static partial class ElreviaIDE
	{
		/// <summary>The host's module services; set by the host, null outside it.</summary>
		public static IOTAModuleServices ModuleServices { get; set; }

		/// <summary>The host's service container; set by the host, null outside it.</summary>
		public static IServiceProvider Services { get; set; }

		/// <summary>A service of the host (help, designer events, ...), or null when the host has none of that type.</summary>
		public static object GetService(Type serviceType)
		{
			IServiceProvider services = Services;
			return services == null ? null : services.GetService(serviceType);
		}
	}
}
