/*
 * Holds client-side model helpers for folder trees, item lists, personal options and "process
 * items" (change requests, tasks and requirements). NewFolderTreeModel walks a folder hierarchy
 * through a caller-supplied TreeBuilder and can graft a NodeDescription subtree under one chosen
 * folder. PersonalOptionsManager pairs registered controls with a StarTeamClientOptions object:
 * values are pushed into controls, read back, compared, validated and then saved, and it needs
 * setClientOptions before configureControls or save. ProcessItem is a static helper that checks
 * whether an item may act as the process item, marks it fixed, and stores the current process item
 * through the default client options. Failed process checks leave their reason in a static message
 * field that callers read afterwards.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.elrevia.starteam.gui.model
{
 
/// <summary>
/// Implements the Items collection interface over a java.util.ArrayList, so indexes are zero-based
/// and out-of-range indexes make the list throw.
/// </summary>
[JavaInterfaces("1;com/quavavio/starteam/Items;")]
public class ListItems : com.quavavio.starteam.Items
{
    // Fields
    private java.util.ArrayList m_impl;

    // Constructors
    public ListItems()
    {
        this.m_impl = new java.util.ArrayList();
    }

    // Methods
    public virtual int size()
    {
        return this.m_impl.size();
    }

    public virtual com.quavavio.starteam.Item getAt(int i)
    {
        // The stored element is cast back to Item; every add and set overload takes an Item, so
        // the cast holds for elements added through this class.
        return (com.quavavio.starteam.Item) this.m_impl.get(i);
    }

    public virtual void set(int index, com.quavavio.starteam.Item item)
    {
        this.m_impl.set(index, item);
    }

    public virtual void clear()
    {
        this.m_impl.clear();
    }

    public virtual void add(com.quavavio.starteam.Item item)
    {
        this.m_impl.add(item);
    }

    /// <summary>
    /// Copies elements one at a time through add(Item), so the source keeps its own storage; a null
    /// source adds nothing.
    /// </summary>
    public virtual void add(com.quavavio.starteam.Items items)
    {
        if (items != null)
        {
            // The size is read once before the loop, so passing this list to itself appends a
            // single copy: a list of 2 becomes 4 and the loop does not chase its own growth.
            int size = items.size();
            for (int i = 0; i < size; i++)
            {
                this.add(items.getAt(i));
            }
        }
    }

    /// <summary>
    /// A null array is ignored; null entries inside a non-null array are appended as they are.
    /// </summary>
    public virtual void add(com.quavavio.starteam.Item[] items)
    {
        if (items != null)
        {
            int length = items.Length;
            for (int i = 0; i < length; i++)
            {
                this.add(items[i]);
            }
        }
    }

    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408004)]
    public virtual object MemberwiseClone()
    {
        ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }

    [JavaFlags(0x408001)]
    public override string ToString()
    {
        return ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}

public class NewFolderTreeModel
{
		// Methods
		public NewFolderTreeModel()
		{
		}
		
		/// <summary>
		/// Builds the node for this folder first, then recursively builds and attaches one child
		/// node per subfolder, so the result is a depth-first copy of the folder hierarchy.
		/// parentFolder and desc are passed unchanged into every recursive call.
		/// </summary>
		public virtual object buildTree(com.quavavio.starteam.Folder folder, TreeBuilder builder, com.quavavio.starteam.Folder parentFolder, NodeDescription desc)
		{
			object vector;
			vector = builder.createNode(folder);
			com.quavavio.starteam.Folder[] folders = folder.getSubFolders();
			// L10N.sort gets the subfolder array and a FolderNameView, which supplies each
			// folder's name as its text, so children are attached in the order the sort leaves
			// them.
			L10N.sort(folders, new FolderNameView(this));
			for (int i1 = 0; i1 < folders.Length; i1++)
			{
				object Node = this.buildTree(folders[i1], builder, parentFolder, desc);
				builder.addChild(vector, Node);
			}
			object refNode = null;
			// Only the folder equal to parentFolder receives the extra node, and it is attached
			// after all real subfolders; with a null parentFolder no extra node is added anywhere.
			if (parentFolder != null && parentFolder.Equals(folder))
			{
				// The extra node wraps desc's user object, and addToTree then copies desc's whole
				// child tree beneath it.
				refNode = builder.createNode(desc.getUserObject());
				this.addToTree(refNode, desc, builder);
				builder.addChild(vector, refNode);
			}
			return vector;
		}
 
		/// <summary>
		/// Recursively mirrors a NodeDescription's children under the given builder node, depth
		/// first and in child-index order, and returns that same node. A description with no
		/// children leaves the node unchanged.
		/// </summary>
		private object addToTree(object node, NodeDescription desc, TreeBuilder builder)
		{
			for (int i = 0; i < desc.getChildCount(); i++)
			{
				// Each child description gets a new node for its user object, and its own children
				// are built before the node is attached to the parent.
				object Node = this.addToTree(builder.createNode(desc.getChildAt(i).getUserObject()), desc.getChildAt(i), builder);
				builder.addChild(node, Node);
			}
			return node;
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408004)]
		public virtual object MemberwiseClone()
		{
			ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
 
 
    /// <summary>
    /// Supplies text for sorting folders; getText assumes every object handed to it is a Folder.
    /// </summary>
    [JavaFlags(0x20), JavaInterfaces("1;com/elrevia/starteam/gui/model/StringView;"), Inner]
    public class FolderNameView : StringView
    {
        // Fields
        private NewFolderTreeModel m_model;

        // Methods
        public virtual string getText(object o)
        {
            // Passing anything that is not a Folder fails on this cast.
            return ((com.quavavio.starteam.Folder) o).getName();
        }

        public FolderNameView(NewFolderTreeModel model)
        {
            this.m_model = model;
            ms.vjsharp.lang.ObjectImpl.getClass((object) model);
        }

        [JavaFlags(0x408004), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
/// <summary>
/// A named tree node holding an arbitrary user object, used by NewFolderTreeModel.addToTree as the
/// description of a subtree to graft.
/// </summary>
public class NodeDescription
{
    // Fields
    private string m_name;
    private object m_userObject;
    private NodeDescription m_parent;
    private java.util.Vector m_children;

    // Methods
    public NodeDescription(NodeDescription parent, string name, object userObject)
    {
        this.m_name = null;
        this.m_userObject = null;
        this.m_parent = null;
        // Children live in a java.util.Vector in insertion order; the parent link given here is
        // not registered with the parent, so the caller must also call addChild on the parent.
        this.m_children = new java.util.Vector();
        this.m_parent = parent;
        this.m_name = name;
        this.m_userObject = userObject;
    }

    /// <summary>
    /// Appends without checking duplicates or setting desc's parent, so the same description can
    /// appear twice and its parent link may disagree with this list.
    /// </summary>
    public virtual void addChild(NodeDescription desc)
    {
        this.m_children.addElement(desc);
    }

    public virtual int getChildCount()
    {
        return this.m_children.size();
    }

    public virtual NodeDescription getChildAt(int location)
    {
        return (NodeDescription) this.m_children.elementAt(location);
    }

    public virtual void setName(string name)
    {
        this.m_name = name;
    }

    public virtual string getName()
    {
        return this.m_name;
    }

    public virtual object getUserObject()
    {
        return this.m_userObject;
    }

    public virtual void setUserObject(object userObject)
    {
        this.m_userObject = userObject;
    }

    public virtual NodeDescription getParent()
    {
        return this.m_parent;
    }

    public virtual void setParent(NodeDescription parent)
    {
        // Changes only this node's link; neither the old nor the new parent's child list is
        // updated.
        this.m_parent = parent;
    }

    /// <summary>
    /// Returns the name as stored, which may be null if none was given.
    /// </summary>
    public override string ToString()
    {
        return this.m_name;
    }

    [JavaFlags(0x408004), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual object MemberwiseClone()
    {
        ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
}
 
/// <summary>
/// Holds a user name, a password and a flag from its constructor; no setters exist, so the values
/// stay fixed for the object's lifetime.
/// </summary>
public class PasswordAuthentication
{
		// Fields
		private string m_password;
		private string m_userName;
		private bool m_isSetCredentials;

		// Methods
		public PasswordAuthentication(string userName, string password, bool isSetCredentials)
		{
			this.m_userName = userName;
			this.m_password = password;
			this.m_isSetCredentials = isSetCredentials;
		}
		
		public virtual string getPassword()
		{
			return this.m_password;
		}
		
		public virtual string getUserName()
		{
			return this.m_userName;
		}
		
		public virtual bool isSetCredentialsOn()
		{
			return this.m_isSetCredentials;
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408004)]
		public virtual object MemberwiseClone()
		{
			ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
 
		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
}
 
/// <summary>
/// Carries server information and optional user names into password authentication; every field can
/// be replaced later through setters.
/// </summary>
public class PasswordAuthenticatorContext
{
		// Fields
		private com.quavavio.starteam.ServerInfo m_info;
		private string m_userName;
		private string[] m_allNames;

		// Methods
		public PasswordAuthenticatorContext(com.quavavio.starteam.ServerInfo info) : this(info, null, null)
		{
		}

		/// <summary>
		/// The one-argument constructor routes here with both name values null, so callers must
		/// expect null from getUserName and getAllNames.
		/// </summary>
		public PasswordAuthenticatorContext(com.quavavio.starteam.ServerInfo info, string userName, string[] allNames)
		{
			this.m_info = info;

			this.m_userName = userName;

			this.m_allNames = allNames;
		}
		
		public virtual void setServerInfo(com.quavavio.starteam.ServerInfo info)
		{
			this.m_info = info;
		}
		
		public virtual com.quavavio.starteam.ServerInfo getServerInfo()
		{
			return this.m_info;
		}
		
		public virtual void setUserName(string userName)
		{
			this.m_userName = userName;
		}
		
		public virtual string getUserName()
		{
			return this.m_userName;
		}
		
		public virtual void setAllNames(string[] allNames)
		{
			this.m_allNames = allNames;
		}
		
		public virtual string[] getAllNames()
		{
			return this.m_allNames;
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408004)]
		public virtual object MemberwiseClone()
		{
			ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
 
		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
}

public partial class PersonalOptionsManager
{
    // Fields
    private java.util.ArrayList m_controls;
    /// <summary>
    /// Maps option key to control for lookup by key; m_controls keeps the registration order used
    /// when loading and saving.
    /// </summary>
    private java.util.HashMap m_keyMap;
    private com.quavavio.starteam.StarTeamClientOptions m_options;
    /// <summary>
    /// A fresh default options object supplies fallback values in getOptionValue when the user's
    /// options hold no value for a key.
    /// </summary>
    private com.quavavio.starteam.StarTeamClientOptions m_default;

		// Methods
		public PersonalOptionsManager()
		{
			this.m_controls = new java.util.ArrayList();
			this.m_keyMap = new java.util.HashMap();
			this.m_options = null;
			this.m_default = new com.quavavio.starteam.StarTeamClientOptions();
		}
		
		public virtual com.quavavio.starteam.StarTeamClientOptions getClientOptions()
		{
			return this.m_options;
		}
		
		public virtual void setClientOptions(com.quavavio.starteam.StarTeamClientOptions opts)
		{
			this.m_options = opts;
		}
		
		/// <summary>
		/// Registering two controls with the same key keeps both in the list, but the map holds
		/// only the later one.
		/// </summary>
		public virtual void addControl(PersonalOptionControl c)
		{
			this.m_controls.add(c);
			this.m_keyMap.put(c.getOptionKey(), c);
		}
		
		public virtual void clearControls()
		{
			this.m_controls.clear();
			this.m_keyMap.clear();
		}
		
		/// <summary>
		/// Pushes the current value for each registered control into it, in registration order;
		/// m_options must already be set or getOptionValue fails on it.
		/// </summary>
		public virtual void configureControls()
		{
			int size = this.m_controls.size();
			for (int i = 0; i < size; i++)
			{
				PersonalOptionControl control = (PersonalOptionControl) this.m_controls.get(i);
				string optionKey = control.getOptionKey();
				string optionValue = this.getOptionValue(optionKey);
				control.setOptionValue(optionValue);
			}
		}
		
		/// <summary>
		/// Looks up the user's value first and falls back to the default options, so it returns
		/// null only when neither holds the key.
		/// </summary>
		private string getOptionValue(string key)
		{
			string optionValue;
			optionValue = this.m_options.getOption(key, null);
			
			if (optionValue == null)
			{
				optionValue = this.m_default.getOption(key, null);
			}
			return optionValue;
		}
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual bool save(ErrorHandler h)
		{
			// Validation and the write to disk happen only when at least one control changed a
			// value; an unchanged form returns false without validating or saving.
			if (this.saveControlSettings())
			{
				if (this.validateSettings(h))
				{
					// The options are written only after validation passes, though setOption calls
					// made by saveControlSettings remain in m_options even when validation fails.
					this.m_options.save();
					return true;
				}
				else
					return false;
			}
			else
				return false;
		}
		
		/// <summary>
		/// Copies each control's value into m_options when it differs from the stored one and
		/// reports whether anything changed.
		/// </summary>
		public virtual bool saveControlSettings()
		{
			int size = this.m_controls.size();
			bool valuesChanged = false;
			for (int i = 0; i < size; i++)
			{
				PersonalOptionControl control = (PersonalOptionControl) this.m_controls.get(i);
				string optionKey = control.getOptionKey();
				string origOptionValue = this.m_options.getOption(optionKey, null);
				string newOptionValue = control.getOptionValue();
				
				// A control returning null is skipped, so it can never clear an option. Example:
				// stored "5" and control "5" is no change; control "10" calls setOption and sets
				// valuesChanged.
				if (newOptionValue != null && ! this.sameValue(origOptionValue, newOptionValue))
				{
					this.m_options.setOption(optionKey, newOptionValue);
					valuesChanged = true;
				}
			}
			return valuesChanged;
		}
		
		/// <summary>
		/// Null-aware equality: two nulls count as equal, one null as different, otherwise the
		/// strings are compared by content.
		/// </summary>
		private bool sameValue(string a, string b)
		{
			if (a == null)
			{
				if (b == null)
				{
                    return true;
				}
				return false;
			}

			if (b == null)
			{
				return false;
			}
            return ms.vjsharp.lang.StringImpl.equals(a, b);
		}
		
		private PersonalOptionControl isManagingKey(string key)
		{
			return (PersonalOptionControl) this.m_keyMap.get(key);
		}
		
		/// <summary>
		/// Runs the number checks in a fixed order and stops at the first that fails, returning
		/// false; verifyNumberField gets the ErrorHandler for each call.
		/// </summary>
		public virtual bool validateSettings(ErrorHandler h)
		{
			if (! this.verifyNumberField("Workspace::Auto Refresh", "Workspace::Refresh Time", 1, 1440, 1, h))
			{
				return false;
			}
			// The two instant-refresh fields are checked only while the "Workspace::Falcon" option
			// is enabled.
			if (this.getEnabled("Workspace::Falcon"))
			{
				if (! this.verifyNumberField("Workspace::Instant Refresh", "Workspace::Instant Refresh Min Time", 5, 3600, 1, h))
				{
					return false;
				}
				if (! this.verifyNumberField("Workspace::Instant Refresh", "Workspace::Instant Refresh Max Time", 5, 3600, 1, h))
				{
					return false;
				}
			}
			// The four item-type checks below share these same bounds and limit.
			int min = 1;
			int max = 1440;
			int fieldMax = 60;
			if (! this.verifyNumberField("Task Component::Check New Item Activated", "Task Component::Check New Item Interval", min, max, fieldMax, h))
			{
				return false;
			}
			if (! this.verifyNumberField("Change Component::Check New Item Activated", "Change Component::Check New Item Interval", min, max, fieldMax, h))
			{
				return false;
			}
			if (! this.verifyNumberField("Topic Component::Check New Item Activated", "Topic Component::Check New Item Interval", min, max, fieldMax, h))
			{
				return false;
			}
			if (! this.verifyNumberField("Requirement Component::Check New Item Activated", "Requirement Component::Check New Item Interval", min, max, fieldMax, h))
			{
				return false;
			}
			return true;
		}
		
		private bool getEnabled(string key)
		{
			// A missing option reads as "0", so an absent key counts as disabled; any stored value
			// other than exactly "0" counts as enabled.
			string option = this.m_options.getOption(key, "0");
			return ! ms.vjsharp.lang.StringImpl.equals(option, "0");
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408004)]
		public virtual object MemberwiseClone()
		{
			ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
 
		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
}

/// <summary>
/// Static helpers for the items that act as a process item; every method is static and the only
/// state is the last error message.
/// </summary>
public class ProcessItem
{
		// Fields
		public const string PROJECT_PROCESS_SELECT_REQ = "ProcessSelectRequirement";
		public const string PROJECT_PROCESS_SHOW_REQ_APPROVED = "ProcessShowReqApproved";
		public const string REQ_STATUS = "Status";
		public const string REQ_NUMBER = "RequirementNumber";
		public const string REQ_NAME = "Name";
		/// <summary>
		/// The literals 6 and 9 used in markProcessItemFixed and in the requirement status checks
		/// match these two constants.
		/// </summary>
		public const int REQ_STATUS_COMPLETE = 6;
		public const int REQ_STATUS_APPROVED = 9;
		private const string PERSON_OPTIONS_NEGATIVE_VALUE = "-1";
		private const string EMPTY_STRING = "";
		/// <summary>
		/// Shared by every caller; each failed validation overwrites it and a successful one leaves
		/// the previous message in place.
		/// </summary>
		private static string m_processItemErrorMessage = null;

		// Methods
		public static bool requiresProcessRules(com.quavavio.starteam.Project project)
		{
			int required;
			
			string propertyName = project.getServer().getPropertyNames().PROJECT_PROCESS_REQUIRED;
			// Rules apply only when the project's type defines the server's process-required
			// property and the project's value for it is nonzero; if the property is absent the
			// value is never read.
			if ( ! project.getType().hasPropertyForName(propertyName) || project.getInt(propertyName) == 0)
				required = 0;
			else
				required = 1;
			return required != 0;
		}
		
		/// <summary>
		/// Sets the finished status for the item's kind, commits it with update, then clears the
		/// stored process item for the item's view. A null item is ignored; an item that is not a
		/// change request, task or requirement throws before anything is changed.
		/// </summary>
		public static void markProcessItemFixed(com.quavavio.starteam.Item item)
		{
			if (item == null)
			{
				return;
			}

			com.quavavio.starteam.PropertyNames names = item.getPropertyNames();
			com.quavavio.starteam.PropertyEnums vals = item.getServer().getPropertyEnums();
			bool bValidItem = false;
			if (ProcessItem.isCR(item))
			{
				item.put(names.CR_STATUS, new java.lang.Integer(vals.CR_STATUS_FIXED));
				// The change request's responsibility is set to the user recorded in its
				// entered-by field.
				item.put(names.CR_RESPONSIBILITY, new java.lang.Integer(item.getInt(names.CR_ENTERED_BY)));
				item.put(names.CR_ADDRESSED_IN, new java.lang.Integer(- 2));
				bValidItem = true;
			}
			else if (ProcessItem.isTask(item))
			{
				item.put(item.getPropertyNames().TASK_STATUS, new java.lang.Integer(item.getServer().getPropertyEnums().TASK_STATUS_FINISHED));
				bValidItem = true;
			}
			else if (ProcessItem.isRequirement(item))
			{
				// Requirements are matched by type name and use the plain "Status" property name
				// with REQ_STATUS_COMPLETE's value.
				item.put(ProcessItem.REQ_STATUS, new java.lang.Integer(6));
				bValidItem = true;
			}
			else
			{
				// trying to update a non-process item
                throw new java.lang.RuntimeException("Not a valid Process Item type: " + SDKDisplayNames.getTypeDisplayName(item.getType()));
			}
			
			if (bValidItem)
			{
				// The item is committed before the stored process item is cleared, so an
				// IOException from saving the options is swallowed and the item update stands.
				item.update();
				try
				{
					ProcessItem.clearProcessItem(item.getView());
				}
				catch (java.io.IOException)
				{
				}
			}
		}
		
		/// <summary>
		/// Formats a resource string with the item's number; a null item gives an empty string and
		/// any other item type throws.
		/// </summary>
		public static string getProcessItemName(com.quavavio.starteam.Item item)
		{
			if (item == null)
				return "";

			if (ProcessItem.isCR(item))
			{
				object[] messageParams = new object[]{new java.lang.Integer(((com.quavavio.starteam.ChangeRequest) item).getNumber())};
				return Res.formatKey(ResIDs.PROCESS_ITEM_CHANGE_REQUEST_NAME, messageParams);
			}
			else if (ProcessItem.isTask(item))
			{
				object[] messageParams = new object[]{new java.lang.Integer(((com.quavavio.starteam.Task) item).getNumber())};
				return Res.formatKey(ResIDs.PROCESS_ITEM_TASK_NAME, messageParams);
			}
			else if (ProcessItem.isRequirement(item))
			{
				// Requirements have no typed accessor here, so the number is read from the
				// "RequirementNumber" property.
				object[] messageParams = new object[]{new java.lang.Integer(item.getInt(ProcessItem.REQ_NUMBER))};
				return Res.formatKey(ResIDs.PROCESS_ITEM_REQUIREMENT_NAME, messageParams);
			}
			else
			{
				throw new java.lang.RuntimeException("Not a valid Process Item type: " + SDKDisplayNames.getTypeDisplayName(item.getType()));
			}
		}
		
		/// <summary>
		/// Picks the synopsis for a change request, the name for a task or the "Name" property for
		/// a requirement; a null item gives an empty string and other types throw.
		/// </summary>
		public static string getProcessToolTip(com.quavavio.starteam.Item item)
		{
            if (item == null)
                return "";
			string value = "";
			if (ProcessItem.isCR(item))
			{
				value = ((com.quavavio.starteam.ChangeRequest) item).getSynopsis();
			}
			else if (ProcessItem.isTask(item))
			{
				value = ((com.quavavio.starteam.Task) item).getName();
			}
			else if (ProcessItem.isRequirement(item))
			{
				value = item.getString(ProcessItem.REQ_NAME);
			}
			else
			{
				throw new java.lang.RuntimeException("Not a valid Process Item type: " + SDKDisplayNames.getTypeDisplayName(item.getType()));
			}
			
			// Every tooltip text passes through SDKDisplayNames.shorten with 70.
			return SDKDisplayNames.shorten(value, 70);
		}
		
		/// <summary>
		/// Decides whether an item's type may be used as a process item in its project; a null item
		/// gives false.
		/// </summary>
		public static bool getValidProcessItemType(com.quavavio.starteam.Item item)
		{
			if (item == null)
				return false;
			
			com.quavavio.starteam.Project project = item.getView().getProject();
			com.quavavio.starteam.PropertyNames names = item.getPropertyNames();
			com.quavavio.starteam.PropertyEnums vals = item.getServer().getPropertyEnums();
			
			// When the project requires process rules, the item's type must also be selected on
			// the project. Example: a task in a project whose task-select value is 0 returns
			// false.
			if (ProcessItem.requiresProcessRules(project))
			{
				if (ProcessItem.isCR(item))
				{
					return project.getInt(names.PROJECT_PROCESS_SELECT_CR) != 0;
				}
				else if (ProcessItem.isTask(item))
				{
					return project.getInt(names.PROJECT_PROCESS_SELECT_TASK) != 0;
				}
				else if (ProcessItem.isRequirement(item))
				{
					return project.getInt(ProcessItem.PROJECT_PROCESS_SELECT_REQ) != 0;
				}
			}
			else
			{
				// Without process rules any change request, task or requirement qualifies.
				return ProcessItem.isCR(item) || ProcessItem.isTask(item) || ProcessItem.isRequirement(item);
			}
			
			return false;
		}
		
		/// <summary>
		/// Same three-type test as the item checks, done on a Type by comparing its name with the
		/// server's type names.
		/// </summary>
		public static bool getValidProcessType(com.quavavio.starteam.Type type)
		{
			if (type == null)
				return false;
			
			if (ms.vjsharp.lang.StringImpl.equals(type.getName(), type.getServer().getTypeNames().CHANGEREQUEST))
				return true;
			if (ms.vjsharp.lang.StringImpl.equals(type.getName(), type.getServer().getTypeNames().TASK))
				return true;
			if (ms.vjsharp.lang.StringImpl.equals(type.getName(), type.getServer().getTypeNames().REQUIREMENT))
				return true;
			
			return false;
		}
		
		public static bool getValidProcessItemState(com.quavavio.starteam.Item item)
		{
			return ProcessItem.getValidProcessItemState(item, true);
		}
		
		/// <summary>
		/// Checks in order: null item, valid type, refreshed lock state, then the project's status
		/// filters, returning false at the first failure with its reason in
		/// m_processItemErrorMessage.
		/// </summary>
		public static bool getValidProcessItemState(com.quavavio.starteam.Item item, bool checkLockState)
		{
			if (item == null)
			{
				ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.NO_PROCESS_ITEM_SELECTED_ERROR_MSG);
				return false;
			}
			
			com.quavavio.starteam.Project project = item.getView().getProject();
			com.quavavio.starteam.PropertyNames names = item.getPropertyNames();
			com.quavavio.starteam.PropertyEnums vals = item.getServer().getPropertyEnums();
			
			if ( ! ProcessItem.getValidProcessItemType(item))
			{
				object[] messageParams = new object[]{SDKDisplayNames.getTypeDisplayName(item.getType())};
				ProcessItem.m_processItemErrorMessage = Res.formatKey(ResIDs.PROCESS_ITEM_BAD_TYPE_ERROR_MSG, messageParams);
				return false;
			}
			
			// Refreshing pulls the server copy before the lock and status checks, which is the one
			// difference from getProcessItemStateWithoutDiscarding; a change to either method's
			// rules must be repeated in the other.
			item.refresh();
			
			// Lock checks run only when the caller asks for them and the server's revision level
			// is at least 81.
			if (checkLockState && item.getServer().getRevisionLevel() >= 81)
			{
				// A negative locker value is treated as unlocked; an item locked by the current
				// session's user still passes.
				if (item.getLocker() >= 0)
				{
					int myUserID = item.getServer().getSession().getUserID();
					
					if (item.getLocker() != myUserID)
					{
						ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.PROCESS_ITEM_LOCKED_BY_USER_ERROR_MSG);
						return false;
					}
				}
			}
			
			// With no process rules, a valid type that passes the lock check is enough.
			if ( ! ProcessItem.requiresProcessRules(project))
			{
				return true;
			}
			
			if (ProcessItem.isCR(item))
			{
				if (project.getInt(names.PROJECT_PROCESS_SELECT_CR) != 0)
				{
					// if neither open, nor in-progress, then select all CRs
					if (project.getInt(names.PROJECT_PROCESS_SHOW_CR_OPEN) == 0 && project.getInt(names.PROJECT_PROCESS_SHOW_CR_IN_PROGRESS) == 0)
						return true;
					
					// Once a show filter is on, the status must match an enabled filter. Example:
					// show-open 1, show-in-progress 0 and an in-progress change request returns
					// false while leaving the error message unchanged.
					int crStatus = item.getInt(names.CR_STATUS);
					if (crStatus == vals.CR_STATUS_OPEN)
					{
						return project.getInt(names.PROJECT_PROCESS_SHOW_CR_OPEN) != 0;
					}
					else if (crStatus == vals.CR_STATUS_IN_PROGRESS)
					{
						return project.getInt(names.PROJECT_PROCESS_SHOW_CR_IN_PROGRESS) != 0;
					}
					else
					{
						// Any status other than open or in progress fails with the bad-status
						// message.
						ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.PROCESS_ITEM_BAD_STATUS_ERROR_MSG);
						  			return false;
					}
				}
			}
			else if (ProcessItem.isTask(item))
			{
				if (project.getInt(names.PROJECT_PROCESS_SELECT_TASK) != 0)
				{
					// if neither open, nor in-progress, then select all tasks
					if (project.getInt(names.PROJECT_PROCESS_SHOW_TASK_READY) == 0 && project.getInt(names.PROJECT_PROCESS_SHOW_TASK_IN_PROGRESS) == 0)
						return true;
					
					int taskStatus = item.getInt(names.TASK_STATUS);
					if (taskStatus == vals.TASK_STATUS_READY_TO_START)
					{
						return project.getInt(names.PROJECT_PROCESS_SHOW_TASK_READY) != 0;
					}
					else if (taskStatus == vals.TASK_STATUS_IN_PROGRESS)
					{
						return project.getInt(names.PROJECT_PROCESS_SHOW_TASK_IN_PROGRESS) != 0;
					}
					else
					{
						ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.PROCESS_ITEM_BAD_STATUS_ERROR_MSG);
						return false;
					}
				}
			}
			else if (ProcessItem.isRequirement(item))
			{
				// If the project does not select requirements, control reaches the bad-status
				// failure at the end; the same happens for change requests and tasks whose select
				// value is 0.
				if (project.getInt(ProcessItem.PROJECT_PROCESS_SELECT_REQ) != 0)
				{
					if (project.getInt(ProcessItem.PROJECT_PROCESS_SHOW_REQ_APPROVED) == 0)
						return true;
					
					// With the approved filter on, only status 9 (REQ_STATUS_APPROVED) passes.
					int requirementStatus = item.getInt(ProcessItem.REQ_STATUS);
					if (requirementStatus == 9)
					{
						return project.getInt(ProcessItem.PROJECT_PROCESS_SHOW_REQ_APPROVED) != 0;
					}
					else
					{
						ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.PROCESS_ITEM_BAD_STATUS_ERROR_MSG);
						return false;
					}
				}
			}
			
			ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.PROCESS_ITEM_BAD_STATUS_ERROR_MSG);
			return false;
		}
		
		///<summary>
		///Like getValidProcessItemState, but does not refresh the item, so local changes to it are not discarded.
		///</summary>
		public static bool getProcessItemStateWithoutDiscarding(com.quavavio.starteam.Item item, bool checkLockState)
		{
			if (item == null)
			{
				ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.NO_PROCESS_ITEM_SELECTED_ERROR_MSG);
				return false;
			}

			com.quavavio.starteam.Project project = item.getView().getProject();
			com.quavavio.starteam.PropertyNames names = item.getPropertyNames();
			com.quavavio.starteam.PropertyEnums vals = item.getServer().getPropertyEnums();
			
			if (!ProcessItem.getValidProcessItemType(item))
			{
				object[] messageParams = new object[]{SDKDisplayNames.getTypeDisplayName(item.getType())};
				ProcessItem.m_processItemErrorMessage = Res.formatKey(ResIDs.PROCESS_ITEM_BAD_TYPE_ERROR_MSG, messageParams);
				return false;
			}

			// The lock and status checks read the item's fields as currently held, with no refresh
			// first.
			if (checkLockState && item.getServer().getRevisionLevel() >= 81)
			{
				if (item.getLocker() >= 0)
				{
					int myUserID = item.getServer().getSession().getUserID();

					if (item.getLocker() != myUserID)
					{
						ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.PROCESS_ITEM_LOCKED_BY_USER_ERROR_MSG);
						return false;
					}
				}
			}

			if (!ProcessItem.requiresProcessRules(project))
			{
				return true;
			}

			if (ProcessItem.isCR(item))
			{
				if (project.getInt(names.PROJECT_PROCESS_SELECT_CR) != 0)
				{
					// if neither open, nor in-progress, then select all CRs
					if (project.getInt(names.PROJECT_PROCESS_SHOW_CR_OPEN) == 0 && project.getInt(names.PROJECT_PROCESS_SHOW_CR_IN_PROGRESS) == 0)
						return true;

					int crStatus = item.getInt(names.CR_STATUS);
					if (crStatus == vals.CR_STATUS_OPEN)
					{
						return project.getInt(names.PROJECT_PROCESS_SHOW_CR_OPEN) != 0;
					}
					else if (crStatus == vals.CR_STATUS_IN_PROGRESS)
					{
						return project.getInt(names.PROJECT_PROCESS_SHOW_CR_IN_PROGRESS) != 0;
					}
					else
					{
						ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.PROCESS_ITEM_BAD_STATUS_ERROR_MSG);
						return false;
					}
				}
			}
			else if (ProcessItem.isTask(item))
			{
				if (project.getInt(names.PROJECT_PROCESS_SELECT_TASK) != 0)
				{
					// if neither open, nor in-progress, then select all tasks
					if (project.getInt(names.PROJECT_PROCESS_SHOW_TASK_READY) == 0 && project.getInt(names.PROJECT_PROCESS_SHOW_TASK_IN_PROGRESS) == 0)
						return true;

					int taskStatus = item.getInt(names.TASK_STATUS);
					if (taskStatus == vals.TASK_STATUS_READY_TO_START)
					{
						return project.getInt(names.PROJECT_PROCESS_SHOW_TASK_READY) != 0;
					}
					else if (taskStatus == vals.TASK_STATUS_IN_PROGRESS)
					{
						return project.getInt(names.PROJECT_PROCESS_SHOW_TASK_IN_PROGRESS) != 0;
					}
					else
					{
						ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.PROCESS_ITEM_BAD_STATUS_ERROR_MSG);
						return false;
					}
				}
			}
			else if (ProcessItem.isRequirement(item))
			{
				if (project.getInt(ProcessItem.PROJECT_PROCESS_SELECT_REQ) != 0)
				{
					if (project.getInt(ProcessItem.PROJECT_PROCESS_SHOW_REQ_APPROVED) == 0)
						return true;

					int requirementStatus = item.getInt(ProcessItem.REQ_STATUS);
					if (requirementStatus == 9)
					{
						return project.getInt(ProcessItem.PROJECT_PROCESS_SHOW_REQ_APPROVED) != 0;
					}
					else
					{
						ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.PROCESS_ITEM_BAD_STATUS_ERROR_MSG);
						return false;
					}
				}
			}

			ProcessItem.m_processItemErrorMessage = Res.getString(ResIDs.PROCESS_ITEM_BAD_STATUS_ERROR_MSG);
			return false;
		}
 
		/// <summary>
		/// Same lock test as the state checks, without setting an error message; it dereferences
		/// the item directly, so the caller must pass a non-null item.
		/// </summary>
		public static bool isLockedByAnotherUser(com.quavavio.starteam.Item item)
		{
			if (item.getServer().getRevisionLevel() >= 81)
			{
				if (item.getLocker() >= 0)
				{
					int myUserID = item.getServer().getSession().getUserID();

					if (item.getLocker() != myUserID)
					{
						return true;
					}
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Meaningful only right after a state check returned false, since successful checks do not
		/// reset it.
		/// </summary>
		public static string getProcessItemErrorMsg()
		{
			return ProcessItem.m_processItemErrorMessage;
		}
	
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static void setProcessItem(com.quavavio.starteam.Item item)
		{
			// Process-item storage always goes through the options object returned by
			// StarTeamClientOptions.getDefault, and each change is saved immediately, so
			// IOException can come from the save.
			com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
			options.setProcessItem(item);
			options.save();
		}
 
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static void clearProcessItem(com.quavavio.starteam.View view)
		{
			com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
			options.clearProcessItem(view);
			options.save();
		}
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static int getProcessItemID(com.quavavio.starteam.View view)
		{
			com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
			// Reloads the options if needed before reading, so the ID reflects the stored options
			// rather than only what this process last set.
			options.reloadIfNeeded();
			return options.getProcessItemID(view);
		}
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static int getProcessClassID(com.quavavio.starteam.View view)
		{
			com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
			options.reloadIfNeeded();
			return options.getProcessItemClassID(view);
		}
		
		/// <summary>
		/// Passes an empty string and true to Link.linkAndPin between the source item and the
		/// process item.
		/// </summary>
		public static void linkProcessItem(com.quavavio.starteam.Item source, com.quavavio.starteam.Item processItem)
		{
 	  		com.quavavio.starteam.Link.linkAndPin(source, processItem, "", true);
		}
		
		/// <summary>
		/// Item kinds are told apart by comparing the item's type name with the server's type
		/// names, so all three helpers need a non-null item with a type.
		/// </summary>
		private static bool isTask(com.quavavio.starteam.Item item)
		{
			com.quavavio.starteam.Type type = item.getType();
			return ms.vjsharp.lang.StringImpl.equals(type.getName(), item.getServer().getTypeNames().TASK);
		}
		
		private static bool isCR(com.quavavio.starteam.Item item)
		{
			com.quavavio.starteam.Type type = item.getType();
			return ms.vjsharp.lang.StringImpl.equals(type.getName(), item.getServer().getTypeNames().CHANGEREQUEST);
		}
		
		private static bool isRequirement(com.quavavio.starteam.Item item)
		{
			return ms.vjsharp.lang.StringImpl.equals(item.getType().getName(), item.getServer().getTypeNames().REQUIREMENT);
		}
 
		// Constructors
		public ProcessItem()
		{
		}
 
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408004)]
		public virtual object MemberwiseClone()
		{
			ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
 
		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
}

}
