/*
 * Adapts a set of items to a table model whose rows are process items of one type, in one of three
 * modes. In linked mode the rows are the process items reached through links of the supplied
 * items, with a leading column giving each row's file name. In assigned mode the rows are the
 * permitted items whose responsibility matches the session user. Otherwise the rows are the items
 * of the type anywhere under the view's root folder that pass the process-item state check.
 * initFromType or initFromFilter must run before columns are queried, and setItems clears the
 * cached row lists so each is rebuilt lazily on next use.
 */
using System;
using System.Collections;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;
namespace com.elrevia.starteam.gui.model
{
	
	
	/// <summary> <p>Adapter class to wrap a Process Item and show how the process item
	/// is linked to item(s) i.e. file(s) of another type e.g. CR. </p>
	/// </summary>
	public class ProcessItemInfo : ITableModel
	{
		
		/// <summary> Nested Sub Class definition for Property Column. 
		/// This class overrides the getDisplayValue method to give out the names
		/// of the files linked to each Process Item.
		/// </summary>
		public class FileNameColumn : PropertyColumn
		{
			/// <summary>
			/// Binds the column to the model it reads rows and file names from; the constructor
			/// calls it before any display call.
			/// </summary>
			private void  InitBlock(ProcessItemInfo enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private ProcessItemInfo enclosingInstance;
			/// <summary>
			/// Finds the position of src in the model's current row list and returns the file name
			/// stored at the same position in the vector under key 0, which setupLinks fills in
			/// step with the linked items. A null or non-Item src, an item not in the list, missing
			/// linked info outside linked mode, or an index past the vector all give the empty
			/// string.
			/// </summary>
			public override string getDisplayValue(object src)
			{
				if (src != null)
				{
					if (src is Item)
					{
						Item item = (Item) src;
						ItemCollection col = enclosingInstance.currentList();
						int index = enclosingInstance.itemIndex(item, col);
						if (index >= 0)
						{
							java.util.Hashtable linkedInfo = enclosingInstance.getLinkedInfo();
							if (linkedInfo != null)
							{
								java.util.Vector linkedValues = (java.util.Vector) linkedInfo.get(new java.lang.Integer(0));
								if (linkedValues != null && index < linkedValues.size())
									return (string) linkedValues.elementAt(index);
							}
						}
					}
				}
				return EMPTY;
			}
			public override com.elrevia.starteam.gui.view.IconInfo getIcon(object src)
			{
				return null;
			}
			/// <summary>
			/// getTableColumn passes the file type's file-name property here as the base column's
			/// property.
			/// </summary>
			public FileNameColumn(ProcessItemInfo enclosing_Instance, com.quavavio.starteam.Property dummy0):base(dummy0)
			{
				InitBlock(enclosing_Instance);
			}
		}
		
		private const string EMPTY = "";
		private const string REQ_RESPONSIBLE_IDS = "ResponsibleIDs";
		private const string REQ_STATUS = "Status";
		private com.quavavio.starteam.Type m_type;
		private com.quavavio.starteam.Filter m_filter;
		/// <summary>
		/// Key 0 maps to a vector of file names kept parallel to m_linkedItems.
		/// </summary>
		private java.util.Hashtable m_linkedInfo;
		/// <summary>
		/// Lazily built row lists; null means not yet built, and setItems resets them to null.
		/// </summary>
		private ItemCollection m_linkedItems;
		private ItemCollection m_permittedItems;
		private ItemCollection m_assignedItems;
		private PropertyColumn m_fileName;
		private ITableColumn m_fileColumn;
		private PropertyColumn[] m_columns;
		private bool m_islinked;
		private com.quavavio.starteam.Server m_server;
		/// <summary>
		/// Source items: the starting points for link lookup, and through the first one's view, the
		/// way to the root folder.
		/// </summary>
		private com.quavavio.starteam.Items m_items;
		private bool m_assigned;
		
		/// <summary>
		/// m_columns, m_type and m_server stay null until initFromFilter runs, so column and row
		/// queries need it first.
		/// </summary>
		public ProcessItemInfo()
		{
			m_linkedItems = null;
			m_permittedItems = null;
			m_assignedItems = null;
			m_fileColumn = null;
			m_islinked = false;
			m_items = null;
			m_assigned = false;
		}
		
