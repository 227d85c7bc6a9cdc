namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
	using com.quavavio.starteam;
	using Throwable = java.lang.Throwable;

	/// <summary>
	/// Maintains a collection of <see cref="Item">Items</see>.<p>
	/// Items are ordered by folder and added to the collection in sorted order.</p>
	/// </summary>
	public class ItemListManager : IWrapper
	{
		/// <summary>
		/// Never null once constructed through Wrap; the wrapper-taking constructor below always
		/// builds a fresh SDK object.
		/// </summary>
		private com.quavavio.starteam.ItemListManager m_impl = null;

		public ItemListManager(com.quavavio.starteam.ItemListManager impl)
		{
			this.m_impl = impl;
		}

		/// <summary>
		/// Returns null for a null SDK object so optional results pass through without a check at
		/// each call site.
		/// </summary>
		static public ItemListManager Wrap(com.quavavio.starteam.ItemListManager impl)
		{
			return (impl != null) ? new ItemListManager(impl) : null;
		}

		/// <summary>
		/// The cast goes through the implicit operator below, so the SDK object is returned and not
		/// this wrapper.
		/// </summary>
		Object IWrapper.Unwrap()
		{
			return (com.quavavio.starteam.ItemListManager) this;
		}

		public override string ToString()
		{
			return this.m_impl.ToString();
		}

		/// <summary>
		/// Two wrappers are equal when their SDK objects are equal, so separate wrappers of one SDK
		/// list compare equal.
		/// </summary>
		public override bool Equals(Object obj)
		{
			ItemListManager that = obj as ItemListManager;
			return (that != null) && this.m_impl.Equals((com.quavavio.starteam.ItemListManager) that);
		}

		/// <summary>
		/// Hashes the SDK object so that the hash agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return this.m_impl.GetHashCode();
		}

		/// <summary>
		/// Null maps to null, so a missing wrapper can be passed straight to SDK calls that take
		/// null.
		/// </summary>
		static public implicit operator com.quavavio.starteam.ItemListManager(ItemListManager arg)
		{
			return (arg != null) ? arg.m_impl : null;
		}

		/// <summary>
		/// Construct an ItemListManager.
		/// </summary>
		/// <param name="type">The type of <see cref="Item"/> to be tracked by this ItemListManager.</param>
		/// <param name="folders">The folders from which the <see cref="Item">Items</see> are drawn.</param>
		public ItemListManager(Type type, FolderListManager folders)
		{
			// Both arguments are unwrapped through their implicit operators before the SDK
			// constructor is called.
			this.m_impl = new com.quavavio.starteam.ItemListManager((com.quavavio.starteam.Type) type, (com.quavavio.starteam.FolderListManager) folders);
		}

		/// <summary>
		/// Return the <see cref="Item"/> corresponding to the visible line (for GUI interface).
		/// </summary>
		/// <param name="line">The line (in a GUI context).</param>
		/// <returns>The corresponding item.</returns>
		public virtual Item GetItemAtLine(int line)
		{
			// Each SDK call is wrapped so Java throwables surface as .NET exceptions through
			// Wrapper.Wrap; the same pattern repeats in every member below.
			try { return Item.Wrap(this.m_impl.getItemAtLine(line)); }
			catch (Throwable x) { throw Wrapper.Wrap(x); }
		}

		/// <summary>
		/// Return the group node corresponding to a visible line (for GUI interface).
		/// </summary>
		/// <param name="line">The line (in a GUI context).</param>
		/// <returns>The corresponding group node.</returns>
		public virtual GroupNode GetGroupNodeAtLine(int line)
		{
			try { return GroupNode.Wrap(this.m_impl.getGroupNodeAtLine(line)); }
			catch (Throwable x) { throw Wrapper.Wrap(x); }
		}

		/// <summary>
		/// Is a particular line currently a group node?  If false, should be an item node (unless the line is out of bounds).
		/// </summary>
		/// <param name="line">The line.</param>
		public virtual bool IsGroupNodeAtLine(int line)
		{
			try { return this.m_impl.isGroupNodeAtLine(line); }
			catch (Throwable x) { throw Wrapper.Wrap(x); }
		}

		/// <summary>
		/// Use a query to select the <see cref="Elrevia.StarTeam.Item">Items</see> from this ItemListManager.
		/// </summary>
		public virtual ItemCollection SelectByQuery(Query query)
		{
			// The query is passed through Query and then cast to the SDK QueryInfo, so it has to
			// be convertible along that path.
			try { return (ItemCollection) new ItemsAdapter(this.m_impl.selectByQuery((com.quavavio.starteam.QueryInfo) (Query) query)); }
			catch (Throwable x) { throw Wrapper.Wrap(x); }
		}


		/// <summary>
		/// Use a label to select the <see cref="Elrevia.StarTeam.Item">Items</see> from this ItemListManager.
		/// </summary>
		public virtual ItemCollection SelectByLabel(Label label)
		{
			try { return (ItemCollection) new ItemsAdapter(this.m_impl.selectByLabel((com.quavavio.starteam.Label) (Label) label)); }
			catch (Throwable x) { throw Wrapper.Wrap(x); }
		}

		/// <summary>
		/// Remove references from the ItemListManager.  DEBUGGING ONLY.
		/// </summary>
		public virtual void Discard()
		{
			try { this.m_impl.discard(); }
			catch (Throwable x) { throw Wrapper.Wrap(x); }
		}

		/// <summary>
		/// Invalidate the ItemListManager, thus forcing it to re-fetch and redraw the Items.
		/// </summary>
		public virtual void Refresh()
		{
			try { this.m_impl.refresh(); }
			catch (Throwable x) { throw Wrapper.Wrap(x); }
		}

		/// <summary>
		/// Find a single <see cref="Elrevia.StarTeam.Item">Item</see>.
		/// </summary>
		/// <param name="itemID">The ID of the item to find.</param>
		/// <returns>The <c>Item</c>, or null if not found.</returns>
		/// <remarks>By convention, the ID of an <see cref="ItemGroup"/> is 0.</remarks>
		public virtual Item FindItem(int itemID)
		{
			try { return Item.Wrap(this.m_impl.findItem(itemID)); }
			catch (Throwable x) { throw Wrapper.Wrap(x); }
		}
		
		/// <summary>
		/// Get items by folder.
		/// </summary>
		/// <param name="folder">The folder from which to get items.</param>
		/// <param name="bDescendants">Set true if descendant folders should be included.</param>
		/// <returns>The result set.</returns>
		public virtual ItemCollection GetItemsForFolder(Folder folder, bool bDescendants)
		{
			// The result array is adapted as an ItemsAdapter and exposed as an ItemCollection.
			try { return (ItemCollection) new ItemsAdapter(this.m_impl.getItemsForFolder((com.quavavio.starteam.Folder) folder, bDescendants)); }
			catch (Throwable x) { throw Wrapper.Wrap(x); }
		}

		/// <summary>
		/// Get the unique ID of an item.
		/// </summary>
		public virtual int GetItemID(Item item)
		{
			try { return this.m_impl.getItemID((com.quavavio.starteam.Item) item); }
			catch (Throwable x) { throw Wrapper.Wrap(x); }
		}

		/// <summary>
		/// If this is true, then the data cached in this instance is stale and should be refreshed.
		/// </summary>
		public bool IsRefreshRequired
		{
			get {
				try { return this.m_impl.isRefreshRequired(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Get / Set the current filter.
		/// </summary>
		public Filter Filter
		{
			get {
				try { return Filter.Wrap(this.m_impl.getFilter()); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}

			set {
				try {
					// The filter is unwrapped first; a null filter reaches the SDK as null.
					this.m_impl.setFilter((com.quavavio.starteam.Filter) value);
				}
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Get the full display of the Items in this collection that are tracked by this instance.
		/// </summary>
		/// <returns>An array of strings representing the cached display.</returns>
		public string[] FullDisplay
		{
			get {
				// The SDK string array is cast straight to a .NET string array.
				try { return (string[]) this.m_impl.getFullDisplay(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Get the values that will ever be cached by current Filter.
		/// </summary>
		public PropertyCollection AllCachedProperties
		{
			get {
				try { return PropertyCollection.Wrap(this.m_impl.getAllCachedProperties()); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}


		/// <summary>
		/// Get / Set the extra values that will be cached for the Items.
		/// </summary>
		/// <remarks>
		/// The set method must be explicitly called to cache an additional collection of values.
		/// </remarks>
		public PropertyCollection ExtraCachedProperties
		{
			get {
				try { return PropertyCollection.Wrap(this.m_impl.getExtraCachedProperties()); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}

			set {
				try {
					// The collection is converted to an SDK Property array through its conversion
					// operator.
					this.m_impl.setExtraCachedProperties((com.quavavio.starteam.Property[]) value);
				}
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Get the underlying <see cref="Elrevia.StarTeam.FolderListManager">FolderListManager</see> for the item collection.
		/// </summary>
		public FolderListManager FolderListManager
		{
			get {
				try { return FolderListManager.Wrap(this.m_impl.getFolderListManager()); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Return the # of lines that are displayed.  (For GUI use only!)
		/// </summary>
		public int VisibleLines
		{
			get {
				try { return this.m_impl.getVisibleLines(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Returns the entire set of <see cref="Elrevia.StarTeam.Item">Items</see> in this ItemListManager.
		/// </summary>
		public ItemCollection Items
		{
			get {
				try { return (ItemCollection) new ItemsAdapter(this.m_impl.getItems()); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Get the Type of Items in this collection.
		/// </summary>
		public Type Type
		{
			get {
				try { return Elrevia.StarTeam.Type.Wrap(this.m_impl.getType()); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Return true if the items are grouped.
		/// </summary>
		/// <remarks>
		/// See also <c>ItemGroups</c>.
		/// </remarks>
		public bool IsGrouped
		{
			get {
				try { return this.m_impl.isGrouped(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Returns a <c>GroupNodeCollection</c> consisting of all the <c>Elrevia.StarTeam.ItemGroup</c> instances defined for this collection.
		/// </summary>
		public GroupNodeCollection ItemGroups
		{
			get {
				try { return GroupNodeCollection.Wrap(this.m_impl.getItemGroups()); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Get the values which are cached by the filter of this list.
		/// </summary>
		public PropertyCollection CachedPropertiesForFilter
		{
			get {
				try { return PropertyCollection.Wrap(this.m_impl.getCachedPropertiesForFilter()); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Returns true is folders in this ItemListManager are filtered for user visibility.
		/// </summary>
		public bool UserVisibleFoldersOnly
		{
			get {
				try { return this.m_impl.getUserVisibleFoldersOnly(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}

			set {
				try { this.m_impl.setUserVisibleFoldersOnly(value); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		/// <summary>
		/// Each call returns a new event source bound to this manager, not a shared one.
		/// </summary>
		public ItemIDEventSource NewItemIDEventSource()
		{
			return new MyItemIDEventSource(this);
		}

		public ItemEventSource NewItemEventSource()
		{
			return new MyItemEventSource(this);
		}

		public ItemListEventSource NewItemListEventSource()
		{
			return new MyItemListEventSource(this);
		}

		public NotificationEventSource NewNotificationEventSource()
		{
			return new MyNotificationEventSource(this);
		}

		private class MyItemIDEventSource : ItemIDEventSource
		{
			internal MyItemIDEventSource(ItemListManager parent) : base(parent) { }

			internal override void addListener(com.quavavio.starteam.ItemIDListener L)
			{
				// All four event sources register with the same addItemListener call, cast to
				// IItemListener; only the listener type they accept differs.
				try { ((com.quavavio.starteam.ItemListManager) (ItemListManager) this.Parent).addItemListener((com.quavavio.starteam.IItemListener) L); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}

			internal override void removeListener(com.quavavio.starteam.ItemIDListener L)
			{
				// Removal has to be given the same listener object that was added.
				try { ((com.quavavio.starteam.ItemListManager) (ItemListManager) this.Parent).removeItemListener((com.quavavio.starteam.IItemListener) L); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		private class MyItemEventSource : ItemEventSource
		{
			internal MyItemEventSource(ItemListManager parent) : base(parent) { }

			internal override void addListener(com.quavavio.starteam.ItemListener L)
			{
				try { ((com.quavavio.starteam.ItemListManager) (ItemListManager) this.Parent).addItemListener((com.quavavio.starteam.IItemListener) L); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}

			internal override void removeListener(com.quavavio.starteam.ItemListener L)
			{
				try { ((com.quavavio.starteam.ItemListManager) (ItemListManager) this.Parent).removeItemListener((com.quavavio.starteam.IItemListener) L); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		private class MyItemListEventSource : ItemListEventSource
		{
			internal MyItemListEventSource(ItemListManager parent) : base(parent) { }

			internal override void addListener(com.quavavio.starteam.ItemListListener L)
			{
				try { ((com.quavavio.starteam.ItemListManager) (ItemListManager) this.Parent).addItemListener((com.quavavio.starteam.IItemListener) L); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}

			internal override void removeListener(com.quavavio.starteam.ItemListListener L)
			{
				try { ((com.quavavio.starteam.ItemListManager) (ItemListManager) this.Parent).removeItemListener((com.quavavio.starteam.IItemListener) L); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		private class MyNotificationEventSource : NotificationEventSource
		{
			internal MyNotificationEventSource(ItemListManager parent) : base(parent) { }

			internal override void addListener(com.quavavio.starteam.NotificationListener L)
			{
				try { ((com.quavavio.starteam.ItemListManager) (ItemListManager) this.Parent).addItemListener((com.quavavio.starteam.IItemListener) L); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}

			internal override void removeListener(com.quavavio.starteam.NotificationListener L)
			{
				try { ((com.quavavio.starteam.ItemListManager) (ItemListManager) this.Parent).removeItemListener((com.quavavio.starteam.IItemListener) L); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		//----------------------------------------------------
		// Initialisation
		//----------------------------------------------------
		static ItemListManager()
		{
			SDKWrapper.Init();
		}
	}
}
