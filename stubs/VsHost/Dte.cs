// Part of the `EnvDTE` host's stand-in (VsHost): the automation root object, which is also the
// host's service provider (the solution, the shell with its Solution Explorer window, the type
// service), and those services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Design;
using Microsoft.VisualStudio.Shell.Interop;

namespace VsHost
{
	[ComVisible(true)]
	public partial class HostDte : IServiceProvider
	{
		public readonly HostSolution HostSolution;
		/// <summary>The projects selected in Solution Explorer.</summary>
		public readonly List<HostProject> ActiveProjects = new List<HostProject>();
		public readonly HostUIShell Shell = new HostUIShell();
		public readonly HostTypeService TypeService = new HostTypeService();

		public HostDte(HostSolution solution)
		{
			HostSolution = solution;
		}

		Solution EnvDTE80.DTE2.Solution { get { return HostSolution; } }
		Solution DTE.Solution { get { return HostSolution; } }
		object EnvDTE80.DTE2.ActiveSolutionProjects { get { return ActiveProjects.ConvertAll(p => (object)p).ToArray(); } }
		object DTE.ActiveSolutionProjects { get { return ActiveProjects.ConvertAll(p => (object)p).ToArray(); } }
		DTE EnvDTE80.DTE2.DTE { get { return this; } }
		DTE DTE.DTE { get { return this; } }

		/// <summary>The host's services: the solution, the shell and the type service.</summary>
		public object GetService(Type serviceType)
		{
			if (serviceType.GUID == typeof(SVsSolution).GUID)
				return HostSolution;
			if (serviceType.GUID == typeof(SVsUIShell).GUID)
				return Shell;
			if (serviceType.GUID == typeof(DynamicTypeService).GUID)
				return TypeService;
			return null;
		}

		/// <summary>
		/// riid is ignored: the pointer is always the object's IUnknown, whatever interface was
		/// asked for, where the COM contract hands back riid's interface.
		/// </summary>
		int Microsoft.VisualStudio.OLE.Interop.IServiceProvider.QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
		{
			object service = null;
			foreach (Type type in new Type[] { typeof(SVsSolution), typeof(SVsUIShell), typeof(DynamicTypeService) })
				if (type.GUID == guidService)
					service = GetService(type);
			ppvObject = service == null ? IntPtr.Zero : Marshal.GetIUnknownForObject(service);
			return service == null ? VSConstants.E_NOINTERFACE : VSConstants.S_OK;
		}
	}

	/// <summary>The shell: its tool windows are Solution Explorer and those a package's host adds.</summary>
	[ComVisible(true)]
	public partial class HostUIShell
	{
		public static readonly Guid SolutionExplorer = new Guid("{3AE79031-E1BC-11D0-8F78-00A0C9110057}");
		public readonly HostWindowFrame SolutionExplorerFrame = new HostWindowFrame();
		public readonly Dictionary<Guid, IVsWindowFrame> ToolFrames = new Dictionary<Guid, IVsWindowFrame>();

		/// <summary>
		/// grfFTW is ignored, so FTW_fForceCreate creates nothing: a GUID that is neither in
		/// ToolFrames nor Solution Explorer's gives E_FAIL.
		/// </summary>
		int IVsUIShell.FindToolWindow(uint grfFTW, ref Guid rguidPersistenceSlot, out IVsWindowFrame ppWindowFrame)
		{
			if (!ToolFrames.TryGetValue(rguidPersistenceSlot, out ppWindowFrame))
				ppWindowFrame = rguidPersistenceSlot == SolutionExplorer ? SolutionExplorerFrame : null;
			return ppWindowFrame == null ? VSConstants.E_FAIL : VSConstants.S_OK;
		}
	}

	[ComVisible(true)]
	public partial class HostWindowFrame
	{
		public readonly HostHierarchyWindow Window = new HostHierarchyWindow();

		int IVsWindowFrame.GetProperty(int propid, out object pvar)
		{
			pvar = propid == (int)__VSFPROPID.VSFPROPID_DocView ? Window : null;
			return pvar == null ? VSConstants.E_NOTIMPL : VSConstants.S_OK;
		}
	}

