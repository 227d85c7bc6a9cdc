/*
 * Builds a table of the change requests linked to a set of files, one row per request, with a
 * linking file's name in the first column and the columns of a change-request filter after it.
 * initFromServer or initFromFilter must run first to set the server, type and columns, and
 * setItems supplies the files. The rows and their file names are built together on the first call
 * to getLinkedItems, getLinkedInfo or getRowCount, and they are kept from then on.
 */
namespace com.elrevia.starteam.gui.model
{
	
	using java.util;
	
	using System;
	public class CheckinFileModel : ITableModel
	{
		private const System.String EMPTY = "";
		
		private com.quavavio.starteam.Type m_crType;
		private com.quavavio.starteam.Server m_server;
		private PropertyColumn[] m_columns;
		private PropertyColumn m_fileName;
		private ITableColumn m_fileColumn = null;
		private com.quavavio.starteam.Items m_items;
		/// <summary>
		/// Holds one entry under key 0: a Vector of file names parallel to m_linkedItems, so name i
		/// belongs to row i.
		/// </summary>
		private Hashtable m_linkedInfo;
		private ItemCollection m_linkedItems;
		
		public CheckinFileModel()
		{
			m_items = null;
			m_linkedInfo = null;
			m_linkedItems = null;
		}
		
		public virtual void  initFromServer(com.quavavio.starteam.Server server)
		{
			com.quavavio.starteam.Type type = server.typeForName(server.getTypeNames().CHANGEREQUEST);
			com.quavavio.starteam.Filter filter = null;
			com.quavavio.starteam.Filter[] filters = type.getFilters();
			// Uses the first filter defined for the change-request type. When there is none, it
			// creates a temporary filter showing only the primary descriptor column at width 50,
			// saves it with update and picks it up by refreshing the type's filters.
			if (filters.Length > 0)
				filter = filters[0];
			else
			{
				filter = new com.quavavio.starteam.Filter(type, Res.getString(ResIDs.CHECKIN_CONTEXT_TEMPORARY_FILTER), 1, false);
				com.quavavio.starteam.Property[] props = type.getProperties();
				com.quavavio.starteam.Property descriptorProp = null;
				for (int i = 0; i < props.Length; i++)
				{
					if (props[i].isPrimaryDescriptor())
					{
						descriptorProp = props[i];
						break;
					}
				}
				if (descriptorProp != null)
					filter.appendColumn(descriptorProp.getName(), 50);
				filter.update();
				type.refreshFiltersAndQueries();
			}
			initFromFilter(filter);
		}
		
		public virtual void  initFromFilter(com.quavavio.starteam.Filter filter)
		{
			m_crType = filter.getType();
			m_server = m_crType.getServer();
			com.quavavio.starteam.Type fileType = m_server.typeForName(m_server.getTypeNames().FILE);
			com.quavavio.starteam.PropertyNames pn = m_server.getPropertyNames();
			com.quavavio.starteam.ColumnInfo[] info = filter.getColumnInfo();
			m_columns = new PropertyColumn[info.Length];
			m_fileName = new PropertyColumn(fileType.propertyForName(pn.FILE_NAME));
			
			for (int i = 0; i < m_columns.Length; i++)
			{
				// Each filter column is resolved to a change-request property by its property ID,
				// keeping the filter's column order.
				com.quavavio.starteam.Property p = m_crType.propertyForPID(info[i].getPropertyID());
				m_columns[i] = new PropertyColumn(p);
			}
		}
		
		public virtual void  setItems(com.quavavio.starteam.Items items)
		{
			m_items = items;
		}
		
		public virtual com.quavavio.starteam.Items getItems()
		{
			return m_items;
		}
		
		public virtual Hashtable getLinkedInfo()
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
		
		public virtual ITableColumn[] getColumns()
		{
			PropertyColumn[] cols = new PropertyColumn[m_columns.Length + 1];
			cols[0] = m_fileName;
			for (int i = 1; i < cols.Length; i++)
				cols[i] = m_columns[i - 1];
			return cols;
		}
		
