/*
 * Wraps one IDE project object and answers project questions for the rest of the integration:
 * whether it is an ECO or WinForms project, and what its modules, references, namespace and types
 * are. It also creates files in the project, adds references and builds it. Most queries ask the
 * project, as a service provider, for its .NET project or type resolution service, then walk its
 * module or reference lists by index. The two file events are bridged: each subscriber's handler
 * is wrapped in an adapter that converts the IDE's event arguments. Those wrappers are kept per
 * subscriber, so a removal can detach the exact delegate that an add attached.
 */
namespace Eco.Ide.Bds
{
	using System;

	using System.Collections;
	using System.Reflection;
	using System.ComponentModel.Design;
	using System.Collections.Generic;

	using Microsoft.Win32;
	using System.Windows.Forms;
	using Elrevia.Studio.ToolsAPI;

	/// <summary>
	/// Adapts an IDE project to IIdeProject; its state is the wrapped project and the adapters
	/// attached to that project's events.
	/// </summary>
	public sealed class IdeProjectImpl:IIdeProject
	{
		/// <summary>
		/// The wrapped IDE project; every member reads from or acts on it, and it is set only in
		/// the constructor.
		/// </summary>
		private readonly IOTAProject m_OTAProject;
		/// <summary>
		/// Maps each FileRenamed subscriber to the IDE handlers created for it, one per add, in add
		/// order; the IDE only ever sees the wrapper delegate, so it must be found here to be
		/// removed again.
		/// </summary>
		private readonly Dictionary<RenamedEventHandler, List<ModuleRenamedEventHandler>> m_RenamedReceivers = new Dictionary<RenamedEventHandler, List<ModuleRenamedEventHandler>>();
		/// <summary>
		/// Same bookkeeping as m_RenamedReceivers, for FileRemoved.
		/// </summary>
		private readonly Dictionary<NamedEventHandler, List<ModuleAddedRemovedEventHandler>> m_RemovedReceivers = new Dictionary<NamedEventHandler, List<ModuleAddedRemovedEventHandler>>();

		#region nested classes
		/// <summary>
		/// Converts the IDE's rename notification into a RenamedEventArgs of old and new file name
		/// and passes it to the subscriber's handler with the original sender.
		/// </summary>
		private class RenamedAdapter
		{
			private RenamedEventHandler m_FinalDestination;

			public RenamedAdapter( RenamedEventHandler finalDestination )
			{
				m_FinalDestination = finalDestination;
			}

			public void Receive( Object sender,
														ModuleRenamedEventArgs args )
			{
				m_FinalDestination( sender,
														new RenamedEventArgs( args.OldFileName,
																									args.FileName ) );
			}

			public override bool Equals( Object obj )
			{
				return m_FinalDestination.Equals( obj );
			}

			public override int GetHashCode()
			{
				return m_FinalDestination.GetHashCode();
			}
		}

		private class RemovedAdapter
		{
			private NamedEventHandler m_FinalDestination;

			public RemovedAdapter( NamedEventHandler finalDestination )
			{
				m_FinalDestination = finalDestination;
			}

			public void Receive( Object sender,
														ModuleAddedRemovedEventArgs args )
			{
				m_FinalDestination( sender,
														new NamedEventArgs( args.FileName ) );
			}

			public override bool Equals( Object obj )
			{
				return m_FinalDestination.Equals( obj );
			}

			public override int GetHashCode()
			{
				return m_FinalDestination.GetHashCode();
			}
		}
		#endregion

		/// <summary>
		/// True when the project holds an .ecopkg module; otherwise true when any assembly
		/// reference name starts with "Eco." (case-sensitive); false when the project offers no
		/// .NET project service.
		/// </summary>
		bool IIdeProject.IsEcoProject
		{
			get
			{
				if (((IIdeProject)this).ContainsEcopkgFile())
					return true;
				else
				{
					IOTADotNetProject ideProject = (IOTADotNetProject)((IOTAServiceProvider)m_OTAProject).GetService(typeof(IOTADotNetProject));

					if( ideProject == null )
						return false;
					else
					{
						for( int i = 0; i < ideProject.References.Count; i++ )
						{
							if( ideProject.References[i].Name.StartsWith( "Eco." ) )
								return true;
						}
						return false;
					}
				}
			}
		}

