// Stand-in for the IDE host's Open Tools API (Elrevia.Studio.ToolsAPI): the members the framework's IDE
// integration calls -- the main menu, the message view, the wizards and their gallery, project creators, the
// project manager's context menus, the project file's add-in sections, compile, file and idle events,
// project options and builder, a .NET project's references, a module's editors, designer and CodeDom,
// file notifications, the about box, the splash screen and the personalities. Declarations of the called
// members; the host (stubs/IdeHost) implements them.
using System;
using System.ComponentModel.Design;

namespace Elrevia.Studio.ToolsAPI
{
	/// <summary>Every module hands out its services (its CodeDom provider, its .NET module, ...).</summary>
	public partial interface IOTAModule : IOTAServiceProvider
	{
		/// <summary>Brings the module into view in the editor.</summary>
		void Show();

		/// <summary>Brings the module's file of that name into view.</summary>
		void ShowFileName(string FileName);

		/// <summary>The number of the module's files (source, form, ...), each with its editor.</summary>
		int ModuleFileCount { get; }

		IOTAEditor ModuleFileEditors(int Index);

		/// <summary>Closes the module; ForceClosed closes it without asking to save.</summary>
		bool Close(bool ForceClosed);

		event EventHandler Closed;
	}

	public partial interface IOTAModule
	{
		/// <summary>The module's file name; setting it renames the file.</summary>
		string FileName { get; set; }

		/// <summary>The number of modules that own this one (its projects).</summary>
		int OwnerModuleCount { get; }

		/// <summary>Saves the module; ChangeName asks for a new name, ForceSave saves even when unchanged.</summary>
		bool Save(bool ChangeName, bool ForceSave);
	}

	public partial interface IOTAModuleInfo
	{
		/// <summary>Opens the module (in the host's editor, not necessarily in view).</summary>
		IOTAModule OpenModule();
	}

	/// <summary>An editor of a module (source, form, ...).</summary>
	public partial interface IOTAEditor
	{
		string FileName { get; }

		void Show();
	}

	/// <summary>The form designer of a module.</summary>
	public partial interface IOTAFormEditor : IOTAEditor
	{
		IOTAComponent GetRootComponent();
	}

	/// <summary>A component on a form, as the host's form designer sees it.</summary>
	public partial interface IOTAComponent
	{
		string GetComponentType();

		int GetComponentCount();

		IOTAComponent GetComponent(int Index);

		/// <summary>False when the component has no property of that name.</summary>
		bool GetPropValueByName(string Name, out object Value);
	}

	/// <summary>A .NET module: its designer and its CodeDom generator options.</summary>
	public partial interface IOTADotNetModule
	{
		IOTACodeDomGeneratorOptions CodeGeneratorOptions { get; }

		bool HasDesignableType { get; }

		bool DesignerActive { get; }

		IDesignerHost DesignerHost { get; }

		bool ShowDesigner();

		void ShowCodeOffset(int Offset);
	}

	/// <summary>A module's source as a CodeDom file.</summary>
	public partial interface IOTACodeDomProvider
	{
		IOTACodeDomFile CodeDomFile { get; }
	}

	public partial interface IOTAProject
	{
		/// <summary>The file name of the module at the index.</summary>
		string GetModuleFileName(int Index);

		/// <summary>Renames a file of the project.</summary>
		void Rename(string OldFileName, string NewFileName);

		/// <summary>Removes a file from the project.</summary>
		void RemoveFile(string FileName);

		event ModuleAddedRemovedEventHandler ModuleRemoved;

		IOTAProjectOptions ProjectOptions { get; }

		IOTAProjectBuilder ProjectBuilder { get; }

		/// <summary>Adds a file with its code-behind file (a web page and its unit).</summary>
		void AddFile(string FileName, string BackingFileName);

		event ModuleRenamedEventHandler ModuleRenamed;
	}

	/// <summary>A module added to or removed from a project: its file.</summary>
	public class ModuleAddedRemovedEventArgs : EventArgs
	{
		private readonly string fileName;

		public ModuleAddedRemovedEventArgs(string fileName)
		{
			this.fileName = fileName;
		}

		public string FileName
		{
			get { return fileName; }
		}
	}

	public delegate void ModuleAddedRemovedEventHandler(object sender, ModuleAddedRemovedEventArgs args);

	/// <summary>A module of a project renamed: its old and its new file name.</summary>
	public class ModuleRenamedEventArgs : EventArgs
	{
		private readonly string oldFileName;
		private readonly string fileName;

		public ModuleRenamedEventArgs(string oldFileName, string fileName)
		{
			this.oldFileName = oldFileName;
			this.fileName = fileName;
		}

		public string OldFileName
		{
			get { return oldFileName; }
		}

