// Stand-in for the IDE host's general services: compile and file events, its folders, idle time, the
// personalities it has (`sDelphiDotNetPersonality` and `sCSharpPersonality`), the about box and splash screen lists, the wizards of its gallery
// and the add-ins' sections of the project files.
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
	public class HostIdeServices : IOTAService, IOTAIdleNotifier, IOTAPersonalityService, IOTAAboutBoxService, IOTASplashScreenService, IOTAWizardService
	{
		/// <summary>The add-ins' entries of the about box and of the splash screen.</summary>
		public readonly List<string> AboutBox = new List<string>();
		public readonly List<string> SplashScreen = new List<string>();
		public readonly List<IOTAWizard> Wizards = new List<IOTAWizard>();

		public string BinDirectory
		{
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}

		/// <summary>The host's install folder: its templates are under template/ECO there.</summary>
		public string RootDirectory { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

		public event BeforeCompileHandler BeforeCompile;
		public event AfterCompileHandler AfterCompile;
		public event FileNotificationHandler FileNotification;

		internal void RaiseBeforeCompile(IOTAProject project)
		{
			if (BeforeCompile != null)
				BeforeCompile(this, new BeforeCompileArgs(project, false));
		}

		internal void RaiseAfterCompile(IOTAProject project, bool succeeded)
		{
			if (AfterCompile != null)
				AfterCompile(this, new AfterCompileArgs(project, succeeded, false));
		}

		internal void RaiseFileNotification(OTAFileNotification code, string fileName)
		{
			if (FileNotification != null)
				FileNotification(this, new FileNotificationEventArgs(code, fileName));
		}

		public event EventHandler Idle
		{
			add { Application.Idle += value; }
			remove { Application.Idle -= value; }
		}

		public bool PersonalityExists(string Personality)
		{
			return Personality == OTAIDEPersonalities.sDelphiDotNetPersonality || Personality == OTAIDEPersonalities.sCSharpPersonality;
		}

		public int AddPluginInfo(string Title, string Description, IntPtr Image, bool IsUnRegistered, string LicenseStatus, string SKUName)
		{
			AboutBox.Add(Title + ": " + Description + (IsUnRegistered ? " (unregistered: " + LicenseStatus + ")" : ""));
			return AboutBox.Count - 1;
		}

		public void AddPluginBitmap(string Caption, IntPtr Bitmap, bool IsUnRegistered, string LicenseStatus, string SKUName)
		{
			SplashScreen.Add(Caption + (IsUnRegistered ? " (unregistered: " + LicenseStatus + ")" : ""));
		}

		public int AddWizard(IOTAWizard Wizard)
		{
			Wizards.Add(Wizard);
			Host.Window.AddWizard(Wizard);
			return Wizards.Count - 1;
		}

		public void RemoveWizard(int Index)
		{
			Wizards[Index] = null;
		}
	}

	/// <summary>The add-ins' sections of the project files: handed to their notifiers on load, asked from them on save.</summary>
	public class HostProjectStorage : IOTAProjectFileStorage
	{
		private readonly List<IOTAProjectFileStorageNotifier> notifiers = new List<IOTAProjectFileStorageNotifier>();

		public int AddNotifier(IOTAProjectFileStorageNotifier ANotifier)
		{
			notifiers.Add(ANotifier);
			foreach (HostProject project in Host.Group.Projects)
			{
				string data;
				if (project.Sections.TryGetValue(ANotifier.GetName(), out data))
					ANotifier.ProjectLoaded(project, data);
			}
			return notifiers.Count - 1;
		}

		public void RemoveNotifier(int Index)
		{
			notifiers[Index] = null;
		}

		public void AddNewSection(IOTAModule Project, string SectionName, bool LocalProjectFile)
		{
			HostProject project = Project as HostProject;
			if (project != null && !project.Sections.ContainsKey(SectionName))
				project.Sections[SectionName] = string.Empty;
		}

		/// <summary>The section as the project file on disk holds it; null when it holds none.</summary>
		public string LoadNodeFromFile(string FileName, string SectionName, bool LocalProjectFile)
		{
			if (!File.Exists(HostProject.DataFileOf(FileName)))
				return null;
			HostProject project = new HostProject(FileName, null);
			project.Load();
			string data;
			return project.Sections.TryGetValue(SectionName, out data) ? data : null;
		}

		internal void Loaded(HostProject project)
		{
			foreach (IOTAProjectFileStorageNotifier n in notifiers.ToArray())
			{
				string data;
				if (n != null && project.Sections.TryGetValue(n.GetName(), out data))
					n.ProjectLoaded(project, data);
			}
		}

		internal void Creating(HostProject project)
		{
			foreach (IOTAProjectFileStorageNotifier n in notifiers.ToArray())
				if (n != null)
					n.CreatingProject(project);
		}

		internal void Saving(HostProject project)
		{
			foreach (IOTAProjectFileStorageNotifier n in notifiers.ToArray())
				if (n != null && project.Sections.ContainsKey(n.GetName()))
				{
					string data = project.Sections[n.GetName()];
					n.ProjectSaving(project, ref data);
					project.Sections[n.GetName()] = data;
				}
		}

		internal void Closing(HostProject project)
		{
			foreach (IOTAProjectFileStorageNotifier n in notifiers.ToArray())
				if (n != null)
					n.ProjectClosing(project);
		}
	}

	/// <summary>The host's message view: one tab a group of messages, plus the build's own.</summary>
	public class HostMessageService : IOTAMessageService
	{
		private readonly List<HostMessageGroup> groups = new List<HostMessageGroup>();
		private readonly HostMessageGroup build = new HostMessageGroup("Build");

		public HostMessageService()
		{
			groups.Add(build);
			Host.Window.AddMessageTab(build);
		}

		public IList<HostMessageGroup> Groups
		{
			get { return groups; }
		}

		internal void Build(string message)
		{
			build.Add(message);
		}

		public IOTAMessageGroup GetGroup(string GroupName)
		{
			return groups.Find(delegate(HostMessageGroup g) { return g.Name == GroupName; });
		}

		public IOTAMessageGroup AddMessageGroup(string GroupName)
		{
			HostMessageGroup group = new HostMessageGroup(GroupName);
			groups.Add(group);
			Host.Window.AddMessageTab(group);
			return group;
		}

		public void RemoveMessageGroup(IOTAMessageGroup Group)
		{
			groups.Remove((HostMessageGroup)Group);
			Host.Window.RemoveMessageTab((HostMessageGroup)Group);
		}

		public void ClearMessageGroup(IOTAMessageGroup Group)
		{
			((HostMessageGroup)Group).Clear();
		}

		public void ShowMessageView(IOTAMessageGroup Group)
		{
			Host.Window.ShowMessageTab((HostMessageGroup)Group);
		}

		public void AddTitleMessage(string MessageStr, IOTAMessageGroup Group)
		{
			((HostMessageGroup)Group).Add(MessageStr);
		}
	}

	/// <summary>A tab of the message view: its messages in a list.</summary>
	public class HostMessageGroup : IOTAMessageGroup
	{
		private readonly string name;
		public readonly ListBox List = new ListBox();

		public HostMessageGroup(string name)
		{
			this.name = name;
			List.Dock = DockStyle.Fill;
		}

		public string Name
		{
			get { return name; }
		}

		public bool AutoScroll { get; set; }

		public string[] Messages
		{
			get
			{
				string[] messages = new string[List.Items.Count];
				List.Items.CopyTo(messages, 0);
				return messages;
			}
		}

		internal void Add(string message)
		{
			List.Items.Add(message);
			if (AutoScroll)
				List.TopIndex = List.Items.Count - 1;
		}

		internal void Clear()
		{
			List.Items.Clear();
		}
	}
}
