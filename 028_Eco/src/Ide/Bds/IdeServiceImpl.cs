/*
 * Gives the integration its access to the IDE: current, owning and active projects, files, the
 * code DOM provider, type lookup, ECO folder paths, and compile and project-closed notifications.
 * Projects and files are returned as new IdeProjectImpl and IdeFileImpl wrappers on each call, so
 * callers should not expect the same object twice. The constructor subscribes to IDE file
 * notifications. A closing file with no active project left raises ProjectClosed, which the menu
 * service listens to. PostCompile subscribers are bridged to the IDE's AfterCompile event through
 * adapters kept per subscriber, so each remove detaches one earlier add.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Resources;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using Eco.Handles.Design;
using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
	public sealed class IdeServiceImpl:IIdeService
	{
		/// <summary>
		/// Turns AfterCompileArgs into PostCompileArgs, wrapping the compiled project in a new
		/// IdeProjectImpl on every notification.
		/// </summary>
		private class PostCompileAdapter // not instanciable outside
		{
			private PostCompileEventHandler m_FinalDestination;

			public PostCompileAdapter( PostCompileEventHandler finalDestination )
			{
				m_FinalDestination = finalDestination;
			}

			public void Receive( Object sender,
				AfterCompileArgs args )
			{
				m_FinalDestination( sender,
					new PostCompileArgs( new IdeProjectImpl(args.Project), args.Succeeded, args.IsCodeInsight ) );
			}

			/// <summary>
			/// Equal when both adapters forward to equal handlers; the add/remove bookkeeping keys
			/// on the subscriber's delegate, not on adapters.
			/// </summary>
			public override bool Equals(Object obj)
			{
				PostCompileAdapter other = obj as PostCompileAdapter;
				return other != null && m_FinalDestination.Equals (other.m_FinalDestination);
			}

			public override int GetHashCode()
			{
				return m_FinalDestination.GetHashCode ();
			}
		}
		/// <summary>
		/// One list of attached AfterCompile delegates per subscriber, in add order.
		/// </summary>
		private readonly Dictionary<PostCompileEventHandler, List<AfterCompileHandler>> m_PostCompileReceivers = new Dictionary<PostCompileEventHandler, List<AfterCompileHandler>>();

		event PostCompileEventHandler IIdeService.PostCompile
		{
			add
			{
				// Null is ignored; every add attaches a new wrapper, so a handler added twice is
				// called twice per compile.
				if( value == null )
					return;
				PostCompileAdapter receiver = new PostCompileAdapter( value );
				AfterCompileHandler handler = new AfterCompileHandler(receiver.Receive);
				List<AfterCompileHandler> handlers;
				if( !m_PostCompileReceivers.TryGetValue( value, out handlers ) )
					m_PostCompileReceivers[value] = handlers = new List<AfterCompileHandler>();
				handlers.Add( handler );
				IOTAService s = ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService;
				s.AfterCompile += handler;
			}

			remove
			{
				// The runtime compares a delegate's target by reference, so the handler attached
				// by add is the one removed.
				List<AfterCompileHandler> handlers;
				// Takes the last wrapper added for this handler; null or unknown handlers change
				// nothing, and the entry goes once its list is empty.
				if( value != null && m_PostCompileReceivers.TryGetValue( value, out handlers ) )
				{
					IOTAService s = ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService;
					s.AfterCompile -= handlers[handlers.Count - 1];
					handlers.RemoveAt( handlers.Count - 1 );
					if( handlers.Count == 0 )
						m_PostCompileReceivers.Remove( value );
				}
			}
		}

		/// <summary>
		/// Raised from OnFileNotification when a file closes while the IDE reports no active
		/// project.
		/// </summary>
		public event EventHandler ProjectClosed;

		Dictionary<string, object> m_OptionValues = new Dictionary<string,object>();

		/// <summary>
		/// File notifications are hooked only when the IDE service is available; without it
		/// ProjectClosed is never raised.
		/// </summary>
		internal IdeServiceImpl()
		{
			IOTAService s = ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService;
			if (s != null)
				s.FileNotification += new FileNotificationHandler(OnFileNotification);
		}

		private void OnFileNotification(object sender, FileNotificationEventArgs args)
		{
			if (args.NotifyCode == OTAFileNotification.ofnFileClosing)
			{
				IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService( typeof(IIdeService) );
				// Checks the active project through the registered IIdeService, which
				// GetActiveProject answers with null when none is open.
				if( ideService.GetActiveProject() == null && ProjectClosed != null )
					ProjectClosed( this, new EventArgs() );
			}
		}

		string IIdeService.GetEcoConfigDir()
		{
			// An install dir X gives X\Config with no trailing backslash; the fallback IDE bin
			// directory ends with a separator.
			string ConfigDir = EcoRegistry.EcoInstallDir;
			if (ConfigDir != "")
				return ConfigDir + "\\Config";
			else
				return (ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService).BinDirectory + System.IO.Path.DirectorySeparatorChar;
		}
		string IIdeService.GetEcoTemplateDir()
		{
			// An install dir X gives X\Templates\BDS; otherwise the IDE's template/ECO folder,
			// with a trailing separator.
			string TemplateDir = EcoRegistry.EcoInstallDir;
			if (TemplateDir != "")
				TemplateDir += "\\Templates\\BDS";
			else
				TemplateDir = System.IO.Path.Combine((ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService).RootDirectory, "template", "ECO") + System.IO.Path.DirectorySeparatorChar;
			return TemplateDir;
		}

		IIdeProject IIdeService.GetOwningProject(IServiceProvider site)
		{
			// The project is the first owner of the IDE's current module; if that owner is not a
			// project, the wrapper holds null.
			return new IdeProjectImpl(ElreviaIDE.ModuleServices.CurrentModule.GetOwnerModule(0) as IOTAProject );
		}

		IIdeProject IIdeService.GetCurrentProject()
		{
			IOTAModule current = ElreviaIDE.ModuleServices.CurrentModule;
			// Uses the current module itself when it is a project, otherwise its first owner as in
			// GetOwningProject.
			return new IdeProjectImpl((current as IOTAProject) ?? current.GetOwnerModule(0) as IOTAProject );
		}

		IDomProvider IIdeService.GetCodeDomProvider(IServiceProvider site)
		{
			// Reads the current module through the site's module service, then needs both its code
			// DOM provider and its .NET module to be present.
			IOTAModuleServices modSvcs = (IOTAModuleServices)site.GetService(typeof(IOTAModuleServices));

			IOTAModule module = modSvcs.CurrentModule;
			IOTACodeDomProvider codeProvider = (IOTACodeDomProvider)((IOTAServiceProvider)module).GetService(typeof(IOTACodeDomProvider));
			IOTADotNetModule itdModule = (IOTADotNetModule)((IOTAServiceProvider)module).GetService(typeof(IOTADotNetModule));

			return new CodeDomProviderImpl(codeProvider.CodeDomFile, itdModule.CodeGeneratorOptions);
		}

		IIdeFile IIdeService.OpenFile( string fileName )
		{
			IOTAModule module = ElreviaIDE.ModuleServices.OpenModule( fileName );
			module.Show();
			return new IdeFileImpl( module );
		}

		IIdeProject IIdeService.GetActiveProject()
		{
			// Returns null with no active project; OnFileNotification and the menu service rely on
			// that.
			IOTAProject p = ElreviaIDE.ModuleServices.ActiveProject;
			if (p != null)
				return new IdeProjectImpl(p);
			else
				return null;
		}

		IIdeFile IIdeService.GetCurrentFile(IServiceProvider site)
		{
			IOTAModuleServices modSvcs = (IOTAModuleServices)site.GetService(typeof(IOTAModuleServices));
			return new IdeFileImpl(modSvcs.CurrentModule);
		}

		/// <summary>
		/// Removes the second-to-last dotted part and joins the rest: "A.B.C" gives "A.C",
		/// "A.B.C.D" gives "A.B.D", "A.B" gives "B", and a name with no dot is unchanged.
		/// </summary>
		string IIdeService.ClrName( string className )
		{
			string clrName = string.Empty;

			string[] nameParts = className.Split('.');

			for( int i=0; i<nameParts.Length; i++ )
			{
				if( i != nameParts.Length - 2 )
					clrName += nameParts[i];

				if( i < nameParts.Length - 2 )
					clrName += ".";
			}

			return clrName;
		}

		/// <summary>
		/// Same lookup as IIdeProject.GetFilteredTypes, but the resolver and project come from a
		/// designer context whose designer host must supply the project; a null context gives an
		/// empty list.
		/// </summary>
		ICollection IIdeService.GetFilteredTypes( IServiceProvider context, ITypeFilter filter )
		{
			ArrayList filteredTypes = new ArrayList();

			if( context == null )
				return filteredTypes;

			ITypeResolutionService tr = (ITypeResolutionService)context.GetService(typeof(ITypeResolutionService));
			IDesignerHost dh = (IDesignerHost)context.GetService(typeof(IDesignerHost));
			IOTAProject ideProject = (IOTAProject)dh.GetService(typeof(IOTAProject));

			for( int i=0; i<ideProject.ModuleCount; i++ )
			{
				IOTAModuleInfo info = ideProject.GetModuleInfo(i);
				if( info.ClassName != null && info.ClassName.Length > 0 )
				{
					Type t = tr.GetType(info.ClassName);
					if (t == null)
					{
						IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService( typeof(IIdeService) );
						t = tr.GetType(ideService.ClrName(info.ClassName));
					}

					if( t != null && filter.Accept( t ) )
						filteredTypes.Add(t);
				}
			}

			return filteredTypes;
		}

		object IIdeService.GetGlobalService( Type t )
		{
			return ElreviaIDE.GetService(t);
		}

		string IIdeService.Ide
		{
			get
			{
				return "RadStudio";
			}
		}

		bool IIdeService.CodeDomSupportsAttributes
		{
			get
			{
				return true;
			}
		}
	}
}
