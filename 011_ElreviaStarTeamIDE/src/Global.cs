using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Elrevia.StarTeam.IDE.Utils;

namespace Elrevia.StarTeam.IDE
{
	/// <summary>
	/// Static holder for start-up state shared across the plug-in; init must run before any bitmap,
	/// the icon or the reports folder is used, since until then they are null.
	/// </summary>
	public class Global
	{
		/// <summary>
		/// Resolved during type initialization through Res, so the resource manager is built the
		/// first time Global is touched, before init runs.
		/// </summary>
		public static readonly string m_applicationName = Res.getString(ResIDs.GLOBAL_STARTEAM_INTEGRATION);
		
		public static string m_starteamAppDir;
		
		public static Bitmap placeBitmap;
		public static Bitmap pullBitmap;
		public static Bitmap clientBitmap;
		public static Bitmap configureBitmap;
		public static Bitmap checkoutBitmap;
		public static Bitmap checkinBitmap;
		public static Bitmap addBitmap;
		public static Bitmap refreshBitmap;
		public static Bitmap updateprojectBitmap;
		public static Bitmap revertBitmap;
		public static Bitmap removeBitmap;
		public static Bitmap renameBitmap;
		public static Bitmap managenonlocalBitmap;
		public static Bitmap lockBitmap;
		public static Bitmap personalOptionsBitmap;
		public static Bitmap processItemBitmap;
		public static Bitmap allDescendantsBitmap;
		public static Bitmap labelsBitmap;
		public static Bitmap diffBitmap;
		public static Bitmap listViewBitmap;
		public static Bitmap treeViewBitmap;
		public static Bitmap findBitmap;
		public static Bitmap errorBitmap;
		public static Bitmap showViewRootBitmap;
		public static Bitmap showProjectRootBitmap;
		public static Bitmap refactoringBitmap;
		public static Bitmap commitprojectBitmap;
		public static Bitmap starteamindelphiBitmap;
		
	
		/// <summary>
		/// Specifies an IWin32Window that can be used as parent
		/// for message boxes and dialogs.
		/// If null, no specific window is assigned.
		/// </summary>
		public static IWin32Window m_applicationWindow;

		/// <summary>
		/// A private operation listener
		/// </summary>
		private static OperationListener m_operationListener;


		/// <summary>
		/// Taken from the local file system separator, so it is '\\' on Windows.
		/// </summary>
		public static char m_StarTeamFolderSeparator = System.IO.Path.DirectorySeparatorChar;
		public static System.Drawing.Icon StarTeamIcon;

		
		// Disable default constructor
			private Global()
		{
		}

		/// <summary>
		/// Loads an embedded image whose manifest name is the namespace prefix plus the file name,
		/// for example "Elrevia.StarTeam.IDE.Images.find.bmp". A name with no embedded
		/// image gives a blank placeholder.
		/// </summary>
		private static Bitmap getBitmap(string name) {
			Assembly assembly = Assembly.GetExecutingAssembly();
			String prefix = "Elrevia.StarTeam.IDE.Images.";
			Stream bitmapStream = assembly.GetManifestResourceStream(prefix + name);
			// No image is embedded here: a missing one loads as a blank placeholder.
			Bitmap bitmap = bitmapStream == null ? new Bitmap(16, 16) : (Bitmap) Bitmap.FromStream(bitmapStream);
			// With no argument the colour of the bottom-left pixel becomes transparent, so that
			// pixel of each image must hold the background colour.
			bitmap.MakeTransparent();
			return bitmap;
		}
	
		/// <summary>
		/// Runs once at start-up: loads the images, finds the reports folder and registers the
		/// operation listener.
		/// </summary>
		public static void init()
		{

			Assembly assembly = Assembly.GetExecutingAssembly();
			String prefix = "Elrevia.StarTeam.IDE.Images.";
			// The icon is built from its own copy of the bitmap without MakeTransparent, unlike
			// clientBitmap, which is loaded from the same resource below.
			Stream bitmapStream = assembly.GetManifestResourceStream(prefix + "starteam_client_small.bmp");
			Bitmap bitmap = bitmapStream == null ? new Bitmap(16, 16) : (Bitmap) Bitmap.FromStream(bitmapStream);
			// FromHandle does not take ownership of the HICON from GetHicon, so disposing the icon
			// leaves the native handle in place.
			StarTeamIcon = System.Drawing.Icon.FromHandle(bitmap.GetHicon());

			updateprojectBitmap = getBitmap("updateproject.bmp");
			commitprojectBitmap = getBitmap("commitproject.bmp");
			findBitmap = getBitmap("find.bmp");
			placeBitmap = getBitmap("place.bmp");
			pullBitmap = getBitmap("pull.bmp");
			clientBitmap = getBitmap("starteam_client_small.bmp");
			configureBitmap = getBitmap("configure.bmp");
			checkoutBitmap = getBitmap("checkout.bmp");
			checkinBitmap = getBitmap("checkin.bmp");
			addBitmap = getBitmap("add.bmp");
			refreshBitmap = getBitmap("refresh.bmp");
			updateprojectBitmap = getBitmap("updateproject.bmp");
			revertBitmap = getBitmap("revert.bmp");
			removeBitmap = getBitmap("remove.bmp");
			renameBitmap = getBitmap("rename.bmp");
			managenonlocalBitmap = getBitmap("managenonlocal.bmp");
			lockBitmap = getBitmap("lock.bmp");
			personalOptionsBitmap = getBitmap("personaloptions.bmp");
			processItemBitmap = getBitmap("processitem.bmp");
			allDescendantsBitmap = getBitmap("alldescendants.bmp");
			labelsBitmap = getBitmap("labels.bmp");
			diffBitmap =getBitmap("diff.bmp");
			listViewBitmap = getBitmap("listview.bmp");
			treeViewBitmap = getBitmap("treeview.bmp");
			errorBitmap = getBitmap("error.bmp");
			showViewRootBitmap = getBitmap("showviewroot.bmp");
			showProjectRootBitmap = getBitmap("showprojectroot.bmp");
			refactoringBitmap = getBitmap("refactoring.bmp");
			starteamindelphiBitmap = getBitmap("starteamindelphi.bmp");
				
			// The environment lookup is made only when OSEnvironment reports itself available;
			// otherwise m_starteamAppDir keeps its current value, which is null on a first run.
			if(com.quavavio.util.OSEnvironment.isAvailable())
			{
				m_starteamAppDir = com.quavavio.util.OSEnvironment.getEnvironmentVariable("STARTEAMAPP");
			}
			
			// Without a client folder the reports directory is not set and the model keeps
			// whatever default it has.
			if(!StarTeamUtils.isEmpty(m_starteamAppDir))
			{
				// For example, an STARTEAMAPP of C:\Client gives C:\Client\Reports.
				string reportsDir = System.IO.Path.Combine(m_starteamAppDir, "Reports");
				com.elrevia.starteam.gui.model.ReportDirectory.setDefaultReportsDir(reportsDir);
			}

			// Create a new operation listener
			m_operationListener = new OperationListener();

			// Add our operationListener to the manager
		    com.elrevia.starteam.gui.model.action.OperationListenerManager.getManager().addItemsOperationListener(m_operationListener);


		}
	}
	
