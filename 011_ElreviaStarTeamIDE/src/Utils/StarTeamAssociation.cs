/*
 * Records which StarTeam server, project, view and folder a project is bound to, along with its
 * local working path, and resolves the matching root folder on demand. A project either holds its
 * own values, set through Init or the setters, or after InitUsingParent reads the server, project
 * and view names from its parent project's association. FolderPath and RootWorkingPath always
 * remain its own. getStRootFolder caches the root folder and fetches it through StarTeamUtils when
 * empty; RefetchFromView clears the cache. Whenever a folder is supplied or fetched, the
 * central-status flag is refreshed from that folder's view.
 */
using System;

namespace Elrevia.StarTeam.IDE.Utils
{
	public class StarTeamAssociation
	{
		# region definition of all the fields
		private string m_serverDescription = null;
		private string m_projectName = null;
		private string m_viewPath = null;
		private string m_folderPath = null;
		private string m_rootWorkingPath = null;
		private bool   m_useParent = false;

		/// <summary>
		/// Cached root folder: null until Init receives one or getStRootFolder resolves it, and
		/// nulled again by RefetchFromView.
		/// </summary>
		private com.quavavio.starteam.Folder m_stRootFolder = null;
		/// <summary>
		/// Refreshed only when a non-null folder is supplied or fetched; InitUsingParent and
		/// RefetchFromView leave its last value in place.
		/// </summary>
		private bool m_isCentralStatus = false;
		# endregion

		# region constructors
		
		public StarTeamAssociation ()
		{
			// Starts unassociated, with every name empty and no folder cached.
			this.m_serverDescription = m_projectName = m_viewPath = m_folderPath = m_rootWorkingPath = string.Empty;
			this.m_stRootFolder = null;
			m_useParent = false;
		}
		
		// this will use the parent's association if available
		public void InitUsingParent(string rootWorkingPath)
		{
			// FolderPath is not delegated to the parent, so it stays empty here until it is set
			// directly.
			this.m_serverDescription = m_projectName = m_viewPath = m_folderPath = string.Empty;
			this.m_stRootFolder = null;
			this.m_rootWorkingPath = rootWorkingPath;
			// ues parent is set to true since we can use this association using the parent's settings
			m_useParent = true;
		}
		
		// this method determines whether this project is associated to any starteam view
		public bool isAssociated()
		{
			// With UsesParent set, the first three values come live from the parent's association
			// on every call, not from this object's fields.
			return !StarTeamUtils.isEmpty(ServerDescription) &&
				!StarTeamUtils.isEmpty(ProjectName) &&
				!StarTeamUtils.isEmpty(ViewPath) &&
				!StarTeamUtils.isEmpty(FolderPath);
		}

		public bool UsesParent
		{
			set { m_useParent = value; }
			get
			{
				if ( m_useParent == false ) return false;
				return m_useParent;
			}
		}
		
		public void Init (string serverDescription, string projectName, 
			string viewPath, string folderPath, string rootWorkingPath,
			com.quavavio.starteam.Folder folder)
		{
			this.m_serverDescription = serverDescription;
			this.m_projectName = projectName;
			this.m_viewPath = viewPath;
			this.m_folderPath = folderPath;
			this.m_rootWorkingPath = rootWorkingPath;
			this.m_stRootFolder = folder;
			m_useParent = false;
			// With a null folder the central-status flag keeps whatever value it had before.
			if ( folder != null )
			{
				com.quavavio.starteam.FileBasedStatusManager  fileStatus = folder.getView().getFileStatusManager() ;
				m_isCentralStatus = fileStatus.isCentral();
			}
		}
		
		// clears the cached root folder so that it is fetched again from the view
		public void RefetchFromView ()
		{
			m_stRootFolder = null;
		}
		# endregion

		# region getters and setters
		public com.quavavio.starteam.Folder getStRootFolder()
		{
			// If StarTeamUtils returns null, nothing is cached and the next call tries the fetch
			// again.
			if ( m_stRootFolder == null )
			{
				this.m_stRootFolder = StarTeamUtils.getStRootFolder(this);
			}
			if ( m_stRootFolder != null )
			{
				com.quavavio.starteam.FileBasedStatusManager  fileStatus = m_stRootFolder.getView().getFileStatusManager() ;
				m_isCentralStatus = fileStatus.isCentral();
			}
			return m_stRootFolder;
		}
		
		public string ServerDescription
		{
			get {
				if ( m_useParent )
				{
					// Read fresh on every access with no caching, so later changes to the parent
					// show up here at once.
					return VcsProject.ParentProject.Association.ServerDescription;
				}
					
				return this.m_serverDescription;
			}
			set { m_serverDescription = value; }
		}
		
		public string ProjectName
		{
			get { 
				if ( m_useParent )
					return VcsProject.ParentProject.Association.ProjectName;
				return this.m_projectName;
			}
			set { m_projectName = value; }
		}

		public string ViewPath
		{
			get {
				if ( m_useParent )
					return VcsProject.ParentProject.Association.ViewPath;
				return this.m_viewPath;
			}
			set { m_viewPath = value; }
		}

		public string FolderPath
		{
			get { return this.m_folderPath; }
			set { m_folderPath = value; }
		}

		public string RootWorkingPath
		{
			get { return this.m_rootWorkingPath; }
			set { m_rootWorkingPath = value; }
		}

		public bool isCentralStatus() 
		{
			return m_isCentralStatus;
		}
		public void setCentralStatus(bool isCentralStatus)
		{
			this.m_isCentralStatus = isCentralStatus;
		}
		

		public string LoggedInUserName
		{
			get 
			{
				// Reads only the cached folder and never triggers a fetch, so it is empty until
				// Init or getStRootFolder has stored a folder.
				if ( m_stRootFolder == null )
					return string.Empty;
				return StarTeamUtils.getUserName(m_stRootFolder.getServer());
			}
		}
		
		public override string ToString()
		{
			// Built from the raw fields rather than the delegating properties, so an association
			// that uses its parent prints empty server, project and view. Lower-casing makes "
			// Server:ABC" and " server:abc" produce the same string, which equals relies on.
			string retVal = " Server:" + this.m_serverDescription +
				" Project:" + this.m_projectName +
				" View:" + this.m_viewPath +
				" FolderPath:" + this.m_folderPath ;
			return retVal.ToLower();
		}
		
		public string getDisplayString()
		{
			string retVal = " stored on server:" + this.m_serverDescription +
				" Project:" + this.m_projectName +
				" View:" + this.m_viewPath +
				" FolderPath:" + this.m_folderPath ;
			return retVal;
		}
		
		# endregion
		
		# region related methods
		
		// compares the lower-cased string forms of both associations
		public bool equals (System.Object x)
		{
			// This is a separate method named equals, not an override of Object.Equals, so
			// collections and == do not use it.
			if ( !(x is StarTeamAssociation ))
				return false;
			
			StarTeamAssociation assoc = x as StarTeamAssociation;

			// even some fields are empty we can still return 
			// true as this is just string comparison
			return ToString().Equals(assoc.ToString());
		}
		
		public bool sameView (StarTeamAssociation x)
		{
			// This side compares its own fields, but x is read through its properties, which
			// delegate to x's parent when x.UsesParent is true.
			return ( StarTeamUtils.equalsIgnoreCase(m_serverDescription, x.ServerDescription ) &&
				StarTeamUtils.equalsIgnoreCase(m_projectName, x.ProjectName ) &&
				StarTeamUtils.equalsIgnoreCase(m_viewPath, x.ViewPath) );
		}

		# endregion
	}
}