		public string FileName
		{
			get { return fileName; }
		}
	}

	public delegate void ModuleRenamedEventHandler(object sender, ModuleRenamedEventArgs args);

	/// <summary>A project's options by name (DefaultNamespace, OutputDir, ...).</summary>
	public partial interface IOTAProjectOptions
	{
		object GetOptionValue(string ValueName);

		void SetOptionValue(string ValueName, object Value);
	}

	public enum OTACompileMode
	{
		cmOTAMake,
	}

	/// <summary>Compiles a project.</summary>
	public partial interface IOTAProjectBuilder
	{
		bool BuildProject(OTACompileMode CompileMode, bool Wait);

		bool BuildProject(OTACompileMode CompileMode, bool Wait, bool ClearMessages);
	}

	/// <summary>A .NET project: its assembly references.</summary>
	public partial interface IOTADotNetProject
	{
		IOTAReferences References { get; }
	}

	public partial interface IOTAReferences
	{
		int Count { get; }

		IOTAReference this[int Index] { get; }

		void AddReference(string FileName);
	}

	/// <summary>An assembly a project refers to.</summary>
	public partial interface IOTAReference
	{
		string Name { get; }

		string Path { get; }
	}

	public partial interface IOTAProjectGroup
	{
		IOTAProject ActiveProject { get; set; }

		string FileName { get; set; }
	}

	public partial interface IOTAModuleServices
	{
		bool SaveAll();
	}

	public enum OTAFileNotification
	{
		ofnFileOpening,
		ofnFileOpened,
		ofnFileClosing,
		ofnActiveProjectChanged
	}

	/// <summary>A file opened or closed, or the active project changed.</summary>
	public class FileNotificationEventArgs : EventArgs
	{
		private readonly OTAFileNotification notifyCode;
		private readonly string fileName;

		public FileNotificationEventArgs(OTAFileNotification notifyCode, string fileName)
		{
			this.notifyCode = notifyCode;
			this.fileName = fileName;
		}

		public OTAFileNotification NotifyCode
		{
			get { return notifyCode; }
		}

		public string FileName
		{
			get { return fileName; }
		}
	}

	public delegate void FileNotificationHandler(object sender, FileNotificationEventArgs args);

	public partial interface IOTAService
	{
		/// <summary>The host's install folder.</summary>
		string RootDirectory { get; }

		event FileNotificationHandler FileNotification;

		event AfterCompileHandler AfterCompile;
	}

	/// <summary>A compile ended.</summary>
	public class AfterCompileArgs : EventArgs
	{
		private readonly IOTAProject project;
		private readonly bool succeeded;
		private readonly bool isCodeInsight;

		public AfterCompileArgs(IOTAProject project, bool succeeded, bool isCodeInsight)
		{
			this.project = project;
			this.succeeded = succeeded;
			this.isCodeInsight = isCodeInsight;
		}

		public IOTAProject Project
		{
			get { return project; }
		}

		public bool Succeeded
		{
			get { return succeeded; }
		}

		public bool IsCodeInsight
		{
			get { return isCodeInsight; }
		}
	}

	public delegate void AfterCompileHandler(object sender, AfterCompileArgs args);

	/// <summary>The host's idle time: raised when the host has nothing else to do.</summary>
	public partial interface IOTAIdleNotifier
	{
		event EventHandler Idle;
	}

	/// <summary>The host's project file sections that add-ins keep their own data in.</summary>
	public partial interface IOTAProjectFileStorage
	{
		/// <summary>Adds an add-in's notifier; the host asks it for its section's data on save and hands it back on load.</summary>
		int AddNotifier(IOTAProjectFileStorageNotifier ANotifier);

		/// <summary>Makes the section of that name part of the project's file (written at its next save).</summary>
		void AddNewSection(IOTAModule Project, string SectionName, bool LocalProjectFile);
	}

	/// <summary>An add-in's section of the project file.</summary>
	public partial interface IOTAProjectFileStorageNotifier
	{
		/// <summary>The section's name.</summary>
		string GetName();

		void ProjectLoaded(IOTAModule ProjectOrGroup, string Data);

		void CreatingProject(IOTAModule ProjectOrGroup);

		void ProjectSaving(IOTAModule ProjectOrGroup, ref string Data);

		void ProjectClosing(IOTAModule ProjectOrGroup);
	}

	/// <summary>The project manager (the tree of the open projects and their files).</summary>
	public partial interface IOTAProjectManager
	{
		/// <summary>The project of the node selected in the project manager.</summary>
		IOTAProject CurrentSelectionProject { get; }
	}

