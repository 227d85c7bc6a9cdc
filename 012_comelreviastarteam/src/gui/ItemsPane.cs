/*
 * A user control that shows a context's items either as an ItemTree or as an ItemGrid, chosen by
 * the context's tree-view flag, with a FilterChooser to pick the filter. setItemsManagerContext
 * copies the context and matches its filter with the FilterAndQueryManager. reconfig then reloads
 * the items through ItemsManager and pushes folder, type, scope and filter into the visible
 * control while trying to keep the selection. Selection events from either control go through
 * table_Changed into m_selection and are raised again. During reconfig they are held back and
 * merged into at most one event. m_changingFilter stops chooser changes made in code from
 * re-entering filterSelectionChanged. Most members read m_context, so a context must be set first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.quavavio.starteam;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.elrevia.starteam.gui.view;
using Type = com.quavavio.starteam.Type;
using View = com.quavavio.starteam.View;
using GroupNode = com.elrevia.starteam.gui.model.GroupNode;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Used to display a list of items.  It can be a tree or a table.
	/// This is container is very flexible and configurable and can be
	/// used in many contexts, including the Attribute Lists dialog box.
	/// </summary>
	public partial class ItemsPane : UserControl, ItemContainer, ICollapsable,
		IViewContext, INewItemContext, ShortcutContainer, IFilteredItems, IFolderSelection,
		IScopable, ILinkSupport, ISearchable
	{
		public virtual event ItemSelectionChangedHandler OnItemSelectionChanged
		{
			add { m_selectionChangedHandlers += value; }
			remove { m_selectionChangedHandlers -= value; }
		}
		private void fireChanged(ItemSelectionChangedEventArgs args)
		//================================================={
		{
			// Events are dropped while m_fireSelectionChanged is false. ResumeSelection raises the
			// net change afterwards.
			if (m_selectionChangedHandlers != null && m_fireSelectionChanged) m_selectionChangedHandlers(this, args);
		} //=========================================================================}

		/// <summary>
		/// Construct a Standard ItemsPane.
		/// </summary>
		public ItemsPane()
		{
			m_handler = new ErrorHandlerImpl(this);
			InitializeComponent();
			// Both controls report to the same handler, so m_selection follows whichever control
			// is visible.
			itemTable.OnItemSelectionChanged += new ItemSelectionChangedHandler(table_Changed);
			itemTree.OnItemSelectionChanged += new ItemSelectionChangedHandler(table_Changed);
			// The manager must be set before resetFromModel, so the chooser fills itself from it.
			m_filterChooser.setFilterAndQueryManager(m_faqManager);
			m_filterChooser.resetFromModel();
			// Attached only after the initial reset, so any index change during that reset reaches
			// no handler here.
			m_filterChooser.SelectedIndexChanged += new EventHandler(filterSelectionChanged);
			itemTable.addGridViewDoubleClickHandler(new EventHandler(handleDoubleClick));
			itemTree.DoubleClick += new EventHandler(handleDoubleClick);
		} //=========================================================================

        private FilterAndQueryManager m_faqManager = new FilterAndQueryManager();

		private ItemsManagerContext m_context = null;
		private ItemsManager    m_manager = new ItemsManager();
		private Items           m_selection = new ItemCollection();
		private FindContext     m_findContext = new FindContext();
		private ItemSelectionChangedHandler m_selectionChangedHandlers = null;

		private bool m_isTree = false;
		/// <summary>
		/// True while code changes the chooser's selection, so filterSelectionChanged ignores those
		/// changes.
		/// </summary>
		private bool m_changingFilter = false;
		private ItemTree itemTree;
		private ItemGrid itemTable;

		private LinkSupport m_linkSupport = LinkSupport.getDefaultLinkSupport();

		private FilterChooser m_filterChooser = new FilterChooser();

		ErrorHandler m_handler;
		private System.ComponentModel.Container components = null;
		private bool m_fireSelectionChanged = true;
		private Items m_oldSelection = null;

		/// <summary>
		/// Records the current selection reference so ResumeSelection can tell whether it changed.
		/// </summary>
		private void SuspendSelection()
		{
			m_fireSelectionChanged = false;
			m_oldSelection = m_selection;
		} //=========================================================================

		/// <summary>
		/// Compared by reference. If reconfig leads to no control event, m_selection is still the
		/// same object and no event is raised. If table_Changed ran several times, one event goes
		/// from the selection before reconfig to the last one.
		/// </summary>
		private void ResumeSelection()
		{
			m_fireSelectionChanged = true;
			Items newSelection = m_selection;
			if (newSelection != m_oldSelection) fireChanged(new ItemSelectionChangedEventArgs(m_oldSelection, newSelection));
		} //=========================================================================


		private void filterSelectionChanged(object source, EventArgs e)
		{
			// Events caused by code changing the chooser are skipped. So is a null selected
			// filter.
			if (m_changingFilter) return;
			Filter filter = m_filterChooser.getSelectedFilter();
			if (filter != null)
			{
				m_context.setFilter(filter);
				// A new filter collapses the display rather than restoring selection and
				// expansion.
				this.reconfig(true, false, null);
			}
		} //=========================================================================

		private void fixContextMenu(object source, EventArgs e)
		{
			// Runs on each popup, so item enablement reflects the state at the moment the menu
			// opens.
			if (source is Menu) OpMenuItem.fixEnablement((Menu)source);
		} //=========================================================================

		public virtual LinkSupport getLinkSupport() { return m_linkSupport; }

		public virtual FilterAndQueryManager getFilterAndQueryManager() { return m_faqManager; }

		/// <summary>
		/// A new menu is built for the context's item type on every call. The old menu is disposed
		/// only after the new one is installed. A null context leaves no menu.
		/// </summary>
		private void setContextMenu()
		{
			ContextMenu oldmenu = this.ContextMenu;
			if (m_context == null)
				this.ContextMenu = null;
			else
			{
				DotNetMenuBuilder builder = new DotNetMenuBuilder(this, m_handler);
				ContextMenu newmenu = builder.startContextMenu();
				newmenu.Popup += new EventHandler(fixContextMenu);
				DefaultMenus.buildItemListContextMenu(builder, m_context.getType());
				this.ContextMenu = newmenu;
			}
			if (oldmenu != null) oldmenu.Dispose();
		} //=========================================================================

		/// <summary>
		/// Retrieve the selection.  This method never returns null.  The minimum
		/// item count is zero, meaning that the selection can very well be empty.
		/// </summary>
		public virtual Items getItemSelection() { return m_selection; }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
				ContextMenu old = this.ContextMenu;
				this.ContextMenu = null;
				if (old != null) old.Dispose();
				// The manager is detached from the chooser before the chooser is disposed.
				m_filterChooser.setFilterAndQueryManager(null);
				m_filterChooser.Dispose();
				m_filterChooser = null;
			}
			base.Dispose(disposing);
		} //=========================================================================

		/// <summary>
		/// Both controls are docked to fill the same area. setItemsManagerContext later shows only
		/// one of them.
		/// </summary>
		private void InitializeComponent()
		{
			this.itemTree = new ItemTree();
			this.itemTable = new ItemGrid();
			itemTable.setItemsPane(this);
			this.SuspendLayout();

			// 
			// itemTree
			// 
			this.itemTree.Dock = DockStyle.Fill;
			this.itemTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.itemTree.Location = new System.Drawing.Point(0, 0);
			this.itemTree.Name = "itemTree";
			this.itemTree.setSelectedItem(null);
			this.itemTree.Size = new System.Drawing.Size(10, 10);
			this.itemTree.TabIndex = 0;
			this.itemTree.Visible = false;
			// 
			// itemTable
			// 
			this.itemTable.Dock = DockStyle.Fill;
			this.itemTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.itemTable.Location = new System.Drawing.Point(0, 0);
			this.itemTable.Name = "itemTable";
			this.itemTable.Size = new System.Drawing.Size(10, 10);
			this.itemTable.TabIndex = 0;
			this.itemTree.Visible = true;
			// 
			// ItemsPane
			// 
			this.Controls.Add(this.itemTree);
			this.Controls.Add(this.itemTable);
			this.Name = "ItemsPane";
			this.Size = new System.Drawing.Size(10, 10);
			this.ResumeLayout(false);
		} //=========================================================================

		/// <summary>
		/// Gets the ItemsManagerContext value.
		/// </summary>
		/// <returns>
		/// Returns the context value.
		/// </returns>
		public virtual ItemsManagerContext getItemsManagerContext()
		{
			return m_context;
		} //=========================================================================

		/// <summary>Sets the ItemsManagerContext</summary>
		/// <param name="value">The ItemsManagerContext to set.</param>
		/// <returns>Method does not return a value.</returns>
		public virtual void setItemsManagerContext(ItemsManagerContext value)
		{
			// The old view kind and the first selected item are captured before the context is
			// replaced, so reconfig can carry the selection across a switch between tree and
			// table.
			bool oldValue = m_isTree;
			Items selection = this.getSelectedItems();
			Item selected = null;
			if (selection != null && selection.size() > 0)
				selected = selection.getAt(0);

			// A null context clears the menu and returns without reconfig, so the controls keep
			// their last content.
			if (value == null)
			{
				m_context = null;
				this.setContextMenu();
				return;
			}
			else
			{
				//make a copy.  this means that changes we make to the
				//filter below do not modify the caller's filter.
				m_context = new ItemsManagerContext(value);
				m_isTree = value.isTreeView();
				itemTree.Visible = m_isTree;
				itemTable.Visible = !m_isTree;
			}

			//the filter chooser must be set up with the items manager context
			m_faqManager.setType(m_context.getType());
			m_filterChooser.resetFromModel();

			try
			{
				// Set so that selectFilter below does not trigger filterSelectionChanged and a
				// second reconfig. The finally block resets it even if the lookup throws.
				m_changingFilter = true;

				//lookup the filter object corresponding to the starting filter.
				//this handles the situation where the starting filter might
				//be a stale snapshot of the user-defined filter.
				Filter filter = m_context.getFilter();
				if (filter != null)
				{
					// The manager's filter found by ID replaces both the chooser's selection and
					// the context's filter.
					filter = m_faqManager.getFilter(filter.getID());
					m_filterChooser.selectFilter(filter);
					m_context.setFilter(filter);
				}
			}
			finally
			{
				m_changingFilter = false;
			}

			// changedViewType is true only when the flag flipped. For example, going from table to
			// tree passes the table's first selected item, so the tree can select it.
			this.reconfig(false, (oldValue != m_isTree), selected);
		} //=========================================================================

		/// <summary>
		/// Handle an Item click event from one of the embodiments.
		/// </summary>
		private void table_Changed(object o, ItemSelectionChangedEventArgs e)
		{
			// Stores the new selection before raising the event again with the pane as sender.
			m_selection = e.getNewSelection();
			this.fireChanged(e);
		} //=========================================================================

		public virtual void refresh(bool collapse)
		{
			this.reconfig(collapse, false, null);
		} //=========================================================================


		private void reconfig(bool collapse, bool changedViewType, Item oldSelection)
		{

			SuspendSelection();
			try
			{
				// The manager is given the current context each time. The fetched items are used
				// by the table branch, while the tree gathers its own.
				m_manager.setContext(m_context);
				Items items = m_manager.getItems();

				if (m_isTree)
				{
					Item oldItem = itemTree.getSelectedItem();
					itemTree.BeginUpdate();
					try
					{
						// Each of the four setters below calls refreshTree when its value changes,
						// so they are bracketed by SuspendTreeRefresh and ResumeTreeRefresh.
						itemTree.SuspendTreeRefresh();
						itemTree.setFolder(m_context.getFolder());
						itemTree.setItemType(m_context.getType());
						itemTree.setFullScope(m_context.getFullScope());
						itemTree.setFilter(m_context.getFilter());
						itemTree.ResumeTreeRefresh();
					}
					finally
					{
						itemTree.EndUpdate();
					}

					// The ID comes from the item passed in after a view switch, or from the tree's
					// own previous selection otherwise. For example, switching from a table with
					// item 42 selected gives 42. With no selection the ID is -1, findItemByID
					// returns null, and nothing is selected. Matching by ID lets the item be found
					// again among the items gathered by the rebuild.
					int itemID = -1;
					if (changedViewType)
						itemID = (oldSelection != null) ? oldSelection.getItemID() : -1;
					else
						itemID = (oldItem != null) ? oldItem.getItemID() : -1;

					Item newItem = itemTree.findItemByID(itemID);
					if (newItem != null)
						itemTree.setSelectedItem(newItem);
				}
				else
				{
					itemTable.BeginUpdate();
					try
					{
						//get the selected objects
						object selectedObjects = itemTable.getSelectedRowObjects();
						//get the expanded groups
						object expandedGroups = itemTable.getExpandedGroupNodes();
						//refresh the table
						itemTable.setItems(items);
						itemTable.setFilter(m_context.getFilter());
						// When collapsing, the previous selection and group expansion are
						// discarded.
						if (!collapse)
						{
							//display the selection that was appropriate before.
							itemTable.selectRowObjects(selectedObjects);
							//expand any previously expanded groups
							itemTable.expandGroupNodes(expandedGroups);
						}
						// After a switch from the tree, the single item from the tree becomes the
						// table's selection.
						if (changedViewType && oldSelection != null)
						{
							ItemCollection newSelection = new ItemCollection();
							newSelection.add(oldSelection);
							itemTable.setSelectedItems(newSelection);
						}
					}
					finally
					{
						itemTable.EndUpdate();
					}
					// Scrolling happens after EndUpdate, once the table holds the new rows.
					itemTable.scrollToFirstSelection();
				}
				// Rebuilt each time because the context's item type may have changed.
				this.setContextMenu();
			}
			finally
			{
				// In a finally block, so selection events are re-enabled even if reconfig throws.
				ResumeSelection();
			}
		} //=========================================================================

		public virtual Items getSelectedItems()
		{
			return getItemSelection();
		} //=========================================================================

		public virtual Items getAllItems()
		{
			return m_manager.getItems();
		} //=========================================================================

		public virtual void expandAll()
		{
			if (m_isTree)
				itemTree.ExpandAll();
			else
				itemTable.ExpandAll();
		} //=========================================================================

		public virtual void collapseAll()
		{
			if (m_isTree)
				itemTree.CollapseAll();
			else
				itemTable.CollapseAll();
		} //=========================================================================

		public virtual void selectAll()
		{
			// The tree selects one node at a time, so select-all applies only to the table.
			if (m_isTree)
				return;
			itemTable.selectAll();
		} //=========================================================================

		public virtual GroupNode[] getCurrentGrouping()
		{
			// Grouping nodes exist only in the table view.
			if (m_isTree)
				return null;
			return itemTable.getCurrentGrouping();
		} //=========================================================================

		public virtual Folder getFolder()
		{
			return m_context.getFolder();
		} //=========================================================================

		public virtual Type getType()
		{
			return m_context.getType();
		} //=========================================================================

		public virtual void itemsAdded(Items items)
		{
			// The argument is not used; the whole display is reloaded, keeping selection and
			// expansion.
			this.reconfig(false, false, null);
		} //=========================================================================

		public virtual void itemsRemoved(Items items)
		{
			this.reconfig(false, false, null);
		} //=========================================================================

		public virtual void refreshProperties(Items items)
		{
			// The manager refreshes the properties first; the tree then updates its node UI and
			// the whole pane repaints.
			m_manager.refreshProperties(items);
			if (m_isTree)
				itemTree.updateNodeUI();
            else
            {
				itemTable.BeginUpdate();
				itemTable.EndUpdate();
            }
			this.Refresh();
		} //=========================================================================

		public virtual View getView()
		{
			if (m_manager != null)
			{
				Items items = m_manager.getItems();
				// The view is taken from the first item. It is null when there are no items.
				if (items != null && items.size() > 0)
					return items.getAt(0).getView();
			}
			return null;
		} //=========================================================================

		public virtual void notifyProcessItemChanged()
		{
			//do nothing - we never show process items
		} //=========================================================================

		public virtual bool isFullScope()
		{
			return m_context.getFullScope();
		} //=========================================================================

		public virtual bool isListComponent()
		{
			return !m_isTree;
		} //=========================================================================

		public virtual Filter getFilter()
		{
			// The visible control's filter is preferred, with the context's filter as a fallback.
			Filter theFilter = null;
			if (m_isTree)
				theFilter = itemTree.getFilter();
			else
				theFilter = itemTable.getFilter();

			if (theFilter == null)
				theFilter = m_context.getFilter();
			return theFilter;
		} //=========================================================================

		public virtual void filterChanged()
		{
			// The visible control's filter is copied into the context before reloading, so the
			// reload uses it.
			if (m_isTree)
				m_context.setFilter(itemTree.getFilter());
			else
				m_context.setFilter(itemTable.getFilter());

			this.reconfig(false, false, null);
			this.refreshFilterChooser();
		} //=========================================================================

		public virtual void selectItems(Items items)
		{
			if (m_isTree)
			{
				// The tree can show one selected item, so only the first item is used. Null or
				// empty input leaves the tree unchanged.
				if (items != null && items.size() > 0)
					itemTree.setSelectedItem(items.getAt(0));
			}
			else
				itemTable.selectItems(items);
		} //=========================================================================

		public virtual void setSelectedItems(Items items)
		{
			if (m_isTree)
			{
				if (items != null && items.size() > 0)
					itemTree.setSelectedItem(items.getAt(0));
			}
			else
				itemTable.setSelectedItems(items);
		} //=========================================================================

		public virtual bool getAllowsMultiSelect()
		{
			return !m_isTree;
		} //=========================================================================

		public virtual Type getItemType()
		{
			return m_context.getType();
		} //=========================================================================

		public virtual void setFullScope(bool val)
		{
			bool oldValue = m_context.getFullScope();
			// Only a real change of scope causes a reload.
			if (val != oldValue)
			{
				m_context.setFullScope(val);
				this.reconfig(false, false, null);
			}
		} //=========================================================================

		/// <summary>
		/// Get the findContext.  Called by an embedded view.
		/// </summary>
		public virtual FindContext getFindContext() { return m_findContext; }

		public virtual void resetCurrentFilter()
		{
			Filter filter = getFilter();
			// After the reset, the filter is fetched again by ID, so the pane and chooser use the
			// manager's object.
			m_faqManager.resetFilter(filter);
			filter = m_faqManager.getFilter(filter.getID());
			this.setFilter(filter);
			this.refreshFilterChooser();
		} //=========================================================================

		private void setFilter(Filter filter)
		{
			try
			{
				// Guards the chooser change below, so filterSelectionChanged does not run a second
				// reconfig.
				m_changingFilter = true;
				m_context.setFilter(filter);
				m_filterChooser.selectFilter(filter);
				this.reconfig(true, false, null);
			}
			finally
			{
                m_changingFilter = false;
            }
		} //=========================================================================

		/// <summary>
		/// Changing the name or the public flag creates a new filter, after a case-insensitive
		/// check against filters with the same public flag. For example, saving "open tasks" as
		/// public when a public "Open Tasks" exists shows a warning and returns before the chooser
		/// is refreshed. With the name and flag unchanged, the existing filter is updated in place.
		/// </summary>
		public virtual void saveCurrentFilter()
		{
			Filter filter = getFilter();
			FilterNameComponent comp = new FilterNameComponent();
			comp.setName(filter.getName());
			comp.setPublic(filter.isPublic());
			Type itemType = filter.getType();
			if (DialogUtils.showOKCancel(comp, this,
				Res.getString(ResIDs.SAVE_CURRENT_SETTINGS_TITLE), comp))
			{
				string name =  comp.getName();
				bool thePublic =  comp.isPublic();

				string oldName = filter.getName();
				bool oldPublic = filter.isPublic();

				if (!name.Equals(oldName) || thePublic != oldPublic)
				{
					//do a case insensitve test to look for matching filters
					foreach (Filter test in m_faqManager.getFilters())
					{
						if (name.ToLower().Equals(test.getName().ToLower()) &&
							thePublic == test.isPublic())
						{
							UserInput.showWarning(m_handler,
								Res.getString(ResIDs.FILTER_WITH_NAME_EXISTS_WARNING_MSG));
							return;
						}
					}
					//note: even though we are creating a new filter (to rename a
					//filter you can only create a new filter), we still want to
					//copy the context from the old one.
					
					int context = 1;
					
					if (SDKTypeUtils.isFile(itemType))
						context = filter.getContext();

					Filter newFilter = new Filter(itemType, name, context, thePublic);
					
					newFilter.setColumnInfo(filter.getColumnInfo());

					newFilter.setGroupSortInfo(filter.getGroupSortInfo());
					newFilter.setQueryID(filter.getQueryID());

					//update so that it becomes a user-defined query
					newFilter.update();

					// The ID is read after update. The old filter is then reset in the manager,
					// and the new one is fetched by that ID.
					int id = newFilter.getID();

					m_faqManager.resetFilter(filter);
					newFilter = m_faqManager.getFilter(id);

					setFilter(newFilter);
				} //end query test

				//in any case, when we resave a query the context and the
				//other stuff could have changed so update it
				else
					filter.update();
			} //end if they clicked ok
			this.refreshFilterChooser();
		} //=========================================================================

		public virtual FilterChooser getFilterChooser()
		{
			return m_filterChooser;
		} //=========================================================================

		public virtual void refreshFilterChooser()
		{
			m_filterChooser.Refresh();
		} //=========================================================================

		/// <summary>
		/// Each column's property ID is resolved through the filter's type. With no filter or no
		/// column info, the result is an empty array.
		/// </summary>
		public virtual Property[] getDisplayProperties()
		{
			Filter filter = getFilter();
			if (filter != null)
			{
				ColumnInfo[] columns = filter.getColumnInfo();
				if (columns != null)
				{
					Type ptype = filter.getType();
					Property[] result = new Property[columns.Length];
					for (int i = 0; i < columns.Length; i++)
						result[i] = ptype.propertyForPID(columns[i].getPropertyID());
					return result;
				}
			}
			return new Property[0];
		} //=========================================================================

		/// <summary>
		/// Called by the ItemGrid programmatically to create the column header menu
		/// with the actions in Show and Sort submenu.
		/// </summary>
		public virtual System.Windows.Forms.ContextMenu createColumnHeaderMenu()////////////
		//////////////////////////////////////////////////////////////////////////////////////
		{
			// A new menu is built on each call and not kept by the pane, unlike the menu
			// setContextMenu installs and later disposes.
			DotNetMenuBuilder builder = new DotNetMenuBuilder(this, m_handler);
			ContextMenu newmenu = builder.startContextMenu();
			newmenu.Popup += new System.EventHandler(this.fixContextMenu);
			DefaultMenus.buildItemListColumnHeaderMenu(builder, m_context.getType());

			return newmenu;
		}
	}
} // end of namespace com.elrevia.starteam.gui
