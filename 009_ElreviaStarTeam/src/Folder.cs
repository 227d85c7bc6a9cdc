/*
 * Wraps a folder object from the com.quavavio.starteam library behind a .NET class. Each
 * constructor either receives the library folder or builds one, then keeps it in m_impl and hands
 * it to the Item base. Almost every member forwards one call to that object, catches
 * java.lang.Throwable and rethrows what Wrapper.Wrap makes of it, so callers see the wrapped
 * exception rather than the raw Throwable. Library results are rewrapped through the matching Wrap
 * helpers before they are returned. The nested event-source classes keep the type, property names
 * and depth given to the New...EventSource factories, and later use them to register and
 * unregister listeners on the same underlying folder.
 */
using Elrevia.StarTeam.Util.JSharp;
using com.quavavio.starteam;
using java.lang;
using System;
using System.Collections;

namespace Elrevia.StarTeam
{
	public class Folder : Item, ISecurableObject, ISecurable, ISecurableContainer
	{
		/// <summary>
		/// The library folder this wrapper forwards to; it is set once, in the primary constructor,
		/// and read by every instance member and by the implicit conversion. The constructor does
		/// not check it for null; Wrap is the path that turns a null impl into a null wrapper
		/// instead.
		/// </summary>
		private com.quavavio.starteam.Folder m_impl = null;

		/// <summary>
		/// Primary constructor: the other three constructors all chain here, so m_impl and the Item
		/// base always hold the same library object.
		/// </summary>
		public Folder(com.quavavio.starteam.Folder impl) : base(impl)
		{
			m_impl = impl;
		}

		/// <summary>
		/// Returns null for a null impl instead of building a wrapper around nothing; the implicit
		/// operator below maps a null wrapper back to null, so null survives a round trip in both
		/// directions.
		/// </summary>
		public static Folder Wrap(com.quavavio.starteam.Folder impl)
		{
			return ((impl == null) ? null : new Folder(impl));
		}