		/// <summary>
		/// Substring match on reference names, so any name containing "Eco.Windows.Forms" counts (the
		/// framework's assemblies are one file here, so the path does not name it).
		/// </summary>
		bool IIdeProject.IsWinformProject
		{
			get
				{
				IOTADotNetProject ideProject = (IOTADotNetProject)((IOTAServiceProvider)m_OTAProject).GetService(typeof(IOTADotNetProject));

				if( ideProject == null )
					return false;
				else
				{
					for( int i = 0; i < ideProject.References.Count; i++ )
					{
						if( ideProject.References[i].Name.Contains( "Eco.Windows.Forms" ) )
							return true;
					}
					return false;
				}
			}
		}

		public IOTAProject OtaProject
		{
			get
			{
				return m_OTAProject;
			}
		}

		public IdeProjectImpl( IOTAProject project )
		{
			m_OTAProject = project;
		}

		string IIdeProject.FileName
		{
			get
			{
				return m_OTAProject.FileName;
			}
		}

		string IIdeProject.DefaultNamespace
		{
			get
			{
				// Yields null when the option value is not a string.
				return m_OTAProject.ProjectOptions.GetOptionValue("DefaultNamespace") as string;
			}
		}

		public bool ContainsFile(string fileName)
		{
			return m_OTAProject.FileInProject(fileName);
		}

		/// <summary>
		/// Scans module file names by index; a name counts when ".ecopkg" occurs after its first
		/// character, so "Model.ecopkg" (index 5) matches, and null names are skipped.
		/// </summary>
		bool IIdeProject.ContainsEcopkgFile()
		{
			for (int i = 0; i < m_OTAProject.ModuleCount; i++)
			{
				string fileName = m_OTAProject.GetModuleFileName(i);
				if (fileName != null && fileName.IndexOf(".ecopkg") > 0)
				{
					return true;
				}
			}
			return false;
		}

		IIdeFile IIdeProject.AddNewTextFile( string fileName, string content )
		{
			// AddNewTextFile and AddNewSourceFile differ only in the creator's two flags and kind
			// string and in how the module service is fetched; both wrap the created module in a
			// new IdeFileImpl.
			IOTAModuleServices services = ElreviaIDE.ModuleServices;

			IOTACreator creator = new SourceFileCreator( fileName, true, true, "text", OtaProject, content );
			IOTAModule module = services.CreateModule(creator);
			return new IdeFileImpl(module);
		}

		IIdeFile IIdeProject.AddNewSourceFile( string fileName, string content )
		{
			IOTAModuleServices modServices = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;

			IOTACreator creator = new SourceFileCreator( fileName, false, false, string.Empty, OtaProject, content);
			IOTAModule module = modServices.CreateModule(creator);
			return new IdeFileImpl(module);
		}

		void IIdeProject.AddReferencedAssembly( string assemblyName )
		{
			// Precondition: the project must expose the .NET project service, since the result is
			// used without a null check.
			IOTADotNetProject ideProject = (IOTADotNetProject)((IOTAServiceProvider)m_OTAProject).GetService(typeof(IOTADotNetProject));
			ideProject.References.AddReference(assemblyName);
		}

		bool IIdeProject.CompileProject()
		{
			IOTAProjectBuilder projectBuilder = m_OTAProject.ProjectBuilder;
			// Builds in make mode with the second argument false and returns the builder's success
			// flag.
			return projectBuilder.BuildProject( OTACompileMode.cmOTAMake, false );
		}

		ICollection IIdeProject.GetReferredAssemblies()
		{
			ArrayList list = new ArrayList();

			IOTADotNetProject ideProject = (IOTADotNetProject)((IOTAServiceProvider)m_OTAProject).GetService(typeof(IOTADotNetProject));

			// AssemblyName.GetAssemblyName reads each referenced file, so a reference whose path
			// is not a readable assembly throws out of this method.
			for (int i=0; i<ideProject.References.Count; i++)
				list.Add(AssemblyName.GetAssemblyName(ideProject.References[i].Path));

			return list;
		}

		ICollection IIdeProject.GetCodeFiles()
		{
			ArrayList codeFiles = new ArrayList();
			for( int i=0; i<m_OTAProject.ModuleCount; i++ )
			{
				IOTAModuleInfo info = m_OTAProject.GetModuleInfo(i);
				// Only modules whose file name ends in .cs or .pas, in any letter case, are
				// opened; a module that fails to open is left out so the rest of the list is still
				// returned.
				if( info.FileName != null && (info.FileName.ToLower().EndsWith(".cs")||info.FileName.ToLower().EndsWith(".pas")) )
				{
					try
					{
						IOTAModule module = info.OpenModule();
						codeFiles.Add( new IdeFileImpl(module) );
					}
					catch
					{
					}
				}
			}
			return codeFiles;
		}

