using System;
using System.ComponentModel;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam
{
public partial class Label : com.quavavio.starteam.CacheRef
{
	/// The label data used to create the label is associated with 
	/// the given View.
	///
	
	[JavaFlags(0)]
	internal Label(View view, Label_Data data) : base(data)
	{
		// Clears every field to its unset value before the view and owning IDs are assigned, so
		// the -1 defaults never overwrite them.
		initFields();
		m_view = view;
		// The owning project and view IDs are copied once here and kept on this handle, not in the
		// label data, so they survive copies of the data.
		setOwningProjectID(view.getProject().getID());
		setOwningViewID(view.getID());
	}
	
	/// Create the label with the given properties. If the clone label is supplied, the server
	/// will use the clone label as the base for the new label. Note that the default constructor
	/// is not accessible to applications, so all labels will be created with one of the parameterized
	/// constructors.
	///
	
	[JavaFlags(0)]
	internal Label(View view, System.String name, System.String description, com.quavavio.util.OLEDate time, bool isBuildLabel, bool isRevisionLabel) : this(view, new Label_Data())
	{
		// Each setter goes through getNewData, so a fresh label collects its properties in pending
		// data until update sends them to the server.
		setName(name);
		setDescription(description);
		setTime(time);
		setBuildLabel(isBuildLabel);
		setRevisionLabel(isRevisionLabel);
	}
	
	/// Create the label with the given properties. If the clone label is supplied, the server
	/// will use the clone label as the base for the new label. Note that the default constructor
	/// is not accessible to applications, so all labels will be created with one of the parameterized
	/// constructors.
	///
	
	[Obsolete]
	public Label(View view, System.String name, System.String description, com.quavavio.util.OLEDate time, bool isBuildLabel) : this(view, name, description, time, isBuildLabel, false)
	{
	}
	
	/// Create the label with the given properties. If the clone label is supplied, the server
	/// will use the clone label as the base for the new label. Note that the default constructor
	/// is not accessible to applications, so all labels will be created with one of the parameterized
	/// constructors.
	///
	
	[Obsolete]
	public Label(View view, System.String name, System.String description, bool isBuildLabel) : this(view, name, description, new com.quavavio.util.OLEDate(0.0), isBuildLabel)
	{
	}
	
	/// Create the label with the given properties. If the clone label is supplied, the server
	/// will use the clone label as the base for the new label. Note that the default constructor
	/// is not accessible to applications, so all labels will be created with one of the parameterized
	/// constructors.
	///
	
	[Obsolete]
	public Label(View view, System.String name, System.String description) : this(view, name, description, new com.quavavio.util.OLEDate(0.0), false, true)
	{
	}
	
	/// Create the label with the given properties. If the clone label is supplied, the server
	/// will use the clone label as the base for the new label. Note that the default constructor
	/// is not accessible to applications, so all labels will be created with one of the parameterized
	/// constructors.
	///
	
	[Obsolete]
	public Label(View view, System.String name, System.String description, Label cloneFrom) : this(view, name, description, new com.quavavio.util.OLEDate(0.0), cloneFrom.isBuildLabel(), cloneFrom.isRevisionLabel())
	{
		// Copying from another label needs server support; the feature check throws before the
		// clone ID is recorded.
		Server server = view.getServer();
		server.getSupportedFeatures().verifyHasLabelCopy();
		
		// A clone ID other than -1 makes createLabel base the new label on the source label;
		// update resets it to -1 once the label exists.
		m_cloneID = cloneFrom.getID();
	}
	
	private Label_Data getData()
	{
		// Pending edits win over the cached object, so reads see unsaved changes until update
		// discards the pending data.
		return (m_newData == null)?(Label_Data) getCachedObject():m_newData;
	}
	
	private Label_Data getNewData()
	{
		if (m_newData == null)
		{
			// Copy-on-write: the first edit copies the current data, leaving the shared cached
			// object untouched until the server confirms the change.
			m_newData = (Label_Data) (((Cacheable) getData()).copy());
		}
		return m_newData;
	}
	
	/// Creates and returns a copy of this label.
	///
	
	public virtual Label copy()
	{
		// The copy gets its own data object, so edits on either label do not show on the other;
		// the LabelMethods instance is shared.
		Label l = new Label(m_view, (Label_Data) ((Cacheable) getData()).copy());
		l.setOwningProjectID(getOwningProjectID());
		l.setOwningViewID(getOwningViewID());
		l.m_cloneID = m_cloneID;
		l.m_labelMethods = m_labelMethods;
		return l;
	}
	
	
	
	/// Determines whether another object is equal to this label.
	///
	
	public virtual bool isEqualTo(Label label)
	{
		if (label == null)
			return false;
		
		// Compares data first, then owning IDs and the clone ID; the view reference itself is not
		// compared.
		if (!getData().isEqualTo(label.getData()))
			return false;
		
		if (getOwningProjectID() != label.getOwningProjectID())
			return false;
		
		if (getOwningViewID() != label.getOwningViewID())
			return false;
		
		if (m_cloneID != label.m_cloneID)
			return false;
		
		return true;
	}
	
	/// Gets the view associated with this label object.
	///
	
	public virtual View getView()
	{
		return m_view;
	}

	/// Gets this label's unique identification number.
	///
	
	public override int getID()
	{
		return getData().getID();
	}
	
	
	public virtual int getOwningProjectID()
	{
		return m_owningProjectID;
	}
	
	/// @see #getOwningProjectID
	///
	
	public virtual int getOwningViewID()
	{
		return m_owningViewID;
	}
	
	/// Determines whether this label has been modified since last parsed from the server.
	///
	
	public virtual bool isModified()
	{
		return getData().isModified();
	}
	
	// As of the rev23 release, the server insures that the generic "IsNew" flag
	// added to every object is always clear after a GET and server has asigned
	// a new UID during the insert.
	//
	
	public virtual bool isNew()
	{
		return getData().isNew();
	}
	
	/// Gets this label's name.
	///
	
	public virtual System.String getName()
	{
		return getData().getName();
	}
	
	/// Sets this label's name.
	/// @param name the name of the label
	///
	
	public virtual void  setName(System.String name)
	{
		getNewData().setName(name);
	}
	
	/// Gets this label's description.
	///
	
	public virtual System.String getDescription()
	{
		return getData().getDescription();
	}
	
	/// Sets this label's description.
	///
	
	public virtual void  setDescription(System.String description)
	{
		getNewData().setDescription(description);
	}
	
	/// Gets whether this label is a build label.
	///
	
	public virtual bool isBuildLabel()
	{
		return getData().isBuildLabel();
	}
	
	/// Gets this label's creation time.
	///
	
	public virtual com.quavavio.util.OLEDate getTime()
	{
		return getData().getTime();
	}
	
	/// Sets this label's creation time.
	///
	
	public virtual void  setTime(com.quavavio.util.OLEDate time)
	{
		getNewData().setTime(time);
	}
	
	/// Gets the last date the file or folder's revision that the label was attached to.
	///
	/// For labels that are not "true" labels, this is the date of the last modification before the label creation.
	/// For "true" labels, this is the latest file or history date of the revisions in and below the label's folder.
	/// For backwards compatibility, this value is 0 for Older Server (Rev. < 27) or View (Rev. <30).
	///
	
	public virtual com.quavavio.util.OLEDate getRevisionTime()
	{
		return getData().getRevisionTime();
	}
	
	/// Gets whether this label is a view label, that is, not a revision label.
	///
	
	public virtual bool isViewLabel()
	{
		bool b = true;
		// XOR with true negates the revision flag, so every label is exactly one of view label or
		// revision label.
		return  (isRevisionLabel() ^ b);
	}
	
	/// Gets whether this label is a revision label.
	///
	
	public virtual bool isRevisionLabel()
	{
		return  getData().isRevisionLabel();
	}
	
	/// Gets whether this label is deleted.
	///
	
	public virtual bool isDeleted()
	{
		return getData().isDeleted();
	}
	
	/// Gets whether this label is locked.
	///
	
	public virtual bool isLocked()
	{
		return getData().isLocked();
	}
	
	public virtual void  setLocked(bool isLocked)
	{
		// Throws when the server lacks label locking, before the pending data is touched.
		m_view.getServer().getSupportedFeatures().verifyHasLabelLocking();

		getNewData().setLocked(isLocked);
	}
	
	[Obsolete]
	public virtual void attachItem(Item item, int objectID, com.quavavio.util.OLEDate revisionTime, bool recurse)
	{
		// The given object ID and revision time must match the item's current revision, so this
		// overload cannot attach to an older revision.
		if (objectID != item.getObjectID())
		{
			object[] objectArray = new object[2];
			objectArray[0] = new java.lang.Integer(objectID);
			objectArray[1] = new java.lang.Integer(item.getObjectID());
			throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.MISMATCH_OBJECT_IDS_FMT, objectArray));
		}
		// Times are compared as raw doubles, so they must be exactly equal, not merely the same to
		// the second.
		if (revisionTime.getDoubleValue() != item.getModifiedTime().getDoubleValue())
		{
			object[] objectArray2 = new object[2];
			objectArray2[0] = revisionTime;
			objectArray2[1] = item.getModifiedTime();
			throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.MISMATCH_REVISION_TIME_FMT, objectArray2));
		}
		
		createIfNeeded();
		
		if (item is Folder)
		{
			// Folders take a scope; the recurse flag maps to SCOPE_RECURSIVE (2) or
			// SCOPE_ROOT_ONLY (0).
			attachToFolderRevision((Folder) item, objectID, revisionTime, recurse?Label.SCOPE_RECURSIVE:Label.SCOPE_ROOT_ONLY);
		}
		else
		{
			attachToItemRevision(item, objectID, revisionTime);
		}
	}
	
	/// Attaches an item to this label.
	/// The item must exist in the same local view as this label.
	/// The label uses the item's time stamp to determine the archive version name. A label
	/// may only reference files that existed before the label was created.
	///
	
	[Obsolete]
	public virtual void attachItem(Item item, bool recurse)
	{
		// The label has to exist on the server before it can be attached, so a new label is
		// created first.
		createIfNeeded();
		int l;
		
		l = recurse ? Label.SCOPE_RECURSIVE : Label.SCOPE_ROOT_ONLY;
		getLabelMethods().attachLabel(getID(), item.getItemID(), item.getObjectID(), item.getModifiedTime(), l);
	}
	
	/// <summary>
	/// Attach a StarTeam server item to a build label.<br>
	/// This attach label API uses the itemid, obejtid, and revision date of the the item to attach the label to.  This
	/// is a "non-recursive/root folder only" attach to label.
	/// </summary>
	/// <param name="item">The item or folder to attach to this build label</param>
	///
	
	public virtual void attachToItem(Item item)
	{
		createIfNeeded();
		
		// A scope of 0 is SCOPE_ROOT_ONLY: only this item is attached, never its children.
		getLabelMethods().attachLabel(getID(), item.getItemID(), item.getObjectID(), item.getModifiedTime(), 0);
	}
	
	/// Attach multiple items using a server-side query tailored to a StarTeam view.<br>
	/// Currently needed for internal purposes only.
	///
	
	
	public virtual void attachToItems(int[] itemIDs, ViewConfiguration configuration)
	{
		createIfNeeded();
		
		getLabelMethods().attachToItems(getID(), itemIDs, configuration);
	}
	
	/// Detach multiple items using a server-side query tailored to a StarTeam view.<br>
	/// Currently needed for internal purposes only.
	///
	
	public virtual void detachFromItems(int[] itemIDs)
	{
		// Unlike the attach methods this never creates the label, so on a new label it sends the
		// unassigned ID -1.
		getLabelMethods().detachFromItems(getID(), itemIDs);
	}
	
	/// Attach to a folder, as described by "Attach to Folder" methods in the indicated scope (SCOPE_XXX).
	/// The label uses the folder's revision time to determine the archive version names.
	/// The label usage table will be updated to reflect the attachments.
	///
	
	public virtual void attachToFolder(Folder folder, int scope)
	{
		createIfNeeded();
		
		// Servers below revision level 53 take only a recursive flag, so any scope other than
		// root-only is sent as recursive.
		if (m_view.getServer().getRevisionLevel() < 53)
		{
			getLabelMethods().attachLabelOld(getID(), folder.getItemID(), folder.getObjectID(), folder.getModifiedTime(), scope != Label.SCOPE_ROOT_ONLY);
		}
		else
		{
			getLabelMethods().attachLabel(getID(), folder.getItemID(), folder.getObjectID(), folder.getModifiedTime(), scope);
		}
	}
	
	
	/// Attach to a folder, as described by "Attach to Folder" methods in the indicated scope (SCOPE_XXX).
	/// The label uses the folder's revision time to determine the archive version names, may or may not be
	/// the current revision of the folder.
	/// The label usage table will be updated to reflect the attachments.
	///
	
	private void  attachToFolderRevision(Folder folder, int objectID, com.quavavio.util.OLEDate revisionTime, int scope)
	{
		createIfNeeded();
		
		if (m_view.getServer().getRevisionLevel() < 53)
		{
			getLabelMethods().attachLabelOld(getID(), folder.getItemID(), objectID, revisionTime, scope != Label.SCOPE_ROOT_ONLY);
		}
		else
		{
			getLabelMethods().attachLabel(getID(), folder.getItemID(), objectID, revisionTime, scope);
		}
	}
	
	/// Attach to an item revision given by its object ID and revision time.
	/// The label usage table will be updated to reflect the attachments.
	///
	
	private void  attachToItemRevision(Item item, int objectID, com.quavavio.util.OLEDate revisionTime)
	{
		createIfNeeded();
		if (m_view.getServer().getRevisionLevel() < 53)
		{
			getLabelMethods().attachLabelOld(getID(), item.getItemID(), objectID, revisionTime, false);
		}
		else
		{
			getLabelMethods().attachLabel(getID(), item.getItemID(), objectID, revisionTime, Label.SCOPE_ROOT_ONLY);
		}
	}
	
	/// Moves this label from one point in history to another. This method subsumes the functionality
	/// of the old attachFile method, which is obsolete. The new move method can be used to attach to
	/// files or folders. If the item has an unlabeled previous revision, this method basically behaves
	/// as m_old attach. If the item has a labeled previous revision, this method removes the previous
	/// label and moves it to the new location.
	///
	
	public virtual void  moveItem(Item item, int objectID, com.quavavio.util.OLEDate revisionTime)
	{
		createIfNeeded();
		
		if (m_view.getServer().getRevisionLevel() < 53)
		{
			// On older servers moving is its own command; from level 53 on, a root-only attach is
			// sent instead.
			getLabelMethods().moveLabelOld(getID(), item.getItemID(), objectID, revisionTime);
		}
		else
		{
			getLabelMethods().attachLabel(getID(), item.getItemID(), objectID, revisionTime, Label.SCOPE_ROOT_ONLY);
		}
	}
	
	/// Moves this label from one point in history to another. This method subsumes the functionality
	/// of the old attachFile method, which is obsolete. The new move method can be used to attach to
	/// files or folders. If the item has an unlabeled previous revision, this method basically behaves
	/// as m_old attach. If the item has a labeled previous revision, this method removes the previous
	/// label and moves it to the new location.
	///
	
	public virtual void  moveItem(Item item)
	{
		createIfNeeded();
		
		if (m_view.getServer().getRevisionLevel() < 53)
		{
			getLabelMethods().moveLabelOld(getID(), item.getItemID(), item.getObjectID(), item.getModifiedTime());
		}
		else
		{
			getLabelMethods().attachLabel(getID(), item.getItemID(), item.getObjectID(), item.getModifiedTime(), Label.SCOPE_ROOT_ONLY);
		}
	}
	
	/// Detach a StarTeam server item from a given label.<br>
	/// This detach label API uses the itemid of the the item to attach the label to. 
	/// This is a "non-recursive/root only" detach from label.
	///
	
	public virtual void  detachItem(Item item)
	{
		// Detach never creates the label, so on a new label it sends the ID -1.
		if (m_view.getServer().getRevisionLevel() < 53)
		{
			getLabelMethods().detachLabelOld(getID(), item.getItemID(), false);
		}
		else
		{
			getLabelMethods().detachLabel(getID(), item.getItemID(), Label.SCOPE_ROOT_ONLY);
		}
	}
	
	/// Detach from a folder, as described by "Detach from Folder" methods in the indicated scope (SCOPE_XXX).
	///
	
	public virtual void  detachFromFolder(Folder item, int scope)
	{
		if (m_view.getServer().getRevisionLevel() < 53)
		{
			getLabelMethods().detachLabelOld(getID(), item.getItemID(), scope != Label.SCOPE_ROOT_ONLY);
		}
		else
		{
			getLabelMethods().detachLabel(getID(), item.getItemID(), scope);
		}
	}
	
	/// Find the items, from amoung a given list, that are labeled with this label.  Returns null if none found, or empty
	/// array if preexisting empty array is passed in.
	///
	
	public virtual int[] getLabeledItemIDs(int[] itemIDs)
	{
		// Returns null when none of the items carry the label, and an empty array when an empty
		// array is passed in.
		createIfNeeded();
		
		return getLabelMethods().getLabeledItems(getID(), itemIDs);
	}
	
	/// Update the label and all its component contents.
	///
	
	public virtual void  update()
	{
		LabelMethods labelMethods = getLabelMethods();
		
		if (isNew())
		{
			// Reads the pending data before it is dropped, because it holds the properties the
			// server needs to create the label.
			Label_Data data = getData();
			// Insert a new label, server will assign the uid to the current
			// Label_File object and return the new, assigned uid.
			int uid = labelMethods.createLabel(m_cloneID, data.getName(), data.getDescription(), data.isBuildLabel(), data.getTime().getDoubleValue(), data.isRevisionLabel(), data.isLocked());
			
			// new data should reflect the updated properties from the server in modeling
			// them in the cache object. This is needed by branding, where the new data 
			// could have been adjusted by the server.
			m_newData = null;
			// The clone source is used only on creation; clearing it keeps a later update from
			// cloning again.
			m_cloneID = - 1;
			
			// Setting the UID on the existing Label_File.
			getData().setID(uid);
			
			// The label is registered with the view only after the server has given it a real ID.
			m_view.registerLabel(this);
		}
		else if (isModified())
		{
			labelMethods.modifyLabel(this);
			// The ID is saved because dropping the pending data would lose it; setID then starts a
			// new copy holding only the ID.
			int tempUID = getID();
			// new data should reflect label properties in modeling the cache object.
			m_newData = null;
			setID(tempUID);
		}
		
		// reload the obj from server
		labelMethods.getLabelInfo(this);
	}
	
	/// Returns a detailed debug string including the label's state.
	///
	
	public virtual System.String toDebugString()
	{
		java.lang.StringBuffer sb = new java.lang.StringBuffer();
		System.String s = java.lang.System.getProperty("line.separator");
		
		sb.append("Label: ");
		sb.append(getName());
		sb.append(" id: ");
		sb.append(getID());
		sb.append((s + "Desc: "));
		sb.append(getDescription());
		sb.append((s + "Workflow: "));
		sb.append(isBuildLabel());
		sb.append((s + "Revision Label: "));
		sb.append(isRevisionLabel());
		sb.append((s + "Time: "));
		// Makes new OLEDate copies of the times just for formatting here.
		com.quavavio.util.OLEDate tempDate = new com.quavavio.util.OLEDate(getTime());
		sb.append(tempDate.localString(true, true));
		sb.append((s + "Revision Time: "));
		tempDate = new com.quavavio.util.OLEDate(getRevisionTime());
		sb.append(tempDate.localString(true, true));
		sb.append(((s + "Locked: ") + (isLocked() ? "true" : "false")));
		sb.append(((s + "Owning ProjectID: ") + m_owningProjectID));
		sb.append(((s + "Owning ViewID   : ") + m_owningViewID));
		sb.append(((s + "View Context ID: ") + m_view.getID()));
		sb.append(s);
		
		return sb.ToString();
	}
	
	/// Gets this label's name.
	///
	
	public override string ToString()
	{
		return getName();
	}

	// Two labels are equal when they belong to the same server and have the same ID.
	
	public override bool Equals(Object another)
	{
		if (another == null)
			return false;
		
		if (another is Label)
		{
			Label l = (Label) another;
			// Labels from different servers may share an ID, so the server references must also
			// match.
			if (getView().getServer() != l.getView().getServer() || getID() != l.getID())
				return false;
			return true;
		}
		return false;
	}
	
	public override int GetHashCode()
	{
		// Hash code is the ID alone, which fits Equals since equal labels share an ID; it changes
		// when a new label gets its ID.
		return getID();
	}
	
	/// Remove this label from the StarTeam server. The object is also marked as deleted so that
	/// the same handle may be safely recreated and reused.
	///
	
	public virtual void  remove()
	{
		getLabelMethods().deleteLabel(getID());
		// Marks the handle deleted only locally, in pending data, after the server delete call
		// returns.
		setDeleted(true);
	}
	
	/// <summary>
	/// Scope codes passed to the server; 1 is not defined here.
	/// </summary>
	public const int SCOPE_ROOT_ONLY = 0;
	public const int SCOPE_RECURSIVE = 2;
	
	
	
	/// No label id constructor. Forces label to be cached.
	///
	
	[JavaFlags(0)]
	internal Label(View view) : this(view, new Label_Data())
	{
	}
	
	/// Insures that a label exists on the server before an attach is called.  The label has to be made persistent
	/// before the server can attach it to an item.
	///
	
	private void  createIfNeeded()
	{
		// Only a label whose ID is still -1 is created; existing labels are never rewritten here.
		if (isNew())
			update();
	}
	
	[JavaFlags(0)]
	internal virtual void  setDeleted(bool bDeleted)
	{
		getNewData().setDeleted(bDeleted);
	}
	
	[JavaFlags(0)]
	internal virtual void  setID(int id)
	{
		getNewData().setID(id);
	}
	
	[JavaFlags(0)]
	internal virtual void  setOwningProjectID(int id)
	{
		m_owningProjectID = id;
	}
	
	[JavaFlags(0)]
	internal virtual void  setOwningViewID(int id)
	{
		m_owningViewID = id;
	}
	
	[JavaFlags(0)]
	internal virtual void  setBuildLabel(bool bBuildLabel)
	{
		getNewData().setBuildLabel(bBuildLabel);
	}
	
	[JavaFlags(0)]
	internal virtual void  setRevisionLabel(bool bRevisionLabel)
	{
		getNewData().setRevisionLabel(bRevisionLabel);
	}
	
	[JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
	internal virtual void  readGuts(Command store)
	{
		getData().readGuts(store);
	}
	
	[JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
	internal virtual void  writeGuts(Command store)
	{
		getData().writeGuts(store);
	}
	
	
	private LabelMethods getLabelMethods()
	{
		if (m_labelMethods == null)
		{
			// Created lazily and then kept, so copies made after this share the same instance.
			m_labelMethods = new LabelMethods(m_view);
		}
		return m_labelMethods;
	}

	
	[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
	private void initFields()
	{
		m_view = null;
		m_owningProjectID = - 1;
		m_owningViewID = - 1;
		m_cloneID = - 1;
		m_labelMethods = null;
		m_newData = null;
	}
}
}