	/// <summary>The project manager's context menu: add-ins add their items through notifiers.</summary>
	public partial interface IOTAProjectManagerMenuServices
	{
		int AddMenuCreatorNotifier(IOTAProjectMenuCreatorNotifier Notifier);

		void RemoveMenuCreatorNotifier(int Index);

		IOTAMenuItem CreateMenuItem(string Name, string Caption);
	}

	/// <summary>Adds an add-in's item to the project manager's context menu of a node.</summary>
	public partial interface IOTAProjectMenuCreatorNotifier
	{
		/// <summary>The item for the node; null for none.</summary>
		IOTAMenuItem AddMenu(string Ident);

		bool CanHandle(string Ident);

		void Destroyed();
	}


	public partial interface IOTAMenuItem
	{
		string Name { get; set; }

		bool Enabled { get; set; }

		bool Visible { get; set; }

		event EventHandler Executed;

		/// <summary>Raised before the item is shown, so its owner can enable or hide it.</summary>
		event EventHandler Updated;
	}

	/// <summary>Where a new main-menu item goes relative to the item it names.</summary>
	public enum OTAMenuItemLocation
	{
		otamlBefore,
		otamlAfter,
		otamlChild,
		Before = otamlBefore,
		After = otamlAfter,
		Child = otamlChild
	}

	/// <summary>The host's main menu: items found and added by name.</summary>
	public partial interface IOTAMainMenuService
	{
		/// <summary>The item of that name, or null.</summary>
		IOTAMenuItem GetMenuItem(string Name);

		IOTAMenuItem AddMenuItem(string ReferenceName, OTAMenuItemLocation Location, string Name, string Caption);

		IOTAMenuItem AddMenuItem(string ReferenceName, OTAMenuItemLocation Location, string Name, string Caption, IntPtr Bitmap);

		void RemoveMenuItem(string Name);
	}

	/// <summary>A tab of the host's message view.</summary>
	public partial interface IOTAMessageGroup
	{
		string Name { get; }

		bool AutoScroll { get; set; }
	}

	/// <summary>The host's message view.</summary>
	public partial interface IOTAMessageService
	{
		/// <summary>The tab of that name, or null.</summary>
		IOTAMessageGroup GetGroup(string GroupName);

		IOTAMessageGroup AddMessageGroup(string GroupName);

		void RemoveMessageGroup(IOTAMessageGroup Group);

		void ClearMessageGroup(IOTAMessageGroup Group);

		void ShowMessageView(IOTAMessageGroup Group);

		void AddTitleMessage(string MessageStr, IOTAMessageGroup Group);
	}

	/// <summary>An add-in's wizard: the host runs Execute when the user picks it.</summary>
	public partial interface IOTAWizard
	{
		string IDString { get; }

		string Name { get; }

		void Execute();

		void Destroyed();
	}

	/// <summary>A wizard of the host's gallery (File, New, Other).</summary>
	public partial interface IOTARepositoryWizard : IOTAWizard
	{
		string Comment { get; }

		string Designer { get; }

		string Personality { get; }

		IOTAGalleryCategory GalleryCategory { get; }
	}

	/// <summary>A gallery wizard that makes a project.</summary>
	public partial interface IOTAProjectWizard : IOTARepositoryWizard
	{
	}

	/// <summary>A gallery wizard that makes a form or unit in the active project.</summary>
	public partial interface IOTAFormWizard : IOTARepositoryWizard
	{
	}

	/// <summary>A category of the host's gallery.</summary>
	public partial interface IOTAGalleryCategory
	{
		string IDString { get; }

		string DisplayName { get; }
	}

	/// <summary>The host's wizards.</summary>
	public partial interface IOTAWizardService
	{
		int AddWizard(IOTAWizard Wizard);
	}

	/// <summary>A creator of a project: its file name and its source.</summary>
	public partial interface IOTAProjectCreator : IOTACreator
	{
		string FileName { get; }

		string ProjectPersonality { get; }

		/// <summary>The project file's source; null for the host's default.</summary>
		IOTAFile NewProjectSource(string ProjectName);

		/// <summary>Called after the project is made, to add its default modules.</summary>
		void NewDefaultProjectModule(IOTAProject Project);
	}

	/// <summary>The kinds of module a creator makes.</summary>
	public static class OTACreatorTypes
	{
		public const string sPackage = "Package";
		public const string sUnit = "Unit";
		public const string sForm = "Form";
		public const string sText = "Text";
		public const string sWinForm = "WinForm";
	}

	public static class OTADesignerTypes
	{
		public const string dDotNet = "dotnet";
	}

	/// <summary>The host's about box: add-ins list themselves in it.</summary>
	public partial interface IOTAAboutBoxService
	{
		int AddPluginInfo(string Title, string Description, IntPtr Image, bool IsUnRegistered, string LicenseStatus, string SKUName);
	}