		ITypeResolutionService IIdeProject.GetTypeResolutionService()
		{
			return (ITypeResolutionService)((IOTAServiceProvider)m_OTAProject).GetService( typeof(ITypeResolutionService));
		}

		IList<Type> IIdeProject.GetFilteredTypes( ITypeFilter filter )
		{
			IList<Type> filteredTypes = new List<Type>();

			ITypeResolutionService tr = (ITypeResolutionService)((IOTAServiceProvider)m_OTAProject).GetService(typeof(ITypeResolutionService));

			// With no type resolution service the result is an empty list.
			if( tr == null )
				return filteredTypes;

			for( int i=0; i<m_OTAProject.ModuleCount; i++ )
			{
				IOTAModuleInfo info = m_OTAProject.GetModuleInfo(i);
				if( info.ClassName != null && info.ClassName.Length > 0 )
				{
					// Resolves the class name as given first; if that fails it retries with
					// ClrName, which drops the second-to-last dotted part, so "A.B.C" is retried
					// as "A.C".
					Type t = tr.GetType(info.ClassName);
					if (t == null)
					{
						IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
						t = tr.GetType(ideService.ClrName(info.ClassName));
					}
					// Types come back in module order, only when the filter accepts them;
					// duplicates are kept.
					if( t != null && filter.Accept( t ) )
						filteredTypes.Add(t);
				}
			}

			return filteredTypes;
		}

		event RenamedEventHandler IIdeProject.FileRenamed
		{
			// A null handler is ignored. Each add makes a fresh adapter and delegate even for a
			// handler already added, so adding the same handler twice attaches two IDE handlers
			// and it runs twice.
			add
			{
				if( value == null )
					return;
				RenamedAdapter receiver = new RenamedAdapter( value );
				ModuleRenamedEventHandler handler = new ModuleRenamedEventHandler( receiver.Receive );
				List<ModuleRenamedEventHandler> handlers;
				if( !m_RenamedReceivers.TryGetValue( value, out handlers ) )
					m_RenamedReceivers[value] = handlers = new List<ModuleRenamedEventHandler>();
				handlers.Add( handler );
				m_OTAProject.ModuleRenamed += handler;
			}
			// Detaches the most recently added wrapper for this handler, so each remove undoes one
			// add; a null or never-added handler does nothing, and the entry is dropped once its
			// list is empty.
			remove
			{
				List<ModuleRenamedEventHandler> handlers;
				if( value != null && m_RenamedReceivers.TryGetValue( value, out handlers ) )
				{
					m_OTAProject.ModuleRenamed -= handlers[handlers.Count - 1];
					handlers.RemoveAt( handlers.Count - 1 );
					if( handlers.Count == 0 )
						m_RenamedReceivers.Remove( value );
				}
			}
		}

		/// <summary>
		/// Same scheme as FileRenamed, for the IDE's module-removed event; RemovedAdapter passes on
		/// only the file name.
		/// </summary>
		event NamedEventHandler IIdeProject.FileRemoved
		{
			add
			{
				if( value == null )
					return;
				RemovedAdapter receiver = new RemovedAdapter( value );
				ModuleAddedRemovedEventHandler handler = new ModuleAddedRemovedEventHandler( receiver.Receive );
				List<ModuleAddedRemovedEventHandler> handlers;
				if( !m_RemovedReceivers.TryGetValue( value, out handlers ) )
					m_RemovedReceivers[value] = handlers = new List<ModuleAddedRemovedEventHandler>();
				handlers.Add( handler );
				m_OTAProject.ModuleRemoved += handler;
			}
			remove
			{
				List<ModuleAddedRemovedEventHandler> handlers;
				if( value != null && m_RemovedReceivers.TryGetValue( value, out handlers ) )
				{
					m_OTAProject.ModuleRemoved -= handlers[handlers.Count - 1];
					handlers.RemoveAt( handlers.Count - 1 );
					if( handlers.Count == 0 )
						m_RemovedReceivers.Remove( value );
				}
			}
		}
	}
}
