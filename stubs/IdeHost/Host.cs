// Stand-in for the IDE host's services as a whole: the host's service container that the add-ins ask through
// ElreviaIDE, filled with the services below when the host starts.
using System;
using System.ComponentModel.Design;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
	public static class Host
	{
		public static HostWindow Window;
		public static HostModuleServices Modules;
		public static HostProjectGroup Group;
		public static HostIdeServices Ide;
		public static HostProjectStorage Storage;
		public static HostMessageService Messages;
		public static HostFileHistoryManager History;

		private static ServiceContainer services;

		/// <summary>Makes the host's services and its window, once; the add-ins find them through ElreviaIDE (pointed at them again on each call).</summary>
		public static void Start()
		{
			if (Window != null)
			{
				ElreviaIDE.Services = services;
				ElreviaIDE.ModuleServices = Modules;
				return;
			}
			Elrevia.Studio.Interop.InteropHostApplication.HostApplication = new HostApplication();
			services = new ServiceContainer();
			Window = new HostWindow();
			Group = new HostProjectGroup();
			Modules = new HostModuleServices();
			Ide = new HostIdeServices();
			Storage = new HostProjectStorage();
			Messages = new HostMessageService();
			ElreviaIDE.Services = services;
			ElreviaIDE.ModuleServices = Modules;
			services.AddService(typeof(IOTAModuleServices), Modules);
			services.AddService(typeof(IOTAService), Ide);
			services.AddService(typeof(IOTAIdleNotifier), Ide);
			services.AddService(typeof(IOTAPersonalityService), Ide);
			services.AddService(typeof(IOTAAboutBoxService), Ide);
			services.AddService(typeof(IOTASplashScreenService), Ide);
			services.AddService(typeof(IOTAWizardService), Ide);
			services.AddService(typeof(IOTAProjectFileStorage), Storage);
			services.AddService(typeof(IOTAMessageService), Messages);
			services.AddService(typeof(IOTAMainMenuService), Window.MainMenu);
			services.AddService(typeof(IOTAProjectManager), Window.ProjectManager);
			services.AddService(typeof(IOTAProjectManagerMenuServices), Window.ProjectManager);
			History = new HostFileHistoryManager();
			services.AddService(typeof(IOTAFileHistoryManager), History);
			services.AddService(typeof(IOTAActionService), new HostActionService());
			services.AddService(typeof(System.Windows.Forms.Design.IUIService), new HostUIService());
			services.AddService(typeof(IProjectCheckinList), new HostCheckinList());
			services.AddService(typeof(Elrevia.Studio.Interop.IInteropEmbeddedWindowService), new HostEmbeddedWindows());
		}

		/// <summary>Opens the project file as the host's active project.</summary>
		public static HostProject OpenProject(string fileName)
		{
			HostProject project = new HostProject(fileName, null);
			project.Load();
			Group.Add(project);
			Storage.Loaded(project);
			Ide.RaiseFileNotification(OTAFileNotification.ofnFileOpened, project.FileName);
			Ide.RaiseFileNotification(OTAFileNotification.ofnActiveProjectChanged, project.FileName);
			return project;
		}
	}
}