	/// <summary>The host's splash screen: add-ins list themselves on it while the host starts.</summary>
	public partial interface IOTASplashScreenService
	{
		void AddPluginBitmap(string Caption, IntPtr Bitmap, bool IsUnRegistered, string LicenseStatus, string SKUName);
	}

	/// <summary>The host's personalities (languages).</summary>
	public partial interface IOTAPersonalityService
	{
		bool PersonalityExists(string Personality);
	}

	public static partial class ElreviaIDE
	{
		/// <summary>Adds an add-in's service to the host's services, for other add-ins to find with GetService.</summary>
		public static void AddService(Type serviceType, object service)
		{
			System.ComponentModel.Design.IServiceContainer container = Services as System.ComponentModel.Design.IServiceContainer;
			if (container == null)
				throw new InvalidOperationException("The host has no service container");
			container.RemoveService(serviceType);
			container.AddService(serviceType, service);
		}

		public static IOTASplashScreenService SplashScreenService
		{
			get { return (IOTASplashScreenService)GetService(typeof(IOTASplashScreenService)); }
		}
	}

	public partial interface IOTAModule
	{
		/// <summary>The module's editor now in front (its source editor for a text file).</summary>
		IOTAEditor CurrentEditor { get; }

		/// <summary>Marks the module changed, so that the host saves it.</summary>
		void MarkModified();

		/// <summary>Raised just before the module is written to its file.</summary>
		event EventHandler BeforeSave;
	}

	public partial interface IOTAProject
	{
		event ModuleAddedRemovedEventHandler ModuleAdded;
		event EventHandler Renamed;
	}

	/// <summary>The text editor of a module: its buffer is written through a writer.</summary>
	public partial interface IOTASourceEditor : IOTAEditor
	{
		IOTAFileWriter CreateWriter();
	}

	/// <summary>Writes into an editor's buffer from its start: copies or deletes up to a position, inserts text.</summary>
	public partial interface IOTAFileWriter
	{
		void DeleteTo(int Pos);
		void Insert(string Text);
		/// <summary>Ends the writing; the rest of the buffer is kept.</summary>
		void Close();
	}

	/// <summary>The project manager (the tree of the open projects and their files).</summary>
	public partial interface IOTAProjectManager
	{
		/// <summary>The ident of the selected node: a file name, or "ProjectContainer" for a project.</summary>
		string CurrentSelectionIdent { get; }
	}

	/// <summary>A menu item of the host.</summary>
	public partial interface IOTAMenuItem
	{
		string Caption { get; set; }

		bool Checked { get; set; }
	}

	public partial interface IOTAService
	{
		event BeforeCompileHandler BeforeCompile;
	}

	/// <summary>A compile about to start.</summary>
	public class BeforeCompileArgs : EventArgs
	{
		private readonly IOTAProject project;
		private readonly bool isCodeInsight;

		public BeforeCompileArgs(IOTAProject project, bool isCodeInsight)
		{
			this.project = project;
			this.isCodeInsight = isCodeInsight;
		}

		public IOTAProject Project
		{
			get { return project; }
		}

		/// <summary>True for the host's background compile for code insight.</summary>
		public bool IsCodeInsight
		{
			get { return isCodeInsight; }
		}
	}

	public delegate void BeforeCompileHandler(object sender, BeforeCompileArgs args);

	public static partial class ElreviaIDE
	{
		/// <summary>The host's general services (compile and file events, directories).</summary>
		public static IOTAService OTAService
		{
			get { return (IOTAService)GetService(typeof(IOTAService)); }
		}
	}
}

namespace Elrevia.Studio.Interop
{
	using System.ComponentModel.Design;
	using System.Windows.Forms;

	/// <summary>A window an add-in hands the host to dock.</summary>
	public partial interface IInteropWindow
	{
		Control Control { get; }
	}

	public partial class InteropWindow : IInteropWindow
	{
		private readonly Control control;
		private readonly bool ownsControl;

		public InteropWindow(Control control, bool ownsControl)
		{
			this.control = control;
			this.ownsControl = ownsControl;
		}

		public Control Control
		{
			get { return control; }
		}
	}

	/// <summary>A menu command an add-in hands the host, with its text.</summary>
	public partial interface IInteropMenuCommand
	{
		MenuCommand Command { get; }

		string Text { get; }
	}

	public partial class InteropMenuCommand : IInteropMenuCommand
	{
		private readonly MenuCommand command;
		private readonly string text;

		public InteropMenuCommand(MenuCommand command, string text)
		{
			this.command = command;
			this.text = text;
		}

		public MenuCommand Command
		{
			get { return command; }
		}

		public string Text
		{
			get { return text; }
		}
	}
}