		/// <summary>
		/// Uses the type's first filter if it has one. Otherwise it creates and saves a temporary
		/// filter showing the first primary-descriptor property at width 50, then refreshes the
		/// type's filters and queries.
		/// </summary>
		public virtual void  initFromType(com.quavavio.starteam.Type type)
		{
            
			com.quavavio.starteam.Filter filter = null;
			com.quavavio.starteam.Filter[] filters = type.getFilters();
			if (filters.Length > 0)
				filter = filters[0];
			else
			{
				filter = new com.quavavio.starteam.Filter(type, Res.getString(ResIDs.FILTER_NAME_TEMPORARY), 1, false);
				com.quavavio.starteam.Property[] properties = type.getProperties();
				com.quavavio.starteam.Property namedProperty = null;
				for (int i = 0; i < properties.Length; i++)
				{
					if (properties[i].isPrimaryDescriptor())
					{
						namedProperty = properties[i];
						break;
					}
				}
				if (namedProperty != null)
					filter.appendColumn(namedProperty.getName(), 50);
				filter.update();
				type.refreshFiltersAndQueries();
			}
			initFromFilter(filter);
		}
		/// <summary>
		/// Records the filter, its type and server, and builds one PropertyColumn per filter column
		/// in filter order by resolving each column's property ID against the type.
		/// </summary>
		public virtual void  initFromFilter(com.quavavio.starteam.Filter filter)
		{
			m_filter = filter;
			m_type = filter.getType();
			m_server = m_type.getServer();
			com.quavavio.starteam.Type fileType = m_server.typeForName(m_server.getTypeNames().FILE);
			m_fileName = new PropertyColumn(fileType.propertyForName(m_server.getPropertyNames().FILE_NAME));
			com.quavavio.starteam.ColumnInfo[] colInfo = filter.getColumnInfo();
			m_columns = new PropertyColumn[colInfo.Length];
			for (int i = 0; i < colInfo.Length; i++)
			{
				com.quavavio.starteam.Property p = m_type.propertyForPID(colInfo[i].getPropertyID());
				m_columns[i] = new PropertyColumn(p);
			}
		}
		
		/// <summary>
		/// Replacing the source items drops every cached row list and the linked file names so they
		/// are recomputed from the new items; the linked and assigned flags are kept.
		/// </summary>
		public virtual void  setItems(com.quavavio.starteam.Items items)
		{
			m_items = items;
			m_linkedItems = null;
			m_linkedInfo = null;
			m_assignedItems = null;
			m_permittedItems = null;
		}
		
		public virtual com.quavavio.starteam.Items getItems()
		{
			return m_items;
		}
		
		public virtual bool isLinked()
		{
			return m_islinked;
		}
		public virtual void  setLinked(bool linked)
		{
			m_islinked = linked;
		}
		public virtual com.quavavio.starteam.Type getProcessItemType()
		{
			return m_type;
		}
		public virtual com.quavavio.starteam.Filter getFilter()
		{
			return m_filter;
		}
		/// <summary>
		/// In linked mode the file name column is prepended. With three filter columns the result
		/// has four: index 0 is the file name, and index 2 is m_columns[1].
		/// </summary>
		public virtual ITableColumn[] getColumns()
		{
			if (!m_islinked)
				return m_columns;
			PropertyColumn[] result;
			int ct = m_columns.Length + 1;
			result = new PropertyColumn[ct];
			result[0] = (PropertyColumn) getTableColumn(0);
			for (int i = 1; i < result.Length; i++)
				result[i] = m_columns[i - 1];
			return result;
		}
		public virtual object getRowObject(int row)
		{
			ItemCollection items = currentList();
			if (items != null && row >= 0 && row < items.size())
				return items.getAt(row);
			return null;
		}
		
		/// <summary>
		/// Stays null outside linked mode or without items, because setupLinks then returns without
		/// building anything.
		/// </summary>
		public virtual java.util.Hashtable getLinkedInfo()
		{
			if (m_linkedInfo == null)
				setupLinks();
			return m_linkedInfo;
		}
		
		public virtual ItemCollection getLinkedItems()
		{
			if (m_linkedItems == null)
				setupLinks();
			return m_linkedItems;
		}

