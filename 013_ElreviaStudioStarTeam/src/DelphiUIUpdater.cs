using System;
using System.Collections;
using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.RefactorSupport;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.StarTeam
{
	/// <summary>
	/// The IDE side of the integration's UIUpdater: messages go to the host's message view under
	/// "StarTeam", projects and files are looked up among the open ones, item editors are
	/// embedded windows, and the renames and removals of a project's files are kept per project
	/// as its pending refactorings.
	/// </summary>
	public class DelphiUIUpdater : UIUpdater
	{
		private const string MessageGroupName = "StarTeam";
		private static Hashtable m_fileEvents = new Hashtable(); // project file (lower case) -> ArrayList of FileEvent
		private static int m_eventKey = 0;

		private int m_messageCounter = 0;
		private string m_lastError = null;

		/// <summary>
		/// Records the project's file renames and removals as its file events.
		/// </summary>
		public static void Watch(IOTAProject project)
		{
			project.ModuleRenamed += new ModuleRenamedEventHandler(On_ModuleRenamed);
			project.ModuleRemoved += new ModuleAddedRemovedEventHandler(On_ModuleRemoved);
		}

		private static void On_ModuleRenamed(object sender, ModuleRenamedEventArgs args)
		{
			Events(((IOTAModule)sender).FileName).Add(new RenameEvent(args.OldFileName, args.FileName, "R" + (m_eventKey++).ToString()));
		}

		private static void On_ModuleRemoved(object sender, ModuleAddedRemovedEventArgs args)
		{
			Events(((IOTAModule)sender).FileName).Add(new DeleteEvent(args.FileName, "D" + (m_eventKey++).ToString()));
		}

		private static ArrayList Events(string projectFilePath)
		{
			string key = projectFilePath.ToLower();
			ArrayList events = (ArrayList)m_fileEvents[key];
			if (events == null)
			{
				events = new ArrayList();
				m_fileEvents[key] = events;
			}
			return events;
		}

		public FileEvent[] GetFileEvents(VcsProject vcsProject)
		{
			return (FileEvent[])Events(vcsProject.ProjectFilePath).ToArray(typeof(FileEvent));
		}

		public void RemoveFileEvent(FileEvent fileEvent, VcsProject vcsProject)
		{
			Events(vcsProject.ProjectFilePath).Remove(fileEvent);
		}

		public void WorkingFileChanged(com.quavavio.starteam.File file)
		{
			IOTAModule module = DelphiUtils.ModuleServices.FindModule(file.getFullName());
			if (module != null)
				DelphiUtils.ActionService.ReloadFile(module.FileName);
		}

		private void Add(string kind, string fileName, string messageStr)
		{
			IOTAMessageService messages = (IOTAMessageService)ElreviaIDE.GetService(typeof(IOTAMessageService));
			IOTAMessageGroup group = messages.GetGroup(MessageGroupName);
			if (group == null)
				group = messages.AddMessageGroup(MessageGroupName);
			string text = fileName == null || fileName.Length == 0 ? messageStr : fileName + ": " + messageStr;
			messages.AddTitleMessage(kind == null ? text : kind + text, group);
			messages.ShowMessageView(group);
			m_messageCounter++;
		}

		public void AddMessage(string fileName, string messageStr)
		{
			Add(null, fileName, messageStr);
		}

		public void AddWarning(string fileName, string messageStr)
		{
			Add(GlobalResources.GetString("strStarTeamWarning") + " ", fileName, messageStr);
		}

		public void AddError(string fileName, string messageStr)
		{
			m_lastError = messageStr;
			Add(GlobalResources.GetString("strStarTeamError") + " ", fileName, messageStr);
		}

		public void EndOperation(string operationName)
		{
			Add(null, null, operationName);
		}

		public bool IsProjectFile(string fileName)
		{
			IOTAModule module = MenuContext.GetProjectOrGroup(VcsProject.getVcsProjectNoCreate(fileName));
			return module is IOTAProject || (module == null && !DelphiUtils.IsGroupFile(fileName));
		}

		public bool IsGroupFile(string fileName)
		{
			IOTAModule module = MenuContext.GetProjectOrGroup(VcsProject.getVcsProjectNoCreate(fileName));
			return module is IOTAProjectGroup || (module == null && DelphiUtils.IsGroupFile(fileName));
		}

		public string GetLastError()
		{
			return m_lastError;
		}

		/// <summary>
		/// The VcsProject of the open project that holds the file (or is it); null for none.
		/// </summary>
		public VcsProject GetVcsProjectForFile(string fileName)
		{
			IOTAProjectGroup group = DelphiUtils.ProjectGroup;
			if (group == null)
				return null;
			for (int i = 0; i < group.ProjectCount; i++)
			{
				IOTAProject project = group[i];
				if (String.Compare(project.FileName, fileName, true) == 0 || project.FileInProject(fileName))
					return MenuContext.GetVcsProject(project);
			}
			if (String.Compare(group.FileName, fileName, true) == 0)
				return MenuContext.GetVcsProject(group);
			return null;
		}

		public bool SaveFiles()
		{
			return DelphiUtils.ModuleServices.SaveAll();
		}

		public void DisplayItemEditor(com.quavavio.starteam.Item item)
		{
			ItemEditorWindow.Show(item);
		}

		public bool IsItemBeingEdited(com.quavavio.starteam.Item item)
		{
			return ItemEditorWindow.IsItemBeingEdited(item);
		}

		public int GetMessageCounter()
		{
			return m_messageCounter;
		}

		/// <summary>
		/// The project's stored sections (association, server map, non-relative files) become part
		/// of its file, to be written at its next save.
		/// </summary>
		public void MarkProjectAsDirty(VcsProject vcsProject)
		{
			IOTAModule module = MenuContext.GetProjectOrGroup(vcsProject);
			if (module == null)
				return;
			StarTeamAssociationStorage.GetInstance().AddNewSection(module);
			IPServerDescMapStorage.GetInstance().AddNewSection(module);
			NonRelativeFilesStorage.GetInstance().AddNewSection(module);
			module.MarkModified();
		}

		public string FindRootWorkingPath(VcsProject vcsProject)
		{
			IOTAModule module = MenuContext.GetProjectOrGroup(vcsProject);
			if (module == null)
				return System.IO.Path.GetDirectoryName(vcsProject.ProjectFilePath);
			return DelphiUtils.FindRootWorkingPath(module, System.IO.Path.GetDirectoryName(vcsProject.ProjectFilePath));
		}

		public void OpenFile(string fileName)
		{
			IOTAModule module = DelphiUtils.ModuleServices.OpenModule(fileName);
			if (module != null)
				module.Show();
		}

		public void CloseMessageWindow()
		{
		}
	}
}