	/// <summary>Solution Explorer's tree: it records each item expanded, collapsed or selected.</summary>
	[ComVisible(true)]
	public partial class HostHierarchyWindow
	{
		public readonly List<string> Log = new List<string>();

		int IVsUIHierarchyWindow.ExpandItem(IVsUIHierarchy pUIH, uint itemid, EXPANDFLAGS expf)
		{
			HostProject project = pUIH as HostProject;
			if (project == null)
				return VSConstants.E_INVALIDARG;
			Log.Add(expf + " " + project.ProjectName + (itemid == VSConstants.VSITEMID_ROOT ? "" : ": " + project.ItemPath(itemid).Substring(project.Folder.Length + 1)));
			return VSConstants.S_OK;
		}
	}

	/// <summary>The types a project sees: those of the assemblies it references by path.</summary>
	[ComVisible(true)]
	public class HostTypeService : DynamicTypeService
	{
		public override ITypeDiscoveryService GetTypeDiscoveryService(IVsHierarchy hierarchy)
		{
			HostProject project = hierarchy as HostProject;
			return project == null ? null : new HostTypeDiscovery(project);
		}

		public override ITypeResolutionService GetTypeResolutionService(IVsHierarchy hierarchy)
		{
			HostProject project = hierarchy as HostProject;
			return project == null ? null : new HostTypeResolution(project);
		}
	}

	/// <summary>Type names resolved in the assemblies the project references by path, then in those loaded.</summary>
	public class HostTypeResolution : ITypeResolutionService
	{
		private readonly HostProject project;

		public HostTypeResolution(HostProject project)
		{
			this.project = project;
		}

		private IEnumerable<Assembly> Assemblies()
		{
			foreach (HostReference reference in project.ReferenceList.List)
				if (File.Exists(reference.RefPath))
					yield return Assembly.LoadFrom(reference.RefPath);
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				yield return assembly;
		}

		public Assembly GetAssembly(AssemblyName name) { return GetAssembly(name, false); }

		public Assembly GetAssembly(AssemblyName name, bool throwOnError)
		{
			foreach (Assembly assembly in Assemblies())
				if (AssemblyName.ReferenceMatchesDefinition(name, assembly.GetName()))
					return assembly;
			if (throwOnError)
				throw new FileNotFoundException("The project references no assembly " + name);
			return null;
		}

		public string GetPathOfAssembly(AssemblyName name)
		{
			Assembly assembly = GetAssembly(name);
			return assembly == null ? null : assembly.Location;
		}

		public Type GetType(string name) { return GetType(name, false, false); }

		public Type GetType(string name, bool throwOnError) { return GetType(name, throwOnError, false); }

		public Type GetType(string name, bool throwOnError, bool ignoreCase)
		{
			Type type = Type.GetType(name, false, ignoreCase);
			if (type != null)
				return type;
			foreach (Assembly assembly in Assemblies())
			{
				type = assembly.GetType(name, false, ignoreCase);
				if (type != null)
					return type;
			}
			if (throwOnError)
				throw new TypeLoadException("The project sees no type " + name);
			return null;
		}

		public void ReferenceAssembly(AssemblyName name)
		{
			Assembly assembly = GetAssembly(name);
			if (assembly != null && !project.ReferenceList.List.Exists(r => r.RefPath == assembly.Location))
				project.ReferenceList.List.Add(new HostReference(name.Name, assembly.Location));
		}
	}

	public class HostTypeDiscovery : ITypeDiscoveryService
	{
		private readonly HostProject project;

		public HostTypeDiscovery(HostProject project)
		{
			this.project = project;
		}

		/// <summary>
		/// excludeGlobalTypes is ignored, while the shell's service leaves out types from the
		/// global assembly cache when it is true.
		/// </summary>
		public ICollection GetTypes(Type baseType, bool excludeGlobalTypes)
		{
			List<Type> types = new List<Type>();
			foreach (HostReference reference in project.ReferenceList.List)
				if (File.Exists(reference.RefPath))
				{
					Type[] found;
					try { found = Assembly.LoadFrom(reference.RefPath).GetTypes(); }
					catch (ReflectionTypeLoadException e) { found = e.Types; }
					foreach (Type type in found)
						if (type != null && (baseType == null || baseType.IsAssignableFrom(type)))
							types.Add(type);
				}
			return types;
		}
	}
}