		public virtual ItemCollection getPermittedItems()
		{
			if (m_permittedItems == null)
				setupPermittedItems();
			return m_permittedItems;
		}

		public virtual ItemCollection getAssignedItems()
		{
			if (m_assignedItems == null)
				setupAssignedItems();
			return m_assignedItems;
		}
		
		/// <summary>
		/// For each non-new source item, follows every link the server finds and records whichever
		/// end has this model's type, checking the parent first. The source item's file name is
		/// appended at the same position, so the two lists stay parallel. A process item already
		/// recorded is skipped, so it keeps the file name of the first source item that reached it.
		/// </summary>
		private void  setupLinks()
		{
			if (!m_islinked || m_items == null)
			{
				return ;
			}
			
			m_linkedItems = new ItemCollection();
			m_linkedInfo = new java.util.Hashtable();
			java.util.Vector linkedValues = new java.util.Vector();

			for (int i = 0; i < m_items.size(); i++)
			{
				Item item = (Item) m_items.getAt(i);
				string fName = item.getString(m_server.getPropertyNames().FILE_NAME);
				if (!item.isNew())
				{
					Link[] links = m_server.findLinks(item);
					for (int l = 0; l < links.Length; l++)
					{
						Item xparent = links[l].resolveParent();
						Item xchild = links[l].resolveChild();
						if (xparent.getType().getName().Equals(m_type.getName()))
						{
							if (!isDuplicate(xparent))
							{
								m_linkedItems.add(xparent);
								linkedValues.addElement(fName);
							}
						}
						else if (xchild.getType().getName().Equals(m_type.getName()) && !isDuplicate(xchild))
						{
							m_linkedItems.add(xchild);
							linkedValues.addElement(fName);
						}
					}
				}
			}
			m_linkedInfo.put(new java.lang.Integer(0), linkedValues);
		}
		