		private void  setupLinks()
		{
			// Without files nothing is built, so both caches stay null, getRowCount reports 0 and
			// the next request tries again.
			if (m_items == null)
				return ;
			
			m_linkedItems = new ItemCollection();
			java.util.Vector filenameCol = new java.util.Vector();
			
			for (int i = 0; i < m_items.size(); i++)
			{
				com.quavavio.starteam.Item file = m_items.getAt(i);
				System.String fileName = file.getString(m_server.getPropertyNames().FILE_NAME);
				com.quavavio.starteam.Link[] links = m_server.findLinks(file);
				for (int j = 0; j < links.Length; j++)
				{
					com.quavavio.starteam.Item parent = links[j].resolveParent();
					com.quavavio.starteam.Item child = links[j].resolveChild();
					// Whichever end of the link is a change request becomes a row, with the parent
					// checked first; a link with no change-request end is skipped. Requests are
					// deduplicated by item ID and keep the name of the first file that reached
					// them: if a.txt and b.txt both link to request 7, its row shows a.txt.
					if (parent.getType().getName().Equals(m_crType.getName()))
					{
						if (!isDuplicate(parent, m_linkedItems))
						{
							m_linkedItems.add(parent);
							filenameCol.addElement(fileName);
						}
					}
					else if (child.getType().getName().Equals(m_crType.getName()))
					{
						if (!isDuplicate(child, m_linkedItems))
						{
							m_linkedItems.add(child);
							filenameCol.addElement(fileName);
						}
					}
				}
			}
			m_linkedInfo = new Hashtable();
			m_linkedInfo.put(new java.lang.Integer(0), filenameCol);
		}
		
		private bool isDuplicate(com.quavavio.starteam.Item item, ItemCollection list)
		{
			for (int i = 0; i < list.size(); i++)
			{
				com.quavavio.starteam.Item li = list.getAt(i);
				if (item.getItemID() == li.getItemID())
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Finds an item by Equals, unlike isDuplicate, which compares item IDs; returns -1 for a
		/// null item, a null collection or no match.
		/// </summary>
		private int itemIndex(com.quavavio.starteam.Item item, ItemCollection col)
		{
			if (item != null && col != null)
			{
				for (int i = 0; i < col.size(); i++)
				{
					com.quavavio.starteam.Item li = col.getAt(i);
					if (item.Equals(li))
						return i;
				}
			}
			return - 1;
		}
		
		public virtual int getRowCount()
		{
			ItemCollection linked = getLinkedItems();
			if (linked == null)
				return 0;
			return linked.size();
		}
		
		public virtual int getColumnCount()
		{
			return m_columns.Length + 1;
		}
		
		public virtual ITableColumn getTableColumn(int col)
		{
			// Column 0 is the file-name column, created on first use; any higher index maps to
			// filter column col - 1.
			if (col > 0)
				return m_columns[col - 1];
			if (m_fileColumn == null)
			{
				com.quavavio.starteam.Type ft = m_server.typeForName(m_server.getTypeNames().FILE);
				m_fileColumn = new AnonymousColumn(this, ft.propertyForName(m_server.getPropertyNames().FILE_NAME));
			}
			return m_fileColumn;
		}
		
		public virtual System.Object getRowObject(int row)
		{
			ItemCollection linked = getLinkedItems();
			if (linked != null)
			{
				if (row >= 0 && row < linked.size())
					return linked.getAt(row);
			}
			return null;
		}
		
		public class AnonymousColumn : PropertyColumn
		{
			public override System.String getDisplayValue(System.Object src)
			{
				if (src != null && src is com.quavavio.starteam.Item)
				{
					com.quavavio.starteam.Item item = (com.quavavio.starteam.Item) src;
					// Reads m_linkedItems directly, so before the links are built the index is -1
					// and the cell shows an empty string; otherwise it returns the row's entry in
					// the parallel file-name vector.
					int index = enclosingInstance.itemIndex(item, enclosingInstance.m_linkedItems);
					if (index >= 0)
					{
						Hashtable info = enclosingInstance.getLinkedInfo();
						if (info != null)
						{
							java.util.Vector vec = (java.util.Vector) info.get(new java.lang.Integer(0));
							if (vec != null && index < vec.size())
								return (System.String) vec.elementAt(index);
						}
					}
				}
				return "";
			}
			
			public override com.elrevia.starteam.gui.view.IconInfo getIcon(System.Object src)
			{
				return null;
			}
			
			public AnonymousColumn(CheckinFileModel enclosingInstance, com.quavavio.starteam.Property dummy0) : base(dummy0)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(CheckinFileModel enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private CheckinFileModel enclosingInstance;
		}
	}
}