	/// <summary>
	/// Key names for entries in the Elrevia.StarTeam.IDE.Res resource table; each value must match
	/// a resource name exactly, or the lookup returns null.
	/// </summary>
	internal class ResIDs
	{
		/// <summary>
		/// Disable default constructor
		/// </summary>
		protected ResIDs()
		{		
		}
		/// <summary>
		/// StarTeam integration
		/// </summary>
		public static readonly String GLOBAL_STARTEAM_INTEGRATION = "GLOBAL_STARTEAM_INTEGRATION";
		/// <summary>
		/// The local folder {0} is mapped to the StarTeam Folder {1}.
		/// </summary>
		public static readonly String VCSPROJECT_FOLDER_PATH = "VCSPROJECT_FOLDER_PATH";
		/// <summary>
		/// The local folder {0} is already mapped to the StarTeam Folder {1}.
		/// </summary>
		public static readonly String VCSPROJECT_FOLDER_PATH_MAPPED = "VCSPROJECT_FOLDER_PATH_MAPPED";
		/// <summary>
		/// The selected file {0} just has mapped the non relative file with the StarTeam File {1}.
		/// </summary>
		public static readonly String VCSPROJECT_NON_RELATIVE_FILE_MAPPING = "VCSPROJECT_NON_RELATIVE_FILE_MAPPING";
		/// <summary>
		/// The non relative file {0} specified at project does not exist in the project.
		/// </summary>
		public static readonly String VCSPROJECT_PROJECT_NON_RELATIVE_FILE = "VCSPROJECT_PROJECT_NON_RELATIVE_FILE";
		/// <summary>
		/// The project root folder {0} specified at project does not exist on the server.
		/// <para></para>
		/// <para>You can still use the integration but no files will be bind to StarTeam except the project file.</para>
		/// </summary>
		public static readonly String VCSPROJECT_PROJECT_ROOT_FOLDER = "VCSPROJECT_PROJECT_ROOT_FOLDER";
		public static readonly String VCSPROJECT_PROJECT_USING = "VCSPROJECT_PROJECT_USING";
		/// <summary>
		/// Project {0} does not exist, your permissions do not allow you to see it, or the server is down.
		/// </summary>
		public static readonly String VIEWCACHE_NO_PROJECT_ON_SERVER = "VIEWCACHE_NO_PROJECT_ON_SERVER";
		/// <summary>
		/// There is no view named {0} in project {1}. This integration will be disabled for this solution.
		/// <para></para>
		/// <para>If you change the view, please reopen this solution.</para>
		/// </summary>
		public static readonly String VIEWCACHE_NO_VIEW_IN_PROJECT = "VIEWCACHE_NO_VIEW_IN_PROJECT";
	}

	/// <summary>
	/// Res class
	/// </summary>
	internal class Res : ResIDs
	{
		/// <summary>
		/// Get ResouceManager
		/// </summary>
		private static System.Resources.ResourceManager getResourceManager()
		{
			// Created lazily on first use, with no lock, so two threads arriving together may each
			// build a manager; the last one assigned is kept.
			if (manager == null)
			{
				Res r = new Res();
				System.Type t = r.GetType();
				// The base name must equal the embedded .resources name, and satellite assemblies
				// are resolved from this assembly's culture-specific folders.
				manager = new System.Resources.ResourceManager("Elrevia.StarTeam.IDE.Res", t.Assembly);
			}
			return manager;
		}

		/// <summary>
		/// Disable default constructor
		/// </summary>
		protected Res()
		{		
		}
		
		/// <summary>
		/// Locale specific strings are returned for the key provided
		/// based upon the current Locale.
		/// </summary>
		public static String getString(String key)
		{
			// No resource file holds the texts, so a key resolves to itself.
			try { return getResourceManager().GetString(key) ?? key; }
			catch (System.Resources.MissingManifestResourceException) { return key; }
		}

		public static String formatKey(String key, Object[] args)
		{
			return null;
		}

		private static System.Resources.ResourceManager manager = null;

	}
}
