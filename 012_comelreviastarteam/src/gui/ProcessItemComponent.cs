/*
 * Shows a panel where the user picks one process item from tabs, one tab per supported item type.
 * setServer builds each tab's ItemsTable and its ProcessItemInfo model and stores both in two
 * hashtables keyed by the tab's display text, which getSelectedType reads back from the selected
 * tab. Three radio buttons switch the selected tab's model between linked, permitted and assigned
 * items. Changing tabs applies the current radio choice to the new tab's model. isValidInput
 * checks the single selected item and, if it is valid, stores it for getProcessItem.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using java.util;

using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;

using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	public class ProcessItemComponent : FormLayoutPanel, InputValidator
	{
		private TabControl m_itemsTab;
		private RadioButton m_linked;
		private RadioButton m_permitted;
		private RadioButton m_assigned;
		/// <summary>
		/// Maps tab display text to that tab's ProcessItemInfo; stays null until setServer runs,
		/// and setItems and setAllowLinkItems test that before pushing values into the models.
		/// </summary>
		private Hashtable m_processInfo;
		/// <summary>
		/// Maps the same display-text keys to the ItemsTable on each tab; if two types share a
		/// display name, the later put replaces the earlier entry.
		/// </summary>
		private Hashtable m_tables;
		private Server m_server;
		private Items m_items;
		/// <summary>
		/// Set only by a successful isValidInput; null until then.
		/// </summary>
		private Item m_processItem;
		/// <summary>
		/// Copied into each model when it is built, and decides in initialSelect whether the linked
		/// radio is enabled.
		/// </summary>
		private bool m_linkItems;
		private ErrorHandlerImpl m_handler;

		public ProcessItemComponent()
		{
			m_server = null;
			m_items = null;
			m_processItem = null;
			m_linkItems = false;
			m_handler = new ErrorHandlerImpl(this);

			// InitializeComponent creates the controls and names them before the constraint string
			// below refers to them by those names.
			InitializeComponent();
			
			//
			// Layout
			//
			setConstraints("m_linked.left=form.left,m_linked.top=form.top," +
						   "m_permitted.left=m_linked.right,m_permitted.top=form.top," +
						   "m_assigned.left=m_permitted.right,m_assigned.top=form.top," +
						   "m_itemsTab.left=form.left,m_itemsTab.right=form.right," +
						   "m_itemsTab.top=m_linked.bottom+12,m_itemsTab.bottom=form.bottom");
						   
			//
			// Tab order
			//
			TabOrder.setTabOrder("m_linked, m_permitted, m_assigned, m_itemsTab", this);
		}
		
		/// <summary>
		/// Clears all tabs and builds both maps again, so a second call discards the earlier
		/// tables. Each new model takes the current m_items and m_linkItems, so setItems and
		/// setAllowLinkItems may be called before or after this.
		/// </summary>
		public virtual void setServer(Server server)
		{
			m_server = server;
			m_itemsTab.Controls.Clear();

			//
			// Build tables and info
			//
			
			m_processInfo = new Hashtable();
			m_tables = new Hashtable();
			TypeNames names = m_server.getTypeNames();
			com.quavavio.starteam.Type type = null;
			// Types the server does not support get no tab; the tabs come in the order change
			// request, task, requirement. Only this block adds the context menu and an explicit
			// table size.
			if (m_server.isTypeSupported(names.CHANGEREQUEST))
			{
				type = m_server.typeForName(names.CHANGEREQUEST);
				ItemsTable table = new ItemsTable(this);
				ProcessItemInfo info = new ProcessItemInfo();
				info.initFromType(type);
				info.setItems(m_items);
				info.setLinked(m_linkItems);
				table.setInfoModel(info);
				table.fireStructureChanged();
				table.Name = "table";
				table.addGridViewDoubleClickHandler(new EventHandler(dblClicked));
				table.Size = new Size(300,800);
				addContextMenu(table);

				String displayType = SDKDisplayNames.getTypeDisplayName(type);
				TabPage page = new TabPage();
				page.Name = "page";
				page.Text = displayType;
				page.Controls.Add(table);
				m_itemsTab.Controls.Add(page);
				layoutControl(page, "table.left=form.left+6,table.right=form.right+6," +
								   "table.top=form.top+12,table.bottom=form.bottom-6");
				
				// The key is the same text given to page.Text, so getSelectedType's result finds
				// this table and model.
				m_tables.put(displayType, table);
				m_processInfo.put(displayType, info);
			}
			if (m_server.isTypeSupported(names.TASK))
			{
				type = m_server.typeForName(names.TASK);
				ItemsTable table = new ItemsTable(this);
				ProcessItemInfo info = new ProcessItemInfo();
				info.initFromType(type);
				info.setItems(m_items);
				info.setLinked(m_linkItems);
				table.setInfoModel(info);
				table.fireStructureChanged();
				table.Name = "table";
				table.addGridViewDoubleClickHandler(new EventHandler(dblClicked));

				String displayType = SDKDisplayNames.getTypeDisplayName(type);
				TabPage page = new TabPage();
				page.Name = "page";
				page.Text = displayType;
				page.Controls.Add(table);
				m_itemsTab.Controls.Add(page);
				layoutControl(page, "table.left=form.left+6,table.right=form.right+6," +
								   "table.top=form.top+12,table.bottom=form.bottom-6");
				
				m_tables.put(displayType, table);
				m_processInfo.put(displayType, info);
			}			
			if (m_server.isTypeSupported(names.REQUIREMENT))
			{
				type = m_server.typeForName(names.REQUIREMENT);
				ItemsTable table = new ItemsTable(this);
				ProcessItemInfo info = new ProcessItemInfo();
				info.initFromType(type);
				info.setItems(m_items);
				info.setLinked(m_linkItems);
				table.setInfoModel(info);
				table.fireStructureChanged();
				table.Name = "table";
				table.addGridViewDoubleClickHandler(new EventHandler(dblClicked));

				String displayType = SDKDisplayNames.getTypeDisplayName(type);
				TabPage page = new TabPage();
				page.Name = "page";
				page.Text = displayType;
				page.Controls.Add(table);
				m_itemsTab.Controls.Add(page);
				layoutControl(page, "table.left=form.left+6,table.right=form.right+6," +
								   "table.top=form.top+12,table.bottom=form.bottom-6");
				
				m_tables.put(displayType, table);
				m_processInfo.put(displayType, info);
			}

			m_itemsTab.SelectedIndex = 0;
			// Sets the starting radio choice for the selected tab; this has an effect only once
			// items have been supplied.
			initialSelect();
		}

		/// <summary>
		/// Opens the editor for the single selected item, wrapped in a one-element collection and
		/// opened at index 0; the dialog is disposed after its modal run ends.
		/// </summary>
		private void dblClicked(Object sender, EventArgs e)
		{
			String type = getSelectedType();
			if (type != null)
			{
				ItemsTable table = (ItemsTable)m_tables.get(type);
				Object o = table.getSingleSelection();
				if (o != null && o is Item)
				{
					Item item = (Item)o;
					ItemCollection items = new ItemCollection();
					items.add(item);
					ItemEditorDialog dialog = new ItemEditorDialog(items, 0, false);
					dialog.ShowDialog(this);
					dialog.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Any earlier menu is disposed before the new one replaces it.
		/// </summary>
		private void addContextMenu(ItemsTable table)
		{
			//
			// Dispose of the existing ContextMenu
			//
			ContextMenu currentMenu = table.ContextMenu;
			if (currentMenu != null)
				currentMenu.Dispose();

			DotNetMenuBuilder builder = new DotNetMenuBuilder(table, m_handler);
			ContextMenu menu = builder.startContextMenu();
			// Enablement is recomputed each time the menu opens, so the edit action reflects the
			// current selection.
			menu.Popup += new EventHandler(fixContextMenu);
			builder.addMenuItem(Res.getActionInfo(ResIDs.LINKED_ITEM_LIST_COMPONENT_PROPERTIES_ACTION), new ItemEditOp());
			table.ContextMenu = menu;
		}
		
		private void fixContextMenu(Object source, EventArgs e)
		{
			if (source is Menu)
				OpMenuItem.fixEnablement((Menu)source);
		}
		
		public virtual Server getServer()
		{
			return m_server;
		}

		/// <summary>
		/// Before setServer this only stores the items. After it, every model receives them and the
		/// radio defaults are applied again.
		/// </summary>
		public virtual void setItems(Items items)
		{
			m_items = items;
			if (m_processInfo != null)
			{
				Enumeration en = m_processInfo.keys();
				while (en.hasMoreElements())
				{
					ProcessItemInfo info = (ProcessItemInfo)m_processInfo.get(en.nextElement());
					info.setItems(items);
				}
				initialSelect();
			}
		}

		public virtual Items getItems()
		{
			return m_items;
		}
		

		/// <summary>
		/// Works like setItems: it only stores the flag until the models exist, then updates every
		/// model and runs initialSelect again.
		/// </summary>
		public virtual void setAllowLinkItems(bool linkItems)
		{
			m_linkItems = linkItems;
			if (m_processInfo != null)
			{
				Enumeration en = m_processInfo.keys();
				while (en.hasMoreElements())
				{
					ProcessItemInfo info = (ProcessItemInfo)m_processInfo.get(en.nextElement());
					info.setLinked(linkItems);
				}
				initialSelect();
			}
		}
		
		public virtual bool isAllowLinkItems()
		{
			return m_linkItems;
		}

		public virtual Item getProcessItem()
		{
			return m_processItem;
		}

		public virtual void setInitialTypeFilter(Filter filter)
		{
		}

		/// <summary>
		/// Does nothing without a selected tab and a non-null item set. When linking is not
		/// allowed, it disables the linked radio and checks permitted; otherwise it checks linked.
		/// Checking a radio fires its CheckedChanged handler, which updates the current model.
		/// </summary>
		private void initialSelect()
		{
			String currentType = getSelectedType();
			if (currentType != null	&& m_items != null)
			{
				ProcessItemInfo info = (ProcessItemInfo)m_processInfo.get(currentType);
				if (!m_linkItems)
				{
					m_linked.Enabled = false;
					m_permitted.Checked = true;
				}
				else
				{
					m_linked.Enabled = true;
					m_linked.Checked = true;
				}
			}		
		}
		
		/// <summary>
		/// There are three failure cases, each reported as an error: no tab (no supported type), no
		/// item selected, or an item that ProcessItem.getValidProcessItemState rejects. Only the
		/// valid case stores the item and returns true.
		/// </summary>
		public virtual bool isValidInput()
		{
			String currentType = getSelectedType();
			if (currentType != null)
			{
				ItemsTable table = (ItemsTable)m_tables.get(currentType);
				Object o = table.getSingleSelection();
				if (o != null && o is Item)
				{
					Item item = (Item)o;
					bool valid = ProcessItem.getValidProcessItemState(item, false);
					if (valid)
					{
						m_processItem = item;
						return true;
					}
					else
					{
						m_handler.handleMessage(null, ProcessItem.getProcessItemErrorMsg(),
							null, 0, 0, ErrorHandler.ERROR);
					}
				}
				else
				{
					m_handler.handleMessage(null, Res.getString(ResIDs.SELECT_PROCESS_ITEM_WARNING_MESSAGE),
						null, 0, 0, ErrorHandler.ERROR);
				}
			}
			else
			{
				m_handler.handleMessage(null, Res.getString(ResIDs.NO_VALID_TYPES_WARNING_MESSAGE),
					null, 0, 0, ErrorHandler.ERROR);
			}
			return false;
		}

		/// <summary>
		/// Returns the tab's display text, which is the key into m_tables and m_processInfo, or
		/// null when the tab control has no selection.
		/// </summary>
		private String getSelectedType()
		{
			TabPage page = m_itemsTab.SelectedTab;
			if (page != null)
				return page.Text;
			return null;
		}
		
		/// <summary>
		/// Builds a fresh engine on each call and applies the constraint string to the given
		/// control.
		/// </summary>
		private void layoutControl(Control control, String constraints)
		{
			FormLayoutEngine engine = new FormLayoutEngine();
			engine.setConstraints(constraints);
			engine.SetEnabled(control, true);
		}
		
		private void InitializeComponent()
		{
			m_linked = new RadioButton();
			m_permitted = new RadioButton();
			m_assigned = new RadioButton();
			m_itemsTab = new TabControl();
			SuspendLayout();
			//
			// m_linked
			//
			m_linked.Name = "m_linked";
			m_linked.Text = Res.getActionInfo(
									ResIDs.PROCESS_ITEM_DIALOG_LIST_LINKED_ITEMS_RADIO_ACTION).getText();
			m_linked.CheckedChanged += new EventHandler(linkChecked);
			//
			// m_permitted
			//
			m_permitted.Name = "m_permitted";
			m_permitted.Text = Res.getActionInfo(
									ResIDs.PROCESS_ITEM_DIALOG_LIST_PERMITTED_RADIO_ACTION).getText();
			m_permitted.CheckedChanged += new EventHandler(permittedChecked);
			//
			// m_assigned
			//
			m_assigned.Name = "m_assigned";
			m_assigned.Text = Res.getActionInfo(
									ResIDs.PROCESS_ITEM_DIALOG_LIST_ASSIGNED_TO_ME_RADIO_ACTION).getText();
			m_assigned.CheckedChanged += new EventHandler(assignedChecked);
			//
			// m_itemsTab
			//
			m_itemsTab.Name = "m_itemsTab";
			m_itemsTab.SelectedIndexChanged += new EventHandler(tabChanged);
			//
			// ProcessItemComponent
			//
			Controls.Add(m_linked);
			Controls.Add(m_permitted);
			Controls.Add(m_assigned);
			Controls.Add(m_itemsTab);
			Name = "ProcessItemComponent";
			Size = new System.Drawing.Size(500, 300);
			ResumeLayout(false);
		}

		/// <summary>
		/// Applies the radio choice to the newly selected tab's model. The linked choice is applied
		/// only when items are set; if it is checked while items are null, the model keeps its
		/// state but the table is still refreshed.
		/// </summary>
		private void tabChanged(Object sender, EventArgs e)
		{
			String currentType = getSelectedType();
			if (currentType != null)
			{
				ItemsTable table = (ItemsTable)m_tables.get(currentType);
				ProcessItemInfo info = (ProcessItemInfo)m_processInfo.get(currentType);

				if (m_linked.Checked && m_items != null)
					info.setLinked(true);
				else if (m_permitted.Checked)
				{
					info.setLinked(false);
					info.setAssigned(false);
				}
				else if (m_assigned.Checked)
				{
					info.setLinked(false);
					info.setAssigned(true);
				}
				table.fireStructureChanged();
			}
		}
		/// <summary>
		/// Ignored while m_items is null, since no set exists to find linked items from.
		/// </summary>
		private void linkChecked(Object sender, EventArgs e)
		{
			if (m_items != null)
			{
				String currentType = getSelectedType();
				if (currentType != null)
				{
					ItemsTable table = (ItemsTable)m_tables.get(currentType);
					ProcessItemInfo info = (ProcessItemInfo)m_processInfo.get(currentType);
					info.setLinked(true);
					table.fireStructureChanged();
				}
			}
		}
		private void permittedChecked(Object sender, EventArgs e)
		{
			String currentType = getSelectedType();
			if (currentType != null)
			{
				ItemsTable table = (ItemsTable)m_tables.get(currentType);
				ProcessItemInfo info = (ProcessItemInfo)m_processInfo.get(currentType);
				info.setLinked(false);
				info.setAssigned(false);
				table.fireStructureChanged();
			}
		}
		private void assignedChecked(Object sender, EventArgs e)
		{
			String currentType = getSelectedType();
			if (currentType != null)
			{
				ItemsTable table = (ItemsTable)m_tables.get(currentType);
				ProcessItemInfo info = (ProcessItemInfo)m_processInfo.get(currentType);
				info.setLinked(false);
				info.setAssigned(true);
				table.fireStructureChanged();
			}
		}

		/// <summary>
		/// A single-select table that serves as an ItemContainer for the menu actions. Its
		/// selection-bookkeeping overrides are empty, and it reports at most one selected item.
		/// </summary>
		private class ItemsTable : Table, ItemContainer, SizableComponent
		{
			private ProcessItemInfo m_info;
			private ProcessItemComponent m_owner;

			public ItemsTable(ProcessItemComponent owner)
			{
				m_owner = owner;
				m_info = null;
				setMultiSelect(false);			
			}
		
			/// <summary>
			/// A fixed size of 300 by 200, whatever the model contains.
			/// </summary>
			public virtual Size getPreferredSize()
			{
				return new Size(300, 200);
			}
			
			public virtual void setInfoModel(ProcessItemInfo info)
			{
				m_info = info;
				setModel((ITableModel)info);
			}
			
			public override void startSelection() {}
			
			public override void gatherSelection(Object o) {}
			
			public override void endSelection() {}
			
			public override void selectAll() {}
			
			public virtual void itemsRemoved(Items items) {}
			
			public virtual void itemsAdded(Items items) {}
			
			public virtual bool getAllowsMultiSelect()
			{
				return false;
			}

			public virtual Items getSelectedItems()
			{
				ItemCollection items = new ItemCollection();
				Object o = getSingleSelection();
				if (o != null && o is Item)
					items.add((Item)o);
				return items;
			}
			
			/// <summary>
			/// Linked mode takes precedence over assigned, and assigned over permitted. With no
			/// model it returns an empty collection.
			/// </summary>
			public virtual Items getAllItems()
			{
				if (m_info != null)
				{
					if (m_info.isLinked())
						return m_info.getLinkedItems();
					else if (m_info.isAssigned())
						return m_info.getAssignedItems();
					else
						return m_info.getPermittedItems();
				}
				return new ItemCollection();
			}
			
			/// <summary>
			/// Converts each filter column's property ID into a property name through the filter's
			/// type; with two columns, propNames holds two names. It then loads those properties
			/// for the given items through an ItemList.
			/// </summary>
			public virtual void refreshProperties(Items items)
			{
				if (m_info != null)
				{
					Filter filter = m_info.getFilter();
					ColumnInfo[] cols = filter.getColumnInfo();
					String[] propNames = new String[cols.Length];
					for (int i = 0; i < cols.Length; i++)
					{
						Property p = filter.getType().propertyForPID(
												cols[i].getPropertyID());
						propNames[i] = p.getName();
					}
					ItemList list = new ItemList();
					for (int i = 0; i < items.size(); i++)
						list.addItem(items.getAt(i));
					list.populateNow(propNames);
				}
			}
			
			/// <summary>
			/// Selects only when exactly one item is given; null, empty or multi-item sets leave
			/// the selection as it is.
			/// </summary>
			public virtual void selectItems(Items items)
			{
				if (items != null && items.size() == 1)
					selectObject(items.getAt(0));
			}
			
			public virtual void setSelectedItems(Items items)
			{
				if (items != null && items.size() == 1)
					selectObject(items.getAt(0));
			}

			/// <summary>
			/// Returns null before setInfoModel has been called.
			/// </summary>
			public virtual com.quavavio.starteam.Type getItemType()
			{
				if (m_info != null)
					return m_info.getProcessItemType();
				return null;
			}
		}
	}
}