		/// <summary>
		/// The three EOL values come from the library's ClientContext rather than from Folder, and
		/// are read again on every get instead of being cached.
		/// </summary>
		public static string EOL_CRLF
		{
			get
			{
				string result;
				try
				{
					result = com.quavavio.starteam.ClientContext.EOL_CRLF;
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		public static string EOL_LF
		{
			get
			{
				string result;
				try
				{
					result = com.quavavio.starteam.ClientContext.EOL_LF;
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		public static string EOL_CR
		{
			get
			{
				string result;
				try
				{
					result = com.quavavio.starteam.ClientContext.EOL_CR;
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		/// <summary>
		/// The EXCLUDE_* values are read from the library Folder's static fields on each get,
		/// through the same try and Wrapper.Wrap pattern as the instance members.
		/// </summary>
		public static int EXCLUDE_NONE
		{
			get
			{
				int result;
				try
				{
					result = com.quavavio.starteam.Folder.EXCLUDE_NONE;
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		public static int EXCLUDE_LOCAL
		{
			get
			{
				int result;
				try
				{
					result = com.quavavio.starteam.Folder.EXCLUDE_LOCAL;
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		public static int EXCLUDE_INHERIT
		{
			get
			{
				int result;
				try
				{
					result = com.quavavio.starteam.Folder.EXCLUDE_INHERIT;
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		/// <summary>
		/// Lets a wrapper be used wherever the library folder is expected; the parent constructors
		/// below and every nested event source rely on it when they cast a Folder to
		/// com.quavavio.starteam.Folder.
		/// </summary>
		public static implicit operator com.quavavio.starteam.Folder(Folder arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}

		/// <summary>
		/// Creates a new library folder for the given server; the explicit cast of the Server
		/// wrapper relies on a conversion defined on Server.
		/// </summary>
		public Folder(Server server) : this(new com.quavavio.starteam.Folder((com.quavavio.starteam.Server)server))
		{
		}

		/// <summary>
		/// Builds a new library folder under parent; a null parent becomes a null library folder
		/// through the implicit operator and is passed on as is.
		/// </summary>
		public Folder(Folder parent) : this(new com.quavavio.starteam.Folder((com.quavavio.starteam.Folder)parent))
		{
		}

		/// <summary>
		/// Same as the parent-only constructor, but the name and working-folder path also go to the
		/// library constructor.
		/// </summary>
		public Folder(Folder parent, string name, string workingFolder) : this(new com.quavavio.starteam.Folder((com.quavavio.starteam.Folder)parent, name, workingFolder))
		{
		}

		/// <summary>
		/// The permission mask and type name are forwarded unchanged; this wrapper gives the bits
		/// no meaning of its own.
		/// </summary>
		public virtual bool HasPermission(int permissions, string typeName)
		{
			bool result;
			try
			{
				result = m_impl.hasPermission(permissions, typeName);
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
			return result;
		}

		/// <summary>
		/// The explicit cast turns the ACL wrapper into the library's AclEntry array and relies on
		/// a conversion defined on ACL.
		/// </summary>
		public virtual void SetContainerLevelACL(ACL acl, string typeName)
		{
			try
			{
				m_impl.setContainerLevelACL((com.quavavio.starteam.AclEntry[])acl, typeName);
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// The library's array is rewrapped through ACL.Wrap, so callers get back the same ACL type
		/// that SetContainerLevelACL accepts.
		/// </summary>
		public virtual ACL GetContainerLevelACL(string typeName)
		{
			ACL result;
			try
			{
				result = ACL.Wrap(m_impl.getContainerLevelACL(typeName));
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
			return result;
		}

		/// <summary>
		/// DiscardItems, RefreshItems, IsRefreshItemsRequired, PopulateInBackground and PopulateNow
		/// pass their arguments straight through. Type names, property-name arrays and depth values
		/// are not checked here, so any value reaches the library unchanged.
		/// </summary>
		public virtual void DiscardItems(string typeName, int depth)
		{
			try
			{
				m_impl.discardItems(typeName, depth);
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
		}

		public virtual void RefreshItems(string typeName, string[] propertyNames, int depth)
		{
			try
			{
				m_impl.refreshItems(typeName, propertyNames, depth);
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
		}

		public virtual bool IsRefreshItemsRequired(string typeName, string[] propertyNames, int depth)
		{
			bool result;
			try
			{
				result = m_impl.isRefreshItemsRequired(typeName, propertyNames, depth);
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
			return result;
		}

		/// <summary>
		/// Takes a chunk size where its neighbours take a depth; this value is not checked either
		/// and is handed to populateInBackground as given.
		/// </summary>
		public virtual void PopulateInBackground(string typeName, string[] propertyNames, int chunkSize)
		{
			try
			{
				m_impl.populateInBackground(typeName, propertyNames, chunkSize);
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
		}

		public virtual void PopulateNow(string typeName, string[] propertyNames, int depth)
		{
			try
			{
				m_impl.populateNow(typeName, propertyNames, depth);
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
		}

		/// <summary>
		/// The library's item collection is rewrapped with ItemCollection.Wrap before it is
		/// returned.
		/// </summary>
		public virtual ItemCollection GetItems(string typeName)
		{
			ItemCollection result;
			try
			{
				result = ItemCollection.Wrap(m_impl.getItems(typeName));
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
			return result;
		}

		/// <summary>
		/// Returns the library's result from add rewrapped by Item.Wrap, not the child argument
		/// itself; child is converted to the library Item by an explicit cast defined on Item.
		/// </summary>
		public virtual Item Add(Item child)
		{
			Item result;
			try
			{
				result = Item.Wrap(m_impl.add((com.quavavio.starteam.Item)child));
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
			return result;
		}

		/// <summary>
		/// Adapts the library enumeration to a .NET IEnumerator. Only creating the adapter is
		/// inside the try, so exceptions raised while the caller steps through the items do not
		/// pass through Wrapper.Wrap here.
		/// </summary>
		public virtual IEnumerator EnumerateItems(string typeName)
		{
			IEnumerator result;
			try
			{
				result = new EnumerationAdapter(m_impl.enumerateItems(typeName));
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
			return result;
		}

		/// <summary>
		/// IsExcluded and GetFilePath take a bare file name; all matching and path building happen
		/// in the library.
		/// </summary>
		public virtual bool IsExcluded(string filename)
		{
			bool result;
			try
			{
				result = m_impl.isExcluded(filename);
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
			return result;
		}

		public virtual string GetFilePath(string fileName)
		{
			string result;
			try
			{
				result = m_impl.getFilePath(fileName);
			}
			catch (Throwable t)
			{
				throw Wrapper.Wrap(t);
			}
			return result;
		}

		/// <summary>
		/// Calls resolveUserVisible, whereas UserVisible below calls getUserVisible; the two go
		/// through different library methods, and only UserVisible has a setter.
		/// </summary>
		public bool EffectiveUserVisible
		{
			get
			{
				bool result;
				try
				{
					result = m_impl.resolveUserVisible();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		public string FileEOL
		{
			get
			{
				string result;
				try
				{
					result = m_impl.getFileEOL();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		/// <summary>
		/// Same split as EffectiveUserVisible: this property reads resolveExcludeList, while
		/// ExcludeList reads getExcludeList and writes setExcludeList.
		/// </summary>
		public string EffectiveExcludeList
		{
			get
			{
				string result;
				try
				{
					result = m_impl.resolveExcludeList();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		/// <summary>
		/// Read from the library on every get; nothing in this wrapper caches folder state between
		/// calls.
		/// </summary>
		public int SubFolderCount
		{
			get
			{
				int result;
				try
				{
					result = m_impl.getSubFolderCount();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		public bool UserVisible
		{
			get
			{
				bool result;
				try
				{
					result = m_impl.getUserVisible();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
			set
			{
				try
				{
					m_impl.setUserVisible(value);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Path, PathFragment and FolderHierarchy are read-only here, while DefaultPathFragment and
		/// AlternatePathFragment also have setters that forward to the library.
		/// </summary>
		public string Path
		{
			get
			{
				string result;
				try
				{
					result = m_impl.getPath();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		public string AlternatePathFragment
		{
			get
			{
				string result;
				try
				{
					result = m_impl.getAlternatePathFragment();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
			set
			{
				try
				{
					m_impl.setAlternatePathFragment(value);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		public bool CaseSensitiveFileNames
		{
			get
			{
				bool result;
				try
				{
					result = m_impl.getCaseSensitiveFileNames();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		/// <summary>
		/// The library's subfolder collection is rewrapped with FolderCollection.Wrap.
		/// </summary>
		public FolderCollection SubFolders
		{
			get
			{
				FolderCollection result;
				try
				{
					result = FolderCollection.Wrap(m_impl.getSubFolders());
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		public bool HasParentFolder
		{
			get
			{
				bool result;
				try
				{
					result = m_impl.hasParentFolder();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		public string FolderHierarchy
		{
			get
			{
				string result;
				try
				{
					result = m_impl.getFolderHierarchy();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		/// <summary>
		/// The library's file collection is rewrapped with FileCollection.Wrap.
		/// </summary>
		public FileCollection NotInViewFiles
		{
			get
			{
				FileCollection result;
				try
				{
					result = FileCollection.Wrap(m_impl.getNotInViewFiles());
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		/// <summary>
		/// The setter hands the new name to setName exactly as given; no validation happens in this
		/// wrapper.
		/// </summary>
		public string Name
		{
			get
			{
				string result;
				try
				{
					result = m_impl.getName();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
			set
			{
				try
				{
					m_impl.setName(value);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		public string ExcludeList
		{
			get
			{
				string result;
				try
				{
					result = m_impl.getExcludeList();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
			set
			{
				try
				{
					m_impl.setExcludeList(value);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		public string Description
		{
			get
			{
				string result;
				try
				{
					result = m_impl.getDescription();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
			set
			{
				try
				{
					m_impl.setDescription(value);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Getter and setter pass the raw int through, so flag values are neither checked nor
		/// combined here.
		/// </summary>
		public int ExcludeFlags
		{
			get
			{
				int result;
				try
				{
					result = m_impl.getExcludeFlags();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
			set
			{
				try
				{
					m_impl.setExcludeFlags(value);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		public string DefaultPathFragment
		{
			get
			{
				string result;
				try
				{
					result = m_impl.getDefaultPathFragment();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
			set
			{
				try
				{
					m_impl.setDefaultPathFragment(value);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		public string PathFragment
		{
			get
			{
				string result;
				try
				{
					result = m_impl.getPathFragment();
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
				return result;
			}
		}

		/// <summary>
		/// Each factory call builds a new event source bound to this folder, and captures type,
		/// property names and depth at that moment; the explicit cast converts the Type argument to
		/// the library's Type. For ItemIDEventSource, nothing is registered with the library until
		/// a handler is added.
		/// </summary>
		public ItemIDEventSource NewItemIDEventSource(Type type, string[] propertyNames, int depth)
		{
			return new MyItemIDEventSource(this, (com.quavavio.starteam.Type)type, propertyNames, depth);
		}

		public ItemEventSource NewItemEventSource(Type type, string[] propertyNames, int depth)
		{
			return new MyItemEventSource(this, (com.quavavio.starteam.Type)type, propertyNames, depth);
		}

		public ItemListEventSource NewItemListEventSource(Type type, string[] propertyNames, int depth)
		{
			return new MyItemListEventSource(this, (com.quavavio.starteam.Type)type, propertyNames, depth);
		}

		public NotificationEventSource NewNotificationEventSource(Type type, string[] propertyNames, int depth)
		{
			return new MyNotificationEventSource(this, (com.quavavio.starteam.Type)type, propertyNames, depth);
		}

		/// <summary>
		/// These overloads take no property names and choose the ...1 classes, which call the
		/// library's addItemListener without a property-name argument.
		/// </summary>
		public ItemIDEventSource NewItemIDEventSource(Type type, int depth)
		{
			return new MyItemIDEventSource1(this, (com.quavavio.starteam.Type)type, depth);
		}

		public ItemEventSource NewItemEventSource(Type type, int depth)
		{
			return new MyItemEventSource1(this, (com.quavavio.starteam.Type)type, depth);
		}

		public ItemListEventSource NewItemListEventSource(Type type, int depth)
		{
			return new MyItemListEventSource1(this, (com.quavavio.starteam.Type)type, depth);
		}

		public NotificationEventSource NewNotificationEventSource(Type type, int depth)
		{
			return new MyNotificationEventSource1(this, (com.quavavio.starteam.Type)type, depth);
		}

		/// <summary>
		/// Folder and folder-tree sources carry only a depth; both register through
		/// addFolderListener, with listener objects of different interfaces.
		/// </summary>
		public FolderEventSource NewFolderEventSource(int depth)
		{
			return new MyFolderEventSource(this, depth);
		}

		public FolderTreeEventSource NewFolderTreeEventSource(int depth)
		{
			return new MyFolderTreeEventSource(this, depth);
		}

		/// <summary>
		/// Keeps the arguments from NewItemIDEventSource for later use. The parent passed to the
		/// base is always the creating Folder, which the listener methods cast back out of Parent.
		/// </summary>
		private class MyItemIDEventSource : ItemIDEventSource
		{
			/// <summary>
			/// Captured at creation and never changed afterwards, so every add and remove through
			/// this source uses the same type and depth.
			/// </summary>
			private com.quavavio.starteam.Type m_type;
			private string[] m_propertyNames;
			private int m_depth;

			internal MyItemIDEventSource(Folder parent, com.quavavio.starteam.Type type, string[] propertyNames, int depth) : base(parent)
			{
				m_type = type;
				m_propertyNames = propertyNames;
				m_depth = depth;
			}

			/// <summary>
			/// Parent is cast to Folder and then implicitly to the library folder. The cast holds
			/// because this private class is only constructed by Folder's factories, which pass
			/// this.
			/// </summary>
			internal override void addListener(com.quavavio.starteam.ItemIDListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).addItemListener(L, m_type, m_propertyNames, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}

			/// <summary>
			/// Unlike addListener, removal passes no property names; only the listener, type and
			/// depth are handed to removeItemListener.
			/// </summary>
			internal override void removeListener(com.quavavio.starteam.ItemIDListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).removeItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Same scheme as MyItemIDEventSource, for ItemListener callbacks.
		/// </summary>
		private class MyItemEventSource : ItemEventSource
		{
			private com.quavavio.starteam.Type m_type;
			private string[] m_propertyNames;
			private int m_depth;

			internal MyItemEventSource(Folder parent, com.quavavio.starteam.Type type, string[] propertyNames, int depth) : base(parent)
			{
				m_type = type;
				m_propertyNames = propertyNames;
				m_depth = depth;
			}

			internal override void addListener(com.quavavio.starteam.ItemListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).addItemListener(L, m_type, m_propertyNames, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}

			internal override void removeListener(com.quavavio.starteam.ItemListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).removeItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Same scheme, for ItemListListener callbacks.
		/// </summary>
		private class MyItemListEventSource : ItemListEventSource
		{
			private com.quavavio.starteam.Type m_type;
			private string[] m_propertyNames;
			private int m_depth;

			internal MyItemListEventSource(Folder parent, com.quavavio.starteam.Type type, string[] propertyNames, int depth) : base(parent)
			{
				m_type = type;
				m_propertyNames = propertyNames;
				m_depth = depth;
			}

			internal override void addListener(com.quavavio.starteam.ItemListListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).addItemListener(L, m_type, m_propertyNames, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}

			internal override void removeListener(com.quavavio.starteam.ItemListListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).removeItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Same scheme, for NotificationListener callbacks; all four classes register through
		/// addItemListener and removeItemListener, chosen by the listener's type.
		/// </summary>
		private class MyNotificationEventSource : NotificationEventSource
		{
			private com.quavavio.starteam.Type m_type;
			private string[] m_propertyNames;
			private int m_depth;

			internal MyNotificationEventSource(Folder parent, com.quavavio.starteam.Type type, string[] propertyNames, int depth) : base(parent)
			{
				m_type = type;
				m_propertyNames = propertyNames;
				m_depth = depth;
			}

			internal override void addListener(com.quavavio.starteam.NotificationListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).addItemListener(L, m_type, m_propertyNames, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}

			internal override void removeListener(com.quavavio.starteam.NotificationListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).removeItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Variant without property names: both add and remove pass only the listener, type and
		/// depth, so add and remove send the same arguments.
		/// </summary>
		private class MyItemIDEventSource1 : ItemIDEventSource
		{
			private com.quavavio.starteam.Type m_type;
			private int m_depth;

			internal MyItemIDEventSource1(Folder parent, com.quavavio.starteam.Type type, int depth) : base(parent)
			{
				m_type = type;
				m_depth = depth;
			}

			internal override void addListener(com.quavavio.starteam.ItemIDListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).addItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}

			internal override void removeListener(com.quavavio.starteam.ItemIDListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).removeItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Same property-less variant, for ItemListener callbacks.
		/// </summary>
		private class MyItemEventSource1 : ItemEventSource
		{
			private com.quavavio.starteam.Type m_type;
			private int m_depth;

			internal MyItemEventSource1(Folder parent, com.quavavio.starteam.Type type, int depth) : base(parent)
			{
				m_type = type;
				m_depth = depth;
			}

			internal override void addListener(com.quavavio.starteam.ItemListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).addItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}

			internal override void removeListener(com.quavavio.starteam.ItemListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).removeItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Same property-less variant, for ItemListListener callbacks.
		/// </summary>
		private class MyItemListEventSource1 : ItemListEventSource
		{
			private com.quavavio.starteam.Type m_type;
			private int m_depth;

			internal MyItemListEventSource1(Folder parent, com.quavavio.starteam.Type type, int depth) : base(parent)
			{
				m_type = type;
				m_depth = depth;
			}

			internal override void addListener(com.quavavio.starteam.ItemListListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).addItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}

			internal override void removeListener(com.quavavio.starteam.ItemListListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).removeItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Same property-less variant, for NotificationListener callbacks.
		/// </summary>
		private class MyNotificationEventSource1 : NotificationEventSource
		{
			private com.quavavio.starteam.Type m_type;
			private int m_depth;

			internal MyNotificationEventSource1(Folder parent, com.quavavio.starteam.Type type, int depth) : base(parent)
			{
				m_type = type;
				m_depth = depth;
			}

			internal override void addListener(com.quavavio.starteam.NotificationListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).addItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}

			internal override void removeListener(com.quavavio.starteam.NotificationListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).removeItemListener(L, m_type, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Holds only a depth, which goes to both addFolderListener and removeFolderListener.
		/// </summary>
		private class MyFolderEventSource : FolderEventSource
		{
			private int m_depth;

			internal MyFolderEventSource(Folder parent, int depth) : base(parent)
			{
				m_depth = depth;
			}

			internal override void addListener(com.quavavio.starteam.FolderListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).addFolderListener(L, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}

			internal override void removeListener(com.quavavio.starteam.FolderListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).removeFolderListener(L, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}

		/// <summary>
		/// Same as MyFolderEventSource but for FolderTreeListener objects, which use the same add
		/// and remove methods on the library folder.
		/// </summary>
		private class MyFolderTreeEventSource : FolderTreeEventSource
		{
			private int m_depth;

			internal MyFolderTreeEventSource(Folder parent, int depth) : base(parent)
			{
				m_depth = depth;
			}

			internal override void addListener(com.quavavio.starteam.FolderTreeListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).addFolderListener(L, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}

			internal override void removeListener(com.quavavio.starteam.FolderTreeListener L)
			{
				try
				{
					((com.quavavio.starteam.Folder)((Folder)base.Parent)).removeFolderListener(L, m_depth);
				}
				catch (Throwable t)
				{
					throw Wrapper.Wrap(t);
				}
			}
		}
	}
}
