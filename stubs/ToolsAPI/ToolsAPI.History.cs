// Stand-in for the IDE host's Open Tools API (Elrevia.Studio.ToolsAPI): the members the version-control
// plug-in calls -- the file history manager and its providers, the action service (open, reload, save a file),
// the project manager's container idents and sub-items, a project file's section read straight from the file,
// the project group as a module, the check-in list of the project group, and the host's embedded (docked)
// windows. Declarations of the called members; the host (stubs/IdeHost) implements them.
using System;
using System.Windows.Forms;

namespace Elrevia.Studio.ToolsAPI
{
	/// <summary>How the history view shows a revision.</summary>
	public enum TOTAHistoryStyle
	{
		hsBuffer,
		hsFile,
		hsLocalFile,
		hsRemoteRevision,
		hsActiveRevision
	}

	/// <summary>A file's revisions, newest first.</summary>
	public partial interface IOTAFileHistory
	{
		int Count { get; }
		string GetAuthor(int Index);
		string GetComment(int Index);
		System.Runtime.InteropServices.UCOMIStream GetContent(int Index);
		DateTime GetDate(int Index);
		string GetIdent(int Index);
		TOTAHistoryStyle GetHistoryStyle(int Index);
		int GetLabelCount(int Index);
		string GetLabels(int Index, int LabelIndex);
	}

	/// <summary>A source of file histories (a version-control system).</summary>
	public partial interface IOTAFileHistoryProvider
	{
		string Ident { get; }
		string Name { get; }

		/// <summary>The file's history, or null when the provider does not know the file.</summary>
		IOTAFileHistory GetFileHistory(string FileName);
	}

	/// <summary>The host's history view: the providers it asks for a file's revisions.</summary>
	public partial interface IOTAFileHistoryManager
	{
		int RegisterHistoryProvider(IOTAFileHistoryProvider HistoryProvider);
	}

	/// <summary>The host's file actions.</summary>
	public partial interface IOTAActionService
	{
		/// <summary>Opens a project or group file; NewProjGroup closes the open group first.</summary>
		bool OpenProject(string ProjectName, bool NewProjGroup);

		/// <summary>Reads an open module's file again from disk.</summary>
		bool ReloadFile(string FileName);

		/// <summary>Saves an open module (a project or group writes its file with the add-ins' sections).</summary>
		bool SaveFile(string FileName);
	}

	/// <summary>The idents of the project manager's nodes.</summary>
	public static class OTAContainerTypes
	{
		public const string sFileContainer = "FileContainer";
		public const string sProjectContainer = "ProjectContainer";
	}

	public partial interface IOTAProjectManagerMenuServices
	{
		/// <summary>Adds a sub-item to an item made by CreateMenuItem.</summary>
		IOTAMenuItem AddMenuItem(IOTAMenuItem ParentItem, string Name, string Caption);
	}

	public partial interface IOTAProjectFileStorage
	{
		/// <summary>The section's data as the project file on disk holds it; null when it holds none.</summary>
		string LoadNodeFromFile(string FileName, string SectionName, bool LocalProjectFile);
	}

	public partial interface IOTAModule
	{
		/// <summary>Raised after the module's file got a new name.</summary>
		event EventHandler Renamed;
	}

	/// <summary>The project group is a module of its own (its file holds the group's projects and sections).</summary>
	public partial interface IOTAProjectGroup : IOTAModule
	{
	}

	public partial interface IOTAModuleServices
	{
		/// <summary>Closes every open module and the project group.</summary>
		bool CloseAll();
	}

	/// <summary>The host's list of the project group's files that are to be checked in (its own, not an add-in's).</summary>
	public partial interface IProjectCheckinList
	{
		/// <summary>Fills the list with every file of the project group.</summary>
		void SetProjectGroupCheckingList();

		/// <summary>The list as stored beside the project or group file; null when none is stored.</summary>
		string LoadCheckinListFromFile(string FileName);
	}
}

namespace Elrevia.Studio.Interop
{
	using Elrevia.Studio.ToolsAPI;

	/// <summary>A window an add-in docks into the host's editor area, under a key of its own.</summary>
	public class EmbeddedInteropWindow : InteropWindow
	{
		private readonly string idName;

		public EmbeddedInteropWindow(Control control, string idName)
			: base(control, true)
		{
			this.idName = idName;
		}

		public string IdName
		{
			get { return idName; }
		}

		/// <summary>The tab's title.</summary>
		public string Title { get; set; }

		/// <summary>Whether the tab shows unsaved changes.</summary>
		public bool Modified { get; set; }

		/// <summary>Called when the host has docked the window.</summary>
		public virtual void Intialize()
		{
		}

		/// <summary>Called after the host has closed the window.</summary>
		public virtual void Closed()
		{
		}

		/// <summary>Called before the host closes the window; false keeps it open.</summary>
		public virtual bool Save(bool ChangeName, bool ForceSave)
		{
			return true;
		}

		public virtual void FocusedChanged(bool Focused)
		{
		}

		/// <summary>Brings the window to the front of the host's editor area.</summary>
		public void FocusWindow()
		{
			IInteropEmbeddedWindowService service = (IInteropEmbeddedWindowService)ElreviaIDE.GetService(typeof(IInteropEmbeddedWindowService));
			if (service != null)
				service.FocusWindow(this);
		}
	}

	/// <summary>The host's editor area that docks the add-ins' embedded windows.</summary>
	public partial interface IInteropEmbeddedWindowService
	{
		void ShowWindow(EmbeddedInteropWindow Window);
		void FocusWindow(EmbeddedInteropWindow Window);
	}

	/// <summary>An embedded window that also gives the host's structure view a control.</summary>
	public partial interface IInteropStructureViewControl
	{
		IInteropWindow StructureControl { get; }
	}
}
