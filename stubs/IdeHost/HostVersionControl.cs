// Stand-in for the IDE host's services that a version-control add-in asks for: the file actions (open,
// reload and save a project or file), the history view's providers, the dialog owner (IUIService), the
// project group's check-in list and the editor area's embedded windows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
	public class HostActionService : IOTAActionService
	{
		public bool OpenProject(string ProjectName, bool NewProjGroup)
		{
			if (NewProjGroup)
				Host.Modules.CloseAll();
			Host.OpenProject(ProjectName);
			return true;
		}

		/// <summary>A project is read again from its file; a file's text is always read from disk.</summary>
		public bool ReloadFile(string FileName)
		{
			HostProject project = Host.Modules.FindOpen(FileName) as HostProject;
			if (project == null)
				return Host.Modules.FindOpen(FileName) != null;
			project.Close(true);
			Host.OpenProject(FileName);
			return true;
		}

		public bool SaveFile(string FileName)
		{
			HostModule module = Host.Modules.FindOpen(FileName);
			return module != null && module.Save(false, true);
		}
	}

	/// <summary>The history view's providers: the first that knows a file gives its revisions.</summary>
	public class HostFileHistoryManager : IOTAFileHistoryManager
	{
		private readonly List<IOTAFileHistoryProvider> providers = new List<IOTAFileHistoryProvider>();

		public int RegisterHistoryProvider(IOTAFileHistoryProvider HistoryProvider)
		{
			providers.Add(HistoryProvider);
			return providers.Count - 1;
		}

		public IOTAFileHistory GetFileHistory(string fileName)
		{
			foreach (IOTAFileHistoryProvider provider in providers)
			{
				IOTAFileHistory history = provider.GetFileHistory(fileName);
				if (history != null)
					return history;
			}
			return null;
		}
	}

	/// <summary>The host's dialogs: its main window owns them.</summary>
	public class HostUIService : IUIService
	{
		public IDictionary Styles { get; } = new Hashtable();

		public bool CanShowComponentEditor(object component) { return false; }
		public IWin32Window GetDialogOwnerWindow() { return Host.Window; }
		public void SetUIDirty() { }
		public bool ShowComponentEditor(object component, IWin32Window parent) { return false; }
		public DialogResult ShowDialog(Form form) { return form.ShowDialog(Host.Window); }
		public void ShowError(string message) { MessageBox.Show(Host.Window, message); }
		public void ShowError(Exception ex) { MessageBox.Show(Host.Window, ex.Message); }
		public void ShowError(Exception ex, string message) { MessageBox.Show(Host.Window, message); }
		public void ShowMessage(string message) { MessageBox.Show(Host.Window, message); }
		public void ShowMessage(string message, string caption) { MessageBox.Show(Host.Window, message, caption); }
		public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons) { return MessageBox.Show(Host.Window, message, caption, buttons); }
		public bool ShowToolWindow(Guid toolWindow) { return false; }
	}

	/// <summary>The files of the group to be checked in, kept by project or group file.</summary>
	public class HostCheckinList : IProjectCheckinList
	{
		private readonly Dictionary<string, string> lists = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public void SetProjectGroupCheckingList()
		{
			List<string> all = new List<string>();
			foreach (HostProject project in Host.Group.Projects)
			{
				List<string> files = new List<string>();
				files.Add(project.FileName);
				foreach (HostModule file in project.Files)
					files.Add(file.FileName);
				lists[project.FileName] = string.Join(";", files.ToArray());
				all.AddRange(files);
			}
			lists[Host.Group.FileName] = string.Join(";", all.ToArray());
		}

		public string LoadCheckinListFromFile(string FileName)
		{
			string list;
			return lists.TryGetValue(Path.GetFullPath(FileName), out list) ? list : null;
		}
	}

	/// <summary>The editor area's embedded windows (tabs beside the source).</summary>
	public class HostEmbeddedWindows : IInteropEmbeddedWindowService
	{
		public void ShowWindow(EmbeddedInteropWindow Window)
		{
			Host.Window.ShowEmbedded(Window);
		}

		public void FocusWindow(EmbeddedInteropWindow Window)
		{
			Host.Window.FocusEmbedded(Window);
		}
	}
}