		/// <summary>
		/// Compares by item ID, so two Item objects for the same item count as one.
		/// </summary>
		private bool isDuplicate(Item item)
		{
			for (int i = 0; i < m_linkedItems.size(); i++)
			{
				Item test = (Item) m_linkedItems.getAt(i);
				if (item.getItemID() == test.getItemID())
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary> Called only when needed.</summary>
		private void  setupPermittedItems()
		{
			m_permittedItems = new ItemCollection();
			com.quavavio.starteam.Folder rt = null;
			if (m_items != null && m_items.size() > 0)
			{
				rt = ((Item) m_items.getAt(0)).getView().getRootFolder();
			}
			if (rt != null)
			{
				// Refreshes only when the folder reports it is needed, using the same type,
				// property list and depth for the check and the refresh.
				if (rt.isRefreshItemsRequired((string) m_type.getName(), getPropertyNames(), - 1))
				{
                    rt.refreshItems((string) m_type.getName(), getPropertyNames(), - 1);
				}
				getPermittedFolderItems(rt);
			}
		}
		
		/// <summary>
		/// Adds each item of the type in this folder for which
		/// ProcessItem.getProcessItemStateWithoutDiscarding returns true, then recurses into every
		/// subfolder, giving depth-first folder order.
		/// </summary>
		private void  getPermittedFolderItems(com.quavavio.starteam.Folder rt)
		{
			Item[] items = rt.getItems(m_type.getName());
			for (int i = 0; i < items.Length; i++)
			{
				if (ProcessItem.getProcessItemStateWithoutDiscarding(items[i], false))
				{
					m_permittedItems.add(items[i]);
				}
			}
			for (int i = 0; i < rt.getSubFolderCount(); i++)
			{
				getPermittedFolderItems(rt.getSubFolders()[i]);
			}
		}
		
		/// <summary>
		/// Builds the permitted items first if needed, so assigned rows are always a subset of
		/// permitted rows.
		/// </summary>
		private void  setupAssignedItems()
		{
			m_assignedItems = new ItemCollection();
			if (m_permittedItems == null)
			{
				setupPermittedItems();
			}
			for (int i = 0; i < m_permittedItems.size(); i++)
			{
				Item item = m_permittedItems.getAt(i);
				if (isAssignedToMe(item))
				{
					m_assignedItems.add(item);
				}
			}
		}
		
		/// <summary>
		/// Change requests and tasks match when their single responsibility value equals the
		/// session user ID. Requirements match when that ID is in the ResponsibleIDs array. Items
		/// of any other type never match.
		/// </summary>
		private bool isAssignedToMe(Item item)
		{
			com.quavavio.starteam.Type tp = item.getType();
			int usrid = m_server.getSession().getUserID();
			if (tp.getName().Equals(m_server.getTypeNames().CHANGEREQUEST))
			{
				int resp = item.getInt(m_server.getPropertyNames().CR_RESPONSIBILITY);
				return usrid == resp;
			}
			else if (tp.getName().Equals(m_server.getTypeNames().TASK))
			{
				int resp = item.getInt(m_server.getPropertyNames().TASK_RESPONSIBILITY);
				return usrid == resp;
			}
			else if (tp.getName().Equals(m_server.getTypeNames().REQUIREMENT))
			{
				int[] resp = item.getIntArray(REQ_RESPONSIBLE_IDS);
				for (int i = 0; i < resp.Length; i++)
				{
					if (usrid == resp[i])
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Lists the filter's column property names, then adds the type's status property if it is
		/// not already a column and the type has it, so refreshed items carry both their column
		/// values and their status.
		/// </summary>
		private string[] getPropertyNames()
		{
			ArrayList propNames = new ArrayList();
			string statusProp = EMPTY;
			if (m_type.getName().Equals(m_server.getTypeNames().CHANGEREQUEST))
			{
				statusProp = m_server.getPropertyNames().CR_STATUS;
			}
			else if (m_type.getName().Equals(m_server.getTypeNames().TASK))
			{
				statusProp = m_server.getPropertyNames().TASK_STATUS;
			}
			else if (m_type.getName().Equals(m_server.getTypeNames().REQUIREMENT))
			{
				statusProp = REQ_STATUS;
			}
			bool found = false;
			for (int i = 0; i < m_columns.Length; i++)
			{
				string n = m_columns[i].getProperty().getName();
				if (n.Equals(statusProp))
				{
					found = true;
				}
				propNames.Add(n);
			}
			if (!found && m_type.hasPropertyForName(statusProp))
			{
				propNames.Add(statusProp);
			}
			string[] names = new string[propNames.Count];
			System.Array.Copy((System.Array) new System.Collections.ArrayList(propNames).ToArray(), 0, (System.Array) names, 0, propNames.Count);
			return names;
		}
		
		public virtual void  setAssigned(bool assigned)
		{
			m_assigned = assigned;
		}
		public virtual bool isAssigned()
		{
			return m_assigned;
		}
		private ItemCollection currentList()
		{
			if (m_islinked)
				return getLinkedItems();
			else if (m_assigned)
				return getAssignedItems();
			else
				return getPermittedItems();
		}
		
		/// <summary>
		/// Uses Equals, unlike isDuplicate, which compares item IDs; returns -1 when the item is
		/// absent or either argument is null.
		/// </summary>
		private int itemIndex(Item item, ItemCollection col)
		{
			if (item != null && col != null)
			{
				for (int i = 0; i < col.size(); i++)
				{
					Item test = col.getAt(i);
					if (item.Equals(test))
					{
						return i;
					}
				}
			}
			return - 1;
		}
		
		public virtual int getRowCount()
		{
			ItemCollection rows = currentList();
			if (rows == null)
				return 0;
			return rows.size();
		}
		
		public virtual int getColumnCount()
		{
			int ret = m_columns.Length;
			if (m_islinked)
				return ret + 1;
			return ret;
		}
		
		/// <summary>
		/// In linked mode column 0 is the file name column, created once and cached, and column n
		/// maps to m_columns[n-1]; otherwise the index maps straight onto m_columns.
		/// </summary>
		public virtual ITableColumn getTableColumn(int col)
		{
			if (!m_islinked)
				return m_columns[col];
			else if (col > 0)
				return m_columns[col - 1];
			else
			{
				if (m_fileColumn == null)
				{
					com.quavavio.starteam.Type fileType = m_server.typeForName(m_server.getTypeNames().FILE);
					m_fileColumn = new ProcessItemInfo.FileNameColumn(this, 
                        fileType.propertyForName(m_server.getPropertyNames().FILE_NAME));
				}
				return m_fileColumn;
			}
		}
	} // end of class ProcessItemInfo
}
