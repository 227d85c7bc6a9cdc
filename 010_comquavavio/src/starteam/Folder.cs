/*
 * Represents one folder of a view as a node in an in-memory tree: a parent link, a subfolder array
 * and per-type item collections. Read operations fill this tree lazily from the server, and
 * changes such as add, move, remove and update go to the server first and are then mirrored
 * locally. Settings like the working path, exclude list, end-of-line style and case sensitivity
 * come from the nearest ancestor that sets them. Properties set on a folder that is not yet
 * created are held back and sent in a second save. Listener scopes pick events by walking up the
 * folder tree.
 */
using System;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam {

	public partial class Folder : Item, ISecurableContainer
	{
		public static string EOL_CRLF { get { return ClientContext.EOL_CRLF; } }
		public static string EOL_LF { get { return ClientContext.EOL_LF; } }
		public static string EOL_CR { get { return ClientContext.EOL_CR; } }
		/// <summary>
		/// Constructor for a disembodied Folder
		/// </summary>
		/// <param name="server"></param>
		public Folder(Server server) : base(server.getTypeNames().FOLDER, server, (View) null)
		{
			// Disembodied folders have no view, so every method that calls verifyNotDisembodied
			// will refuse to run on them.
			InitBlock();
		}

		public Folder(Folder parent) : this(parent, "", "")
		{
		}

		/// <summary>
		/// Constructor for new, embodied folder
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="name"></param>
		/// <param name="workingFolder"></param>
	  public Folder(Folder parent, string name, string workingFolder) : base(parent.getTypeNames().FOLDER, parent.getServer(), parent.getView())
	  {
		// InitBlock runs before any setter because the setters write into m_unsavedNewProperties,
		// which InitBlock creates. The new folder is appended to the parent's subfolder array
		// here, and it stays local until update() saves it.
		InitBlock();
		setName(name);
		setDefaultPathFragment(workingFolder);
		parent.addSubFolder(this);
	  }

	  internal Folder(Server server, View view) : base(server.getTypeNames().FOLDER, server, view)
	  {
		InitBlock();
	  }

		public override System.Object put(System.String propertyName, System.Object value)
		{
			// Only name, description and working folder can be sent when the folder is created.
			// While the folder is new, any other property is also stored in m_unsavedNewProperties
			// so that update() can send it again after creation.
			if (isNew() && !isSetOnCreate(propertyName))
			{
				m_unsavedNewProperties.put(propertyName, value);
			}
			return base.put(propertyName, value);
		}

		public override System.Object putByPropertyID(System.Int32 propertyID, System.Object value)
		{
			// Turns the ID into a property name and goes through put, so the new-folder holding
			// rule still applies. An unknown ID throws NoSuchPropertyException.
			Property prop = getType().propertyForPID(propertyID);
			if (prop == null)
			{
				throw new NoSuchPropertyException(getType().getName(), propertyID);
			}
			return put(prop.getName(), value);
		}

	  protected internal override object setCachedValue(string propertyName, object value)
	  {
		// This is the same holding rule as put, applied to the setter path used by setName,
		// setDescription and the other setters.
		if (isNew() && !isSetOnCreate(propertyName))
		{
		  m_unsavedNewProperties.put(propertyName, value);
		}
		return base.setCachedValue(propertyName, value);
	  }

	  public override string getDotNotation()
	  {
		// Servers at revision level 63 or higher use the inherited dot notation. Older servers use
		// the value stored in this folder's Item_Data by setDotNotation.
		return getServer().getRevisionLevel() >= 63 ? base.getDotNotation() : ((Item_Data) getData()).getDotNotation();
	  }

	  internal virtual void setDotNotation(string dotNotation)
	  {
		((Item_Data) getData()).setDotNotation(dotNotation);
	  }

	  public virtual Folder[] getSubFolders()
	  {
		// Returns a copy, so callers cannot change the internal array, and later adds or deletes
		// do not affect an array already handed out.
		verifyNotDisembodied();
		int tmpLen = m_subFolders.Length;
		Folder[] t = new Folder[tmpLen];
		java.lang.System.arraycopy(m_subFolders, 0, t, 0, tmpLen);
		return t;
	  }

	  public virtual int getSubFolderCount()
	  {
		verifyNotDisembodied();
		return m_subFolders.Length;
	  }

	  public virtual string getDescription()
	  {
		return (string) getCachedValue(getPropertyNames().FOLDER_DESCRIPTION);
	  }

	  public virtual void setDescription(string description)
	  {
		setCachedValue(getPropertyNames().FOLDER_DESCRIPTION, description);
	  }

	  public virtual string getDefaultPathFragment()
	  {
		// A root folder keeps the fragment it was read or built with. Any folder with a parent, or
		// a root with no original fragment, uses the cached working-folder property. At most one
		// trailing delimiter is removed, and only when the path is longer than one character: with
		// "\" as delimiter, "C:\work\" becomes "C:\work", while a lone "\" stays as it is.
		string path = getOriginalPathFragment();
		if (getParentFolder() != null || path == null)
		{
		  path = (string) getCachedValue(getPropertyNames().FOLDER_WORKING_FOLDER);
		}
		int pathLen = path.Length;
		string delim = getServer().getClientContext().getFilePathDelimiter();
		if (pathLen > 1 && path.Substring(pathLen - 1, 1).Equals(delim))
		  path = path.Substring(0, pathLen - 1);
		return path;
	  }

	  public virtual void setDefaultPathFragment(string path)
	  {
		// The original fragment and the cached property are set together. getDefaultPathFragment
		// reads the original fragment for roots and the property for other folders.
		setOriginalPathFragment(path);
		setCachedValue(getPropertyNames().FOLDER_WORKING_FOLDER, path);
	  }

	  public virtual string getAlternatePathFragment()
	  {
		return m_alternatePathFragment;
	  }

	  public virtual void setAlternatePathFragment(string path)
	  {
		m_alternatePathFragment = path;
	  }

	  public virtual string getPathFragment()
	  {
		// An alternate fragment, when set, takes precedence over the default for path building but
		// is never saved to the server.
		return getAlternatePathFragment() != null ? getAlternatePathFragment() : getDefaultPathFragment();
	  }

	  internal virtual void setOriginalPathFragment(string strPath)
	  {
		m_originalPathFragment = strPath;
	  }

	  private string getOriginalPathFragment()
	  {
		return m_originalPathFragment;
	  }

	  public virtual string getPath()
	  {
		return getPath(getServer().getClientContext().getFilePathDelimiter());
	  }

	  private string getPath(string pathDelim)
	  {

		// Builds the path from this folder upward by inserting each fragment at the front. Given a
		// root view path "C:\ws", a child "src" and a grandchild "lib", the buffer grows "lib",
		// "\lib", "src\lib", "\src\lib" and then "C:\ws\src\lib".
		verifyNotDisembodied();

		System.Text.StringBuilder buffer = new System.Text.StringBuilder(256);

		Folder current = this;
		for (; current != null; current = current.getParentFolder())
		{
		  if (current.getParentFolder() == null)
		  {

			// The root uses the view's path when the view has one, and its own fragment otherwise.
			if (current.getView() != null && current.getView().getPath() != null)
			  buffer.Insert(0, current.getView().getPath());
			else
			  buffer.Insert(0, current.getPathFragment());
		  }
		  else
		  {
			string pathFrag = current.getPathFragment();

			int pathFragLen = pathFrag.Length;
			// A folder with an empty fragment adds nothing, so its contents resolve to its
			// parent's directory.
			if (pathFragLen > 0)
			{
			  buffer.Insert(0, pathFrag);
			  // An absolute fragment ends the walk, and no ancestors are added above it.
			  if (FileUtils.isAbsolute(pathFrag))
				break;
			  buffer.Insert(0, pathDelim);
			}
		  }
		}
		// The joined string goes to FileUtils.fullyResolvedPath together with the same delimiter.
		return FileUtils.fullyResolvedPath(buffer.ToString(), pathDelim);
	  }

	  public virtual int getExcludeFlags()
	  {
		return ((java.lang.Integer) getCachedValue(getPropertyNames().FOLDER_EXCLUDE_FLAGS)).intValue();
	  }

	  public virtual void setExcludeFlags(int flag)
	  {
		setCachedValue(getPropertyNames().FOLDER_EXCLUDE_FLAGS, new java.lang.Integer(flag));
	  }

	  public virtual string getExcludeList()
	  {
		return (string) getCachedValue(getPropertyNames().FOLDER_EXCLUDE_SPEC);
	  }

	  public virtual void setExcludeList(string excludeList)
	  {
		setCachedValue(getPropertyNames().FOLDER_EXCLUDE_SPEC, excludeList);
	  }

	  public virtual string getFilePath(string fileName)
	  {
		// Joins the folder path, one delimiter and the file name, with no check on fileName.
		return new System.Text.StringBuilder().Append(getPath()).Append(getServer().getClientContext().getFilePathDelimiter()).ToString() + fileName;
	  }

	  /// <summary>
	  /// Returns the hierarchy of folder names in the same style as an AbsoluteFile pathname,
	  /// starting with the root folder and proceeding hierarchically down, ending with this
	  /// this folder.  The names are delimited using the current file system delimiter, so
	  /// this method may be used to synthesize the corresponding pathname for this
	  /// folder under the current file system scheme
	  /// </summary>
	  /// <returns></returns>
	  public virtual string getFolderHierarchy()
	  {
		// Each name is inserted with a separator after it, so the result ends with a separator:
		// root "Proj" and child "src" with "/" give "Proj/src/". Unlike getPath, this uses folder
		// names, not working fragments.
		verifyNotDisembodied();
		System.Text.StringBuilder buffer = new System.Text.StringBuilder();
		Folder current = this;
		string strSeparator = getServer().getClientContext().getFilePathDelimiter();
		for (; current != null; current = current.getParentFolder())
		{
		  buffer.Insert(0, strSeparator);
		  buffer.Insert(0, current.getName());
		}
		return buffer.ToString();
	  }

	  public virtual bool isExcluded(string filename)
	  {
		// Only the last name part of filename is matched against the resolved list. Case
		// sensitivity comes from the client context, not from this folder's
		// getCaseSensitiveFileNames.
		string excludeList = resolveExcludeList();
		java.io.File f = new java.io.File(filename);
		string name = f.getName();
		return FileUtils.matchPatternList(name, excludeList, getServer().getClientContext().getCaseSensitiveFileNames());
	  }

	  public virtual string resolveExcludeList()
	  {
		verifyNotDisembodied();
		var excludeFlags = getExcludeFlags();
		// Flag 0 means no exclusions, 1 means only this folder's list, and 2 means this folder's
		// list followed by the parent's resolved list, which may itself inherit further up. For
		// own "*.obj" and parent "*.tmp", flag 2 gives "*.obj;*.tmp". The ";" is added only when
		// both parts are non-empty. A root with flag 2 returns just its own list.
		switch (excludeFlags)
		{
		case 0:
		  return "";

		case 1:
		  return getExcludeList();

		case 2:
		  if (getParentFolder() != null)
		  {
			string parentList = getParentFolder().resolveExcludeList();
			string myList = getExcludeList();
			string delim = "";
			if (parentList.Length != 0 && myList.Length != 0)
			  delim = ";";

			return myList + delim + parentList;
		  }

		  return getExcludeList();
		}

		// Any other flag value is reported through Assert.internalError, and an empty list is
		// returned if that call comes back.
		Assert.internalError(new System.Text.StringBuilder().Append("Folder.resolveExcludeList(), getExcludeFlags()=").Append(getExcludeFlags()).ToString());

		return "";
	  }

	  public override string getName()
	  {
		return (string) getCachedValue(getPropertyNames().FOLDER_NAME);
	  }

	  public virtual void setName(string name)
	  {
		setCachedValue(getPropertyNames().FOLDER_NAME, name);
	  }

	  public override Folder getParentFolder()
	  {
		verifyNotDisembodied();
		// A new folder never asks the server, because its parent is already set locally. A saved
		// folder asks CmdGetParentFolders once, and setParentFolder then marks the parent as
		// cached so later calls skip the round trip.
		if (!isNew() && !m_parentFolderCached)
		{
		  CmdGetParentFolders cmdGetParentFolders = new CmdGetParentFolders(this);
		  cmdGetParentFolders.execute(getServer().useConnection(), getServer().getSession().getID(), getServer().getViewSession(getView()).getID(), getServer().getComponentID(ServerComponentInfo.PROJECT));
		  setParentFolder(cmdGetParentFolders.getFolder());
		}
		return getParentFolderWithoutRetrieval();
	  }

	  public virtual bool hasParentFolder()
	  {
		verifyNotDisembodied();
		return getParentFolder() != null;
	  }

	  internal override void setParentFolder(Folder parent)
	  {
		base.setParentFolder(parent);
		// Every path that sets the parent, including setChildren, addSubFolder and move, marks it
		// cached, which stops getParentFolder from fetching it again.
		m_parentFolderCached = true;
	  }

	  internal virtual void setChildren(Folder[] folders)
	  {
		// Replaces the subfolder array outright and points each child back at this folder, so the
		// two sides of the link stay consistent.
		if (folders == null)
		  Assert.internalError("Folder.setChildren(), folders=null");
		m_subFolders = folders;
		for (int i = 0; i < folders.Length; ++i)
		  folders[i].setParentFolder(this);
	  }

	  public virtual java.util.Enumeration enumerateItems(string typeName)
	  {
		// Folders come from the local subfolder array with no server call. Other types fill their
		// collection first and then enumerate its references.
		if (typeName.Equals(getServer().getTypeNames().FOLDER))
		{
		  java.util.Vector v = new java.util.Vector();
		  for (int i = 0; i < m_subFolders.Length; ++i)
			v.addElement(m_subFolders[i]);
		  return v.elements();
		}
		else
		{
		  Item_CacheRefCollection itemCollection = getItemCollection(typeName);
		  itemCollection.populateItems();
		  return itemCollection.getRefs().elements();
		}
	  }

	  public virtual string getFileEOL()
	  {
		verifyNotDisembodied();
		// An explicit EOL wins. Otherwise the value comes from the nearest ancestor that has one,
		// and Platform.getEOL() is used when no folder in the chain sets one.
		if (m_eol != null)
		{
		  return m_eol;
		}
		Folder parent = getParentFolder();
		if (parent != null)
		{
		  return parent.getFileEOL();
		}
		return Platform.getEOL();
	  }

	  internal virtual void setFileEOL(string eol)
	  {
		m_eol = eol;
	  }

	  public virtual bool getCaseSensitiveFileNames()
	  {
		verifyNotDisembodied();
		// Same inheritance as getFileEOL: an explicit value, then the nearest ancestor, then the
		// platform default.
		if (m_caseSensitive != null)
		{
		  return m_caseSensitive.booleanValue();
		}
		Folder parent = getParentFolder();
		return parent != null ? parent.getCaseSensitiveFileNames() : Platform.caseSensitiveFileNames();
	  }

	  internal virtual void setCaseSensitiveFileNames(java.lang.Boolean caseSensitive)
	  {
		m_caseSensitive = caseSensitive;
	  }

	  public virtual File[] getNotInViewFiles()
	  {
		java.util.Vector notInViewVector = new java.util.Vector();
		java.io.File folder = new java.io.File(getPath());
		// If the local directory is missing or is not a directory, the result is an empty array
		// rather than an error.
		if (folder.exists() && folder.isDirectory())
		{
		  java.util.Hashtable canonicalNamesInView = new java.util.Hashtable(50);
		  collectCanonicalNames(folder, canonicalNamesInView);
		  collectNivFiles(folder, canonicalNamesInView, notInViewVector);
		}
			int tmpLen = notInViewVector.size();
			File[] t = new File[tmpLen];
		notInViewVector.copyInto(t);
		return t;
	  }

	  private void collectCanonicalNames(java.io.File dir, java.util.Hashtable canonicalNamesInView)
	  {
		// Names are stored as canonical names of the local files, so the lookup in collectNivFiles
		// compares against names as the file system reports them, not as they are stored in the
		// view. View files with no local copy are skipped.
		var it = getItems(getServer().getTypeNames().FILE).GetEnumerator();
		while (it.MoveNext())
		{
		  Item next = (Item)it.Current;
		  string name = next.getString(getServer().getPropertyNames().FILE_NAME);
		  java.io.File localFile = new java.io.File(dir, name);
		  if (localFile.exists())
		  {
			java.io.File f = new java.io.File(localFile.getCanonicalPath());
			string canName = f.getName();
			canonicalNamesInView.put(canName, canName);
		  }
		}
	  }

	  private void collectNivFiles(java.io.File dir, java.util.Hashtable canonicalNamesInView, java.util.Vector nivFiles)
	  {
		// A directory entry counts as not in view when it is not a directory, is not excluded and
		// has no matching canonical name. Subdirectories are never searched.
		string[] allFiles = dir.list();
		java.util.Vector namesVector = new java.util.Vector();
		for (int i = 0; i < allFiles.Length; i++)
		{
		  string curName = allFiles[i];
		  java.io.File f = new java.io.File(dir, curName);

		  if (!f.isDirectory() && !isExcluded(curName) && canonicalNamesInView.get(curName) == null)
		  {
			namesVector.addElement(curName);
		  }
		}

		java.util.Enumeration namesEnum = namesVector.elements();
		while (namesEnum.hasMoreElements())
		{
		  string name = (string)namesEnum.nextElement();
		  // Each result is a new File object attached to this folder that has only its name set.
		  File notInView = new File(this);
		  notInView.setName(name);
		  nivFiles.addElement(notInView);
		}
	  }

	  /// <summary>
	  /// Return the history for this Item.  If the Item is located in a
	  /// different Folder than the one it is being called from, the 
	  /// resulting Items in the History will point back to their original
	  /// Folder.
	  /// </summary>
	  /// <returns></returns>
	  public override Item[] getHistory()
	  {
		Item[] result = base.getHistory();
		if (result != null)
		{
		  // Every history entry is cast to Folder and given this folder's original path fragment,
		  // so a root version resolves to the same local path as the folder this call was made on.
		  string strLocalWorkingPath = getOriginalPathFragment();
		  for (int i = 0; i < result.Length; ++i)
		  {
			Folder folder = ((Folder)result[i]);
			folder.setOriginalPathFragment(strLocalWorkingPath);
		  }
		}
		return result;
	  }

	  public override void remove()
	  {
		// The server delete happens first. A disembodied folder is only deleted on the server,
		// while an embodied one is also removed from its parent's subfolder array and from the
		// view's item map.
		java.util.Vector itemList = new java.util.Vector();
		itemList.addElement(this);
		getServer().deleteItems(itemList);

		if (!isDisembodied())
		{
		  getParentFolder().deleteSubFolder(this);
		  getView().unmapItem(this);
		}
	  }

	  private bool fromSameServer(Item item1, Item item2)
	  {
		// Compares Server objects by reference, so two connections to the same server still count
		// as different.
		return (System.Object) item1.getServer() == (System.Object) item2.getServer();
	  }

	  private Folder findFolderWithID(Folder folder, int nItemID)
	  {
		// Depth-first search that returns the first folder in the subtree with a matching item ID,
		// or null.
		if (folder.getItemID() == nItemID)
		  return folder;
		Folder[] subFolders = folder.getSubFolders();
		for (int i = 0; i < subFolders.Length; i++)
		{
		  Folder theFolder = findFolderWithID(subFolders[i], nItemID);
		  if (theFolder != null)
			return theFolder;
		}
		return null;
	  }

	  private Folder retrieveFolderTreeByID(Server server, View view, int nItemID)
	  {
		// Loads the whole folder tree for the view and finds the folder by ID. If it is missing, a
		// RuntimeException with the FOLDER_MISSING message is thrown. The match is then moved onto
		// the given server and view.
		Folder theRoot = View_Cmd_GetFolders.execute(server, view, null);
		Folder localFolder = findFolderWithID(theRoot, nItemID);
		if (localFolder == null)
		  throw new java.lang.RuntimeException(Res.getString(ResIDs.FOLDER_MISSING));
		localFolder.relocate(server, view);
		return localFolder;
	  }

	  private void relocateItems(Server server, View view)
	  {
		var types = server.getTypes();
		for (int t = 0; t < types.Length; t++)
		{
		  string typeName = types[t].getName();
		  // This overload creates an empty collection for any type that has none yet, then moves
		  // every cached item in each collection onto the new server and view.
		  Item_CacheRefCollection itemCollection = getItemCollection(typeName);
		  if (itemCollection != null)
		  {
			java.util.Enumeration it = itemCollection.getRefs().elements();
			while (it.hasMoreElements())
			{
			  Item item = (Item)it.nextElement();
			  item.relocate(server, view);
			}
		  }
		}
	  }

	  private void moveCachedInfoAndSubFolders(Server server, View view)
	  {
		// This folder is moved first, then all subfolders recursively, then this folder's own
		// items, so the whole cached subtree ends up on the destination server and view.
		relocate(server, view);
		Folder[] subFolders = getSubFolders();
		for (int i = 0; i < subFolders.Length; i++)
		{
		  subFolders[i].moveCachedInfoAndSubFolders(server, view);
		}
		relocateItems(server, view);
	  }

	  public virtual Item add(Item child)
	  {
		verifyNotDisembodied();
		if (child is Folder)
		{
		  // Shared folders must come from the same Server object. After CmdShareFolder runs, the
		  // new shared subtree is loaded fresh by its ID and added as a child, and that loaded
		  // folder is returned, not the argument.
		  if (!fromSameServer(this, child))
			throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.SHARE_FOLDERS_WITHIN_SAME_SERVER));
		  CmdShareFolder cmdShareFolder = new CmdShareFolder((Folder)child, this);
		  cmdShareFolder.execute();
		  Folder rootFolder = retrieveFolderTreeByID(getServer(), getView(), cmdShareFolder.getSharedID());
		  addSubFolder(rootFolder);
		  return rootFolder;
		}
		else
		{
		  // Other items are shared through the server, and the returned item is added to this
		  // folder's collection and to the view map.
		  if (!fromSameServer(this, child))
			throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.SHARE_ITEMS_WITHIN_SAME_SERVER));
		  Item sharedItem = getServer().addItemToFolder(this, child);
		  addItem(sharedItem);
		  return sharedItem;
		}
	  }

	  public override void move(Folder toFolder)
	  {
		verifyNotDisembodied();
		if (!fromSameServer(this, toFolder))
		  throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.MOVE_FOLDERS_WITHIN_SAME_SERVER));
		// The server move runs before any local change, so a failed command leaves the local tree
		// as it was. After that, the folder is detached from its old parent, given its new parent,
		// moved with its whole cached subtree, and appended to the destination.
		CmdMoveFolder cmdMoveFolder = new CmdMoveFolder(this, toFolder);
		cmdMoveFolder.execute();
		getParentFolder().deleteSubFolder(this);
		setParentFolder(toFolder);
		moveCachedInfoAndSubFolders(toFolder.getServer(), toFolder.getView());
		toFolder.addSubFolder(this);
	  }

	  internal virtual void addItem(Item item)
	  {
		// The reference is added only if a collection exists, which getItemCollection ensures. The
		// view mapping is always updated.
		string typeName= item.getType().getName();
		Item_CacheRefCollection collection = getItemCollection(typeName);
		if (collection != null)
		{
		  java.util.Vector v = collection.getRefs();
		  v.addElement(item);
		}
		item.getView().mapItem(item);
	  }

	  internal virtual void removeItem(Item item)
	  {
		string typeName = item.getType().getName();
		Item_CacheRefCollection collection = getItemCollection(typeName);
		if (collection != null)
		{
		  java.util.Vector v = collection.getRefs();
		  v.removeElement(item);
		}
		item.getView().unmapItem(item);
	  }

	  public virtual ItemList getList(string typeName)
	  {
		ItemList list = new ItemList();
		// For folders this takes a snapshot of the local subfolders. For other types it fills the
		// collection first, just like enumerateItems.
		if (typeName.Equals(getServer().getTypeNames().FOLDER))
		{
		  Folder[] subList = getSubFolders();
		  for (int i = 0; i < subList.Length; i++)
		  {
			list.addItem(subList[i]);
		  }
		}
		else
		{
		  Item_CacheRefCollection itemCollection = getItemCollection(typeName);
		  itemCollection.populateItems();
		  java.util.Enumeration it = itemCollection.getRefs().elements();
		  while (it.hasMoreElements())
		  {
			Item item = (Item)it.nextElement();
			list.addItem(item);
		  }
		}
		return list;
	  }

	  public virtual Item[] getItems(string typeName)
	  {
		verifyNotDisembodied();
		Server server = getServer();
		Type type = server.typeForName(typeName);
		// Fetching is delegated to the Type, which receives this folder as the place to work on.
		return type.getItems(this);
	  }

	  public virtual void populateNow(string typeName, string[] propertyNames, int depth)
	  {
		verifyNotDisembodied();
		Server server = getServer();
		Type type = server.typeForName(typeName);
		type.populate(this, propertyNames, depth);
	  }

	  [Obsolete]
	  public virtual void populateAsNeeded(string typeName, string[] propertyNames, int chunkSize)
	  {
		// chunkSize is ignored, and this is the same as populateNow with depth 0.
		populateNow(typeName, propertyNames, 0);
	  }

	  public virtual void populateInBackground(string typeName, string[] propertyNames, int chunkSize)
	  {
		// Runs populateNow at depth 0 on a separate daemon thread, which will not keep the process
		// alive. chunkSize is ignored, and any exception is lost with the thread.
		java.lang.Thread thread = new java.lang.Thread(
			new BackgroundPopulator(this, typeName, propertyNames)
			);

		thread.setDaemon(true);
		thread.start();
	  }

	  internal class BackgroundPopulator : java.lang.Runnable
	  {
		private Folder m_folder;
		private string m_typeName;
		private string[] m_propertyNames;

		public virtual void run()
		{
		  m_folder.populateNow(m_typeName, m_propertyNames, 0);
		}

		public BackgroundPopulator(Folder folder, string typeName, string[] propertyNames)
		{
		  m_folder = folder;
		  m_typeName = typeName;
		  m_propertyNames = propertyNames;
		}
	  }

	  public virtual bool isRefreshItemsRequired(string typeName, string[] propertyNames, int depth)
	  {
		verifyNotDisembodied();
		Server server = getServer();
		Type type = server.typeForName(typeName);
		return type.isRefreshRequired(this, propertyNames, depth);
	  }

	  internal virtual bool isRefreshFoldersRequired()
	  {
		// Asks about this folder's own type with no property list and depth -1, the negative depth
		// that gatherItemCollections and flattenFolderTree treat as the whole subtree.
		return isRefreshItemsRequired(getType().getName(), null, -1);
	  }

	  public virtual void refreshItems(string typeName, string[] propertyNames, int depth)
	  {
		verifyNotDisembodied();
		Server server = getServer();
		Type type = server.typeForName(typeName);
		type.refresh(this, propertyNames, depth);
	  }

	  public virtual void discardItems(string typeName, int depth)
	  {
		verifyNotDisembodied();
		Server server = getServer();
		Type type = server.typeForName(typeName);
		type.discard(this, depth);
	  }

	  internal virtual void discardItems(string typeName)
	  {
		// The collection is removed from the map while holding the lock, and discarded after the
		// lock is released. A type with no collection does nothing.
		Item_CacheRefCollection itemCollection = disconnectItemCollection(typeName);
		if (itemCollection != null)
		{
		  itemCollection.discard();
		}
	  }

	  protected internal override Item_Cache getCache()
	  {
		if (isDisembodied())
		  Assert.internalError("Folder.getCache(), isDisembodied()=true");
		// Folders are cached in the view's folder cache, not a cache for each type.
		return getView().getFolderCache();
	  }

	  internal virtual void resetItemCollections()
	  {
		java.util.Enumeration it = m_itemCollections.elements();
		while (it.hasMoreElements())
		{
		  Item_CacheRefCollection icoll = (Item_CacheRefCollection)it.nextElement();
		  // Marks each collection as needing a repopulate without dropping the references it
		  // holds.
		  icoll.setRepopulateRequired();
		}
	  }

	  internal virtual Item_CacheRefCollection getItemCollection(string strTypeName)
	  {
		verifyNotDisembodied();
		return getItemCollection(strTypeName, true);
	  }

	  private Item_CacheRefCollection getItemCollection(string strTypeName, bool bCreate)
	  {
		Item_CacheRefCollection itemCollection = null;
		// Lookup and creation happen under one lock on m_itemCollections, so threads asking for
		// the same type at the same time share one collection.
		lock (m_itemCollections)
		{
		  itemCollection = (Item_CacheRefCollection)m_itemCollections.get(strTypeName);
		  if (itemCollection == null)
		  {
			if (bCreate)
			{
			  Type type = getServer().typeForName(strTypeName);
			  itemCollection = new Item_CacheRefCollection(this, type);

			  m_itemCollections.put(strTypeName, itemCollection);
			}
		  }
		}
		return itemCollection;
	  }

	  private Item_CacheRefCollection disconnectItemCollection(string strTypeName)
	  {
		Item_CacheRefCollection itemCollection = null;
		lock (m_itemCollections)
		{
		  itemCollection = (Item_CacheRefCollection)m_itemCollections.get(strTypeName);
		  if (itemCollection != null)
		  {
			m_itemCollections.remove(strTypeName);
		  }
		}
		return itemCollection;
	  }

	  internal virtual bool hasItemCollection(string strTypeName)
	  {
		// Checks whether a collection exists without creating one.
		return getItemCollection(strTypeName, false) != null;
	  }

	  internal virtual java.util.Vector getItemCollections(string strTypeName, int depth)
	  {
		java.util.Vector collections = new java.util.Vector();
		gatherItemCollections(this, strTypeName, depth, false, collections);
		return collections;
	  }

	  internal virtual java.util.Vector getPopulatedItemCollections(string strTypeName, int depth)
	  {
		java.util.Vector collections = new java.util.Vector();
		gatherItemCollections(this, strTypeName, depth, true, collections);
		return collections;
	  }

	  private static void gatherItemCollections(Folder folder, string strTypeName, int depth, bool bPopulatedOnly, java.util.Vector collections)
	  {
		bool bCreateCollection = true;
		// bPopulatedOnly XOR true equals !bPopulatedOnly. When gathering populated collections
		// only, nothing is created and unpopulated ones are skipped. Otherwise a collection is
		// created for every folder visited.
		Item_CacheRefCollection icrc = folder.getItemCollection(strTypeName, bPopulatedOnly ^ bCreateCollection);

		if (bPopulatedOnly && icrc != null && !icrc.isPopulated())
		{
		  icrc = null;
		}

		if (icrc != null)
		{
		  collections.addElement(icrc);
		}

		// Depth 0 visits only this folder, depth 1 adds direct children, and so on. A negative
		// depth is never decremented, so the whole subtree is visited.
		if (depth != 0)
		{
		  if (depth > 0)
			--depth;
		  Folder[] subFolders = folder.getSubFolders();
		  for (int i = 0; i < subFolders.Length; ++i)
		  {
			Folder subFolder = subFolders[i];
			gatherItemCollections(subFolder, strTypeName, depth, bPopulatedOnly, collections);
		  }
		}
	  }

	  internal static void flattenFolderTree(Folder folder, java.util.Vector list, int depth)
	  {
		// Adds folders in pre-order: each folder before its subfolders. Depth works as in
		// gatherItemCollections, and a null folder adds nothing.
		if (folder != null)
		{
		  list.addElement(folder);

		  if (depth != 0)
		  {
			Folder[] subFolders = folder.getSubFolders();
			for (int i = 0; i < subFolders.Length; ++i)
			{
			  flattenFolderTree(subFolders[i], list, depth <= 0 ? depth : (depth - 1));
			}
		  }
		}
	  }

	  private void addSubFolder(Folder child)
	  {
		// The child's parent is set, and the array is rebuilt one slot larger with the child at
		// the end, so copies already returned by getSubFolders stay as they were.
		child.setParentFolder(this);
		if (m_subFolders == null)
		{
		  m_subFolders = new Folder[0];
		}
		int size = m_subFolders.Length;
		int tmpLen;
		tmpLen = size + 1;
		Folder[] newsub = new Folder[tmpLen];
		for (int i = 0; i < size; ++i)
		{
		  newsub[i] = m_subFolders[i];
		}
		newsub[size] = child;
		m_subFolders = newsub;
	  }

	  private void deleteSubFolder(Folder child)
	  {
		int size = m_subFolders.Length;
		if (size <= 0)
		{
		  Assert.internalError("Folder.deleteSubFolder(), size=" + size);
		}
		int tmpLen;
		tmpLen = size - 1;
		Folder[] newsub = new Folder[tmpLen];
		for (int i = 0, j = 0; i < size; ++i)
		{
		  // Entries are matched by reference, not by item ID, and the new array is one slot
		  // shorter.
		  if ((object)m_subFolders[i] != (object)child)
		  {
			newsub[j] = m_subFolders[i];
			++j;
		  }
		}
		if (newsub.Length != m_subFolders.Length - 1)
		  Assert.internalError("Folder.deleteSubFolder(), newsub.length=" + newsub.Length + ", m_subFolders.length" + m_subFolders.Length);
		m_subFolders = newsub;
	  }

	  internal virtual void refreshSyncInfo(string name)
	  {
		// Sync information is fetched only when the server does not store it locally, the type is
		// the file type and this folder has not been marked as having it.
		if (!getServer().isSyncStoredLocally() && name.Equals(getTypeNames().FILE) && !m_syncAvailable)
		{
		  refreshSyncInfoNow();
		}
	  }

	  internal virtual void refreshSyncInfoNow()
	  {
		int tmpLen;
		tmpLen = 1;
		string[] propertyNames = new string[tmpLen];
		// Loads only the file-name property, at depth 0.
		propertyNames[0] = getPropertyNames().FILE_NAME;
		populateNow(getTypeNames().FILE, propertyNames, 0);
	  }

	  internal virtual void setSyncAvailable(bool val)
	  {
		m_syncAvailable = val;
	  }

	  public virtual bool hasPermission(int permissions, string typeName)
	  {
		// Checks permissions at the container level for this folder's item ID and the given type.
		return SecurityAccess.containerAccessTest(getServer(), getView(), 0, getItemID(), typeName, permissions);
	  }

	  public override AclEntry[] getACL()
	  {
		verifyNotDisembodied();
		return SecurityAccess.getContainerACL(getServer(), getView(), 0, getItemID());
	  }

	  public override void setACL(AclEntry[] acl)
	  {
		verifyNotDisembodied();
		SecurityAccess.setContainerACL(getServer(), getView(), 0, getItemID(), acl);
	  }

	  public virtual AclEntry[] getContainerLevelACL(string typeName)
	  {
		verifyNotDisembodied();
		return SecurityAccess.getContainerLevelACL(getServer(), getView(), 0, getItemID(), typeName);
	  }

	  public virtual void setContainerLevelACL(AclEntry[] acl, string typeName)
	  {
		verifyNotDisembodied();
		SecurityAccess.setContainerLevelACL(getServer(), getView(), 0, getItemID(), typeName, acl);
	  }

	  public override void update()
	  {
		// Whether the folder is new is recorded before saving, because saving changes that state
		// and the rollback and parent registration below depend on the value from before.
		bool createRequest = isNew();
		if (createRequest)
		  verifyNotDisembodied();
		string savedDirtyComment = null;
		bool dirtyComment = isDirty(getServer().getPropertyNames().COMMENT);
		if (dirtyComment)
		{
		  // A dirty comment is removed before the save and applied afterwards through
		  // updateRevisionComment.
		  savedDirtyComment = unsetDirtyComment();
		}
		getCachedObject().setDirty(true);

		java.util.Vector v = new java.util.Vector();
		v.addElement(this);

		if (isDirty())
		{
		  try
		  {
			getServer().putItems(v);
		  }
		  catch (ServerException e)
		  {
			// If creation fails, the folder is taken back out of the parent's subfolder array that
			// the constructor added it to, and the exception is thrown again.
			if (createRequest)
			  getParentFolder().deleteSubFolder(this);
			throw e;
		  }
		}
		if (!m_unsavedNewProperties.isEmpty())
		{
		  java.util.Enumeration it = m_unsavedNewProperties.keys();
		  while (it.hasMoreElements())
		  {
			string key = (string)it.nextElement();
			// Held values go through base.put instead of this put, so they are not added to the
			// holding table again. A second putItems then sends them.
			base.put(key, m_unsavedNewProperties.get(key));
		  }
		  getServer().putItems(v);
		  m_unsavedNewProperties.clear();
		}
		if (createRequest)
		  getParentFolder().addItem(this);
		// The local cache is dropped, and the folder's data is read again from the server.
		discard();
		retrieveReplicatedData();
		if (dirtyComment)
		  updateRevisionComment(savedDirtyComment);
	  }

	  protected internal override string unsetDirtyComment()
	  {
		string comment = getServer().getPropertyNames().COMMENT;
		if (m_unsavedNewProperties.containsKey(comment))
		{
		  // The comment is also removed from the holding table, so the second save in update()
		  // does not send it again.
		  m_unsavedNewProperties.remove(comment);
		}
		return base.unsetDirtyComment();
	  }

	  private bool isSetOnCreate(string propertyName)
	  {
		PropertyNames names = getPropertyNames();

		// Compares property names without regard to case.
		bool val = propertyName.Equals(names.FOLDER_NAME, StringComparison.OrdinalIgnoreCase);
		if (!val)
		{
		  val = propertyName.Equals(names.FOLDER_DESCRIPTION, StringComparison.OrdinalIgnoreCase);
		}
		if (!val)
		{
		  val = propertyName.Equals(names.FOLDER_WORKING_FOLDER, StringComparison.OrdinalIgnoreCase);
		}

		return val;
	  }

	  internal static Folder read(Command store, Server server, View view, java.util.Hashtable folders)
	  {
		Folder folder = null;

		// Reading the item ID first lets an existing object be reused. That object gets a fresh
		// Item_Data, so its old values are replaced while references held elsewhere stay valid.
		int itemID = store.readInt();
		if (folders == null)
		{
		  folder = new Folder(server, view);
		}
		else
		{
		  Folder tf = (Folder)folders.get(new java.lang.Integer(itemID));
		  if (tf != null)
		  {
			folder = tf;
			folder.setCachedObject(new Item_Data(folder.getItemID(), folder.getType().getData()));
		  }
		  else
		  {
			folder = new Folder(server, view);
		  }
		}

		folder.setItemID(itemID);
		folder.readGuts(store);

		return folder;
	  }

	  private void readGuts(Command store)
	  {
		// The fields must be read in stream order: name, working folder, exclude flags as an int,
		// then exclude spec. The working folder also becomes the original path fragment.
		initializeReplicaValue(getPropertyNames().FOLDER_NAME, store.readString());
		string tStr = store.readString();
		initializeReplicaValue(getPropertyNames().FOLDER_WORKING_FOLDER, tStr);
		setOriginalPathFragment(tStr);

		int excludeFlags = store.readInt();
		initializeReplicaValue(getPropertyNames().FOLDER_EXCLUDE_FLAGS, new java.lang.Integer(excludeFlags));

		string spec = store.readString();
		initializeReplicaValue(getPropertyNames().FOLDER_EXCLUDE_SPEC, spec);
	  }

	  public override string ToString()
	  {
		return getName();
	  }

	  public virtual bool getUserVisible()
	  {
		return m_userVisible;
	  }

	  public virtual void setUserVisible(bool visible)
	  {
		m_userVisible = visible;
	  }

	  public virtual bool resolveUserVisible()
	  {
		// The folder is visible only if it and every ancestor up to the root are visible.
		for (Folder folder = this; folder != null; folder = folder.getParentFolder())
		{
		  if (!folder.getUserVisible())
		  {
			return false;
		  }
		}
		return true;
	  }

	  public override Item copy()
	  {
		//try relax now and populate the folder.  That way all data will be available to the clone
		try
		{
		  populate();
		}
		catch (ServerException)
		{
		  //swallow exception.  if we can't repop the cache, then in all practical
		  //probability we have a new object. (copy is only available to new objects)
		}
		Folder folder = new Folder(getServer(), getView());
		copyInto(folder);
		return folder;
	  }

	  protected internal virtual void copyInto(Folder f)
	  {
		base.copyInto((Item) f);
		// The copy gets the same parent and is marked as having its parent cached, so it never
		// asks the server for it.
		f.setParentFolder(getParentFolder());
		f.m_parentFolderCached = true;
		int numFolders = m_subFolders.Length;
		// The array is new but holds the same subfolder objects, so both folders share their
		// children.
		Folder[] subFolders = new Folder[numFolders];
		for (int i = 0; i < numFolders; ++i)
		{
		  subFolders[i] = m_subFolders[i];
		}
		f.m_subFolders = subFolders;
		f.m_alternatePathFragment = m_alternatePathFragment;
		f.m_caseSensitive = m_caseSensitive;
		f.m_eol = m_eol;
		f.m_originalPathFragment = m_originalPathFragment;
		f.m_syncAvailable = m_syncAvailable;
		f.m_timestampIDs = m_timestampIDs;
		f.m_timestampProperties = m_timestampProperties;
		f.m_userVisible = m_userVisible;

		/*
		 * copy the items that should duplicate
		 */

		if (m_unsavedNewProperties != null)
		{
		  // Held-back properties go into a new table, so later changes on one folder do not affect
		  // the other.
		  f.m_unsavedNewProperties = new java.util.Hashtable();
		  java.util.Enumeration it = m_unsavedNewProperties.keys();
		  while (it.hasMoreElements())
		  {
			var key = it.nextElement();
			var val = m_unsavedNewProperties.get(key);
			f.m_unsavedNewProperties.put(key, val);
		  }
		}

		if (m_itemCollections != null)
		{
		  // The map is new, but the collection objects inside it are shared between the source and
		  // the copy.
		  f.m_itemCollections = new java.util.Hashtable();
		  java.util.Enumeration it = m_itemCollections.keys();
		  while (it.hasMoreElements())
		  {
			var key = it.nextElement();
			var val = m_itemCollections.get(key);
			f.m_itemCollections.put(key, val);
		  }
		}
	  }

	  /// <summary>
	  /// Returns true if this object represent the same item as the one passed in is,
	  /// else return false.
	  /// </summary>
	  /// <param name="item"></param>
	  /// <returns></returns>
	  public override bool isEqualTo(Item item)
	  {
		return base.isEqualTo(item);
	  }

	  public virtual void addFolderListener(IFolderListener listener, int depth)
	  {
		verifyNotDisembodied();
		// A scope covers this folder plus the given depth below it. Removal builds a new scope,
		// which matches through isEqualTo on the same folder and depth, so a listener must be
		// removed with the depth it was added with.
		MyFolderScope scope = new MyFolderScope(this, depth);
		getView().addFolderListener(listener, scope);
	  }

	  public virtual void removeFolderListener(IFolderListener listener, int depth)
	  {
		MyFolderScope scope = new MyFolderScope(this, depth);
		getView().removeFolderListener(listener, scope);
	  }

	  public virtual void addItemListener(IItemListener listener, Type type, int depth)
	  {
		verifyNotDisembodied();
		MyItemScope scope = new MyItemScope(this, depth);
		getView().addItemListener(listener, type, scope);
	  }

	  public virtual void addItemListener(IItemListener listener, Type type, string[] propertyNames, int depth)
	  {
		verifyNotDisembodied();
		MyItemScope scope = new MyItemScope(this, depth);
		getView().addItemListener(listener, type, propertyNames, scope);
	  }

	  public virtual void removeItemListener(IItemListener listener, Type type, int depth)
	  {
		MyItemScope scope = new MyItemScope(this, depth);
		getView().removeItemListener(listener, type, scope);
	  }

	  protected internal override string getDisembodiedMessage()
	  {
		return Res.getString(ResIDs.DISEMBODIED_FOLDER_OPERATION);
	  }

	  public override ISecurableContainer getParentContainer()
	  {
		// The root folder's security container is its view.
		if (hasParentFolder())
		{
		  return getParentFolder();
		}
		return getView();
	  }

	  private void InitBlock()
	  {
		// Sets defaults for every constructor. Null EOL and case-sensitivity values mean they are
		// inherited from the parent chain, and the folder starts visible with no subfolders.
		m_subFolders = new Folder[0];
		m_parentFolderCached = false;
		m_syncAvailable = false;
		m_userVisible = true;
		m_unsavedNewProperties = new java.util.Hashtable();
		m_timestampIDs = 0L;
		m_timestampProperties = 0L;
		m_originalPathFragment = null;
		m_eol = null;
		m_caseSensitive = null;
		m_itemCollections = new java.util.Hashtable();
	  }

	  private partial class MyFolderScope : FolderEventScope
	  {
		private Folder m_outer;

		internal MyFolderScope(Folder a, int depth)
		{
		  // m_outer must be set before InitBlock, because InitBlock copies it into m_parent. The
		  // default depth of -1 set there is then overwritten by the depth passed in.
		  m_outer = a;
		  InitBlock();
		  m_depth = depth;
		}

		public virtual bool isMyEvent(Folder f)
		{
		  return isMyEvent(f, m_depth);
		}

		private bool isMyEvent(Folder f, int depth)
		{
		  // Walks from the event folder up through its ancestors and matches when one of them has
		  // this folder's item ID. With depth 1, this folder and its direct children match, but a
		  // grandchild does not: its depth reaches 0 one level up before this folder is reached.
		  if (f == null)
			return false;
		  if (f.getItemID() == m_outer.getItemID())
			return true;
		  if (depth == 0)
			return false;
		  if (depth > 0)
			--depth;
		  return isMyEvent(f.getParentFolder(), depth);
		}

		public virtual bool isEqualTo(FolderEventScope scope)
		{
		  if (scope != null && scope is Folder.MyFolderScope)
		  {
			Folder.MyFolderScope that = (Folder.MyFolderScope)scope;
			// Two scopes are equal when they have the same parent object and the same depth.
			return (object)m_parent != (object)that.m_parent ? false : (m_depth != that.m_depth ? false : true);
		  }
		  else
		  {
			return false;
		  }
		}

		private void InitBlock()
		{
		  m_parent = m_outer;
		  m_depth = -1;
		}
	  }

	  private partial class MyItemScope : ItemEventScope
	  {
		private Folder m_outer;

		internal MyItemScope(Folder a, int depth)
		{
		  m_outer = a;
		  InitBlock();
		  m_scope = new MyFolderScope(a, depth);
		}

		public virtual bool isMyEvent(Folder parent, Item item)
		{
		  // An event is matched by checking its parent folder against the inner folder scope, and
		  // a null parent never matches.
		  return parent == null || !m_scope.isMyEvent(parent) ? false : true;
		}

		public virtual bool isEqualTo(ItemEventScope scope)
		{
		  // Equal only to another MyItemScope whose inner folder scope is equal.
		  return scope != null && scope is MyItemScope && m_scope.isEqualTo(((MyItemScope)scope).m_scope);
		}

		private void InitBlock()
		{
		  m_scope = null;
		}
	  }
  }
}
