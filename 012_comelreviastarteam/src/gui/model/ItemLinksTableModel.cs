/*
 * Supplies a table of the links attached to one item, one row per link and one column per link
 * attribute. setItem fetches the links from the item's server and then batches catalog refreshes
 * by type. The cell text is then built in getValueAt from the link's child and parent endpoints.
 * Each LinkColumn keeps only its index and asks the model for its header and cell text. The last
 * column, the folder path, is hidden when the item is null or its server's revision check fails.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam.vts.comm;
using Type = com.quavavio.starteam.Type;
namespace com.elrevia.starteam.gui.model
{
    public class ItemLinksTableModel : ITableModel
	{
        private const String EMPTY_STRING = "";

        /// <summary>
        /// Current item. It stays null until setItem is given an item, and refresh sets it to null
        /// briefly.
        /// </summary>
        private Item m_item;
        /// <summary>
        /// Stays null until the first setItem. getRowCount and getRowObject treat null as no rows.
        /// </summary>
        private Link[] m_links;
        private ITableColumn[] m_cols;

		public ItemLinksTableModel() : base()
		{
		    m_item = null;
		    m_links = null;
		    m_cols = null;
		    setupColumns();
		}

        public virtual Object getRowObject(int row)
        {
            if (m_links == null)
                return null;
            // There is no bounds check, so the row must be from 0 to getRowCount() - 1.
            return m_links[row];
        }
        
        public virtual int getColumnCount()
        {
            // With 11 columns the count is 11, or 10 when the folder path is unsupported. Columns
            // are read by index from 0, so dropping one hides index 10, the folder path column.
            int count = m_cols.Length;
            if (!supportsFolderID(m_item))
                count -= 1;
            return count;
        }

        public virtual ITableColumn getTableColumn(int col)
        {
            return m_cols[col];
        }

        public virtual int getRowCount()
        {
            if (m_links == null)
                return 0;
            return m_links.Length;
        }

        private void  setupColumns()
		{
		    // This number must match the cases 0 to 10 in both getValueAt and columnName.
		    int numCols = 11; //Column count is hard-coded...
		    m_cols = new ITableColumn[numCols];
			
			for (int i = 0; i < numCols; ++i)
			    m_cols[i] = new LinkColumn(this, i);
        }

        private String getValueAt(Object o, int col)
        {
            // A null or non-Link row object gives an empty cell instead of an exception.
            if (o == null || !(o is Link))
                return EMPTY_STRING;

            Link link = (Link) o;
            LinkEndpoint lee = link.getChildEndpoint();
            Server server = link.getServer();
            // The folder catalog type is resolved on every cell call, although only column 3 uses
            // it.
            Type folderType = server.typeForName(server.getTypeNames().FOLDER);
            switch (col)
            {
                case 0:
                        return SDKDisplayNames.getUserName(server, link.getCreatedUserID());
                case 1:
                        return SDKDisplayNames.getTimeDisplay(link.getCreatedTime());
                case 2:
                        return SDKDisplayNames.getViewName(server, lee.getViewID(), false);
                case 3:
                        return SDKDisplayNames.getFromCatalog(lee.getFolderObjectID(), folderType, false);
                case 4:
                        return SDKDisplayNames.getTypeDisplayName(lee.getType());
                case 5:
                        return SDKDisplayNames.getFromCatalog(lee.getObjectID(), lee.getType(), false);
                case 6:
                        return SDKDisplayNames.getSecondaryDescriptor(lee.getObjectID(), lee.getType(), false);
                case 7:
                        // A version is shown only for a pinned endpoint. Otherwise the cell is
                        // empty.
                        if (lee.isPinned())
                            return lee.getDotNotation();
                        else
                            return EMPTY_STRING;
                case 8:
                    LinkEndpoint parEE = link.getParentEndpoint();
                    if (parEE.isPinned())
                        return parEE.getDotNotation();
                    else
                        return EMPTY_STRING;
                case 9:
                        return link.getComment();
                case 10:
                        // The path is looked up from the model's current item, not from the link
                        // endpoint, using the link's parent folder item ID.
                        return folderPath(this.m_item, link.getParentFolderItemID());
            }
            return EMPTY_STRING; //Should never hit this
        }

        private String folderPath(Item source, int folderItemID)
        {
            // An ID of -1 means the link has no parent folder, so the cell is left blank.
            if (folderItemID == -1)
                return EMPTY_STRING;

            // Climbs from the item's parent folder to the root and then searches the whole tree.
            // This lets folders outside the item's own branch be found.
            Folder root = getRootFolder(source.getParentFolder());
            Folder f = findFolder(root, folderItemID);
            if (f == null)
                return Res.getString(ResIDs.LINKS_COMPONENT_FOLDER_PATH_UNAVAILABLE);
            else
                return f.getFolderHierarchy();
        }

        /// <summary>
        /// Recurses upward until a folder with no parent is reached.
        /// </summary>
        private Folder getRootFolder(Folder f)
        {
            Folder pf = f.getParentFolder();
            if (pf == null)
                return f;
            return getRootFolder(pf);
        }

        /// <summary>
        /// A depth-first search that checks the folder itself before its subfolders. It returns the
        /// first match, or null if none is found.
        /// </summary>
        private Folder findFolder(Folder f, int itemID)
        {
            Folder ret = null;
            if (f.getItemID() == itemID)
                ret = f;
            else
            {
                Folder[] children = f.getSubFolders();
                for (int i = 0; i < children.Length; ++i)
                {
                    Folder res = findFolder(children[i], itemID);
                    if (res != null)
                    {
                        ret = res;
                        break;
                    }
                }
            }
            return ret;
        }

        private void cache(Hashtable table, Type type, int id)
        {
            // Negative IDs are skipped, so there is nothing to refresh for an endpoint with no
            // folder or view.
            if (id < 0)
                return;
            // One list of IDs is kept per type. For example, view IDs 5, 5 and -1 leave the view
            // type's list as [5].
            ArrayList bin = (ArrayList) table[type];
            if (bin == null)
            {
                bin = new ArrayList();
                table[type] = bin;
            }
            Int32 p = id;
            // Boxed Int32 values compare by value, so Contains removes duplicate IDs.
            if (!bin.Contains(p))
                bin.Add(p);
        }

        /// <summary>
        /// Gathers every view, folder and object ID that the links refer to, grouped by type. Each
        /// type's catalog then gets a single refreshIDs call with all of its IDs, instead of one
        /// lookup per cell.
        /// </summary>
        private void chargeCatalog()
        {
            if (m_links != null)
            {
                Hashtable cacheTable = new Hashtable();
                for (int i = 0; i < m_links.Length; ++i)
                {
                    Link link = m_links[i];
                    LinkEndpoint lee = link.getChildEndpoint();
                    Server server = link.getServer();
                    TypeNames tn = server.getTypeNames();
                    Type folderType = server.typeForName(tn.FOLDER);
                    Type viewType = server.typeForName(tn.VIEW);
                    cache(cacheTable, viewType, lee.getViewID());
                    cache(cacheTable, folderType, lee.getFolderObjectID());
                    cache(cacheTable, lee.getType(), lee.getObjectID());
                }
                IEnumerator enumer = cacheTable.Keys.GetEnumerator();
                while (enumer.MoveNext())
                {
                    Type type = (Type) enumer.Current;
                    ArrayList ids = (ArrayList) cacheTable[type];
                    int[] intIDs = new int[ids.Count];
                    for (int i = 0; i < intIDs.Length; ++i)
                        intIDs[i] =  ((Int32)ids[i]);
                    type.getCatalog().refreshIDs(intIDs);
                }
            }
        }


        public virtual void setItem(Item item)
		{
		    // Items are compared by reference, so passing the same item again does no fetch.
		    // refresh depends on this.
		    if (m_item != item)
		    {
		        m_item = item;
		        // A null, new or audit item gets an empty array. getRowCount then returns 0 and
		        // findLinks is not called.
		        if (item == null || item.isNew() || SDKTypeUtils.isAudit(item.getType()))
		        {
		            m_links = new Link[0];
		        }
		        else
		        {
		            m_links = item.getServer().findLinks(item);
		            // Runs after the links are in place, because chargeCatalog reads m_links.
		            chargeCatalog();
		        }
		    }
		}

		public virtual Item getItem()
		{
		    return m_item;
		}

        /// <summary>
        /// The index order here must match getValueAt so that each header sits over its own data.
        /// </summary>
        private String columnName(int col)
        {
            switch (col)
            {
                case 0:
                        return Res.getString(ResIDs.LINKS_COMPONENT_CREATED_BY_COLUMN_NAME);
                case 1:
                        return Res.getString(ResIDs.LINKS_COMPONENT_CREATED_ON_COLUMN_NAME);
                case 2:
                        return Res.getString(ResIDs.LINKS_COMPONENT_VIEW_COLUMN_NAME);
                case 3:
                        return Res.getString(ResIDs.LINKS_COMPONENT_FOLDER_COLUMN_NAME);
                case 4:
                        return Res.getString(ResIDs.LINKS_COMPONENT_ITEM_TYPE_COLUMN_NAME);
                case 5:
                        return Res.getString(ResIDs.LINKS_COMPONENT_ITEM_COLUMN_NAME);
                case 6:
                        return Res.getString(ResIDs.LINKS_COMPONENT_ITEM_DETAILS_COLUMN_NAME);
                case 7:
                        return Res.getString(ResIDs.LINKS_COMPONENT_ITEM_VERSION_COLUMN_NAME);
                case 8:
                        return Res.getString(ResIDs.LINKS_COMPONENT_SELECTION_VERSION_COLUMN_NAME);
                case 9:
                        return Res.getString(ResIDs.LINKS_COMPONENT_COMMENT_COLUMN_NAME);
                case 10:
                        return Res.getString(ResIDs.LINKS_COMPONENT_FOLDER_PATH_COLUMN_NAME);
            }
            return EMPTY_STRING; //Should never get here
        }

        /// <summary>
        /// Calls setItem on the current item, forcing a reload
        /// </summary>
        public virtual void refresh()
        {
            Item item = m_item;
            // Setting the field to null first defeats the reference check in setItem, so the links
            // and catalogs are fetched again.
            m_item = null;
            setItem(item);
        }

        private bool supportsFolderID(Item item)
        {
            if (item == null)
                return false;
            Server server = item.getServer();
            // The result decides whether getColumnCount includes the folder path column.
            return SystemRevisionNumbers.equalOrGreater(server.getRevisionLevel(),
                server.getCommandAPIRevisionLevel(),
                100, "1.16");
        }

        /// <summary>
        /// A nested class, so it can call the model's private columnName and getValueAt. A column
        /// is only an index plus a back-reference to the model.
        /// </summary>
        private class LinkColumn : AbstractTableColumn
		{
		    private int m_col = 0;
		    private ItemLinksTableModel m_model;

		    public LinkColumn(ItemLinksTableModel model, int col)
			{
				m_model = model;
				m_col = 0;
                m_col = col;
			}

            public override String getColumnDisplayName()
            {
                return m_model.columnName(m_col);
            }
 
            public override String getDisplayValue(Object o)
            {
                return m_model.getValueAt(o, m_col);
            }
		}
	}
}
