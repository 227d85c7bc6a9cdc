/*
 * Reads and writes XML shortcut files that record a StarTeam server, project and view, and
 * optionally a component type, folder, filter and selected items. Reading starts at openShortcut
 * on a file or stream, which checks the root element and version. resolveProjectShortcut then asks
 * the ShortcutContext for a Server and looks up each recorded object on it, and the resulting
 * Shortcut is read through getters. Writing runs the other way: createShortcut takes live objects
 * and emits the same XML, with writeAtt escaping each attribute. The static helpers share no
 * mutable state beyond the constant EMPTY_STRING.
 */
namespace com.elrevia.starteam.gui.model
{
    using System;
    using com.elrevia.starteam.gui.util;
    using com.elrevia.starteam.xml;
    using com.quavavio.starteam;
    using com.quavavio.util;
    using Type = com.quavavio.starteam.Type;
    
    /// <summary>
    /// Object model for StarTeam "shortcut" files.
    /// A shortcut file is an XML file that contains information about
    /// what to select and display automatically when the StarTeam
    /// Client is launched. Currently there exists just one valid
    /// shortcut type - the Project shortcut. This shortcut defines
    /// (via XML) what to select in the StarTeam client window.
    /// These objects aren't intended to be used outside the StarTeam
    /// gui library.
    /// </summary>
    public partial class Shortcut
    {
        /*
        * A little inner class to hold a bunch of items without much storage.
        * This object is used for the selectedItems return.
        */
        private class ItemsImpl : Items
        {
            /// <summary>
            /// Keeps items in insertion order in a java.util.Vector, which is all the Items
            /// interface needs here.
            /// </summary>
            public ItemsImpl()
            {
                m_vector = new java.util.Vector();
            }
            
            public virtual void addElement(Item item)
            {
                m_vector.addElement(item);
            }
            
            public virtual Item getAt(int index)
            {
                // Casts the stored element back to Item; an index outside 0..size()-1 makes Vector
                // throw.
                return (Item) m_vector.elementAt(index);
            }
            
            public virtual int size()
            {
                return m_vector.size();
            }
            
            private java.util.Vector m_vector;
        }
        
        #region Constructors

        /// <summary>
        /// Sets nothing, leaving every field at its default of null or false.
        /// </summary>
        private Shortcut()
        {
        }

        /// <summary>
        /// Stores the resolved objects as given; type, folder, filter and items may be null, and
        /// info keeps the ServerInfo read from the file beside the Server the context produced for
        /// it.
        /// </summary>
        private Shortcut(Server server, Project project,
                View view, Type type, bool fullScope,
                bool list, Folder folder, Filter filter, Items items, ServerInfo info)
        {
            m_server = server;
            m_project = project;
            m_view = view;
            m_type = type;
            m_fullScope = fullScope;
            m_list = list;
            m_folder = folder;
            m_filter = filter;
            m_items = items;
            m_info = info;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns a <code>Shortcut</code> object based on the contents
        /// of the specified file. The specified file must exist or an
        /// exception is thrown.
        /// If the specified file is not a valid shortcut file, an
        /// exception is thrown.
        /// </summary>
        /// <param name="loc">file that must exist and be a valid shortcut file</param>
        /// <param name="context">server context information for shortcut</param>
        public static Shortcut openShortcut(java.io.File loc, ShortcutContext context)
        {
            // Rejects a missing path or a directory before opening, so the caller gets the
            // formatted bad-file message naming the path.
            if (!loc.isFile() || !loc.exists() || loc.isDirectory())
            {
                throw new java.io.IOException(Res.formatKey(ResIDs.SHORTCUT_PARSE_BAD_FILE_ERROR_MSG, new Object[]{loc.getPath()}));
            }
            
            // The stream is closed in finally whether parsing returns or throws, because the
            // stream overload leaves closing to its caller.
            java.io.FileInputStream stream = new java.io.FileInputStream(loc);
            try
            {
                return openShortcut(stream, context);
            }
            finally
            {
                stream.close();
            }
        }
        
        /// <summary>
        /// Returns a <code>Shortcut</code> object based on the
        /// contents of the given stream. Only project shortcuts
        /// are supported.
        /// </summary>
        /// <param name="stream">stream of XML-data</param>
        public static Shortcut openShortcut(java.io.InputStream stream, ShortcutContext context)
        {
            // The whole document is parsed before any check.
            XMLElement shortcutElement = XMLDocument.build(stream).getRootElement();
            // The root must be named exactly starteamshortcut (case-sensitive); a null root or any
            // other name stops with the tag-must-be-defined message.
            if (shortcutElement == null || !shortcutElement.getName().Equals("starteamshortcut"))
            {
                throw new java.io.IOException(Res.formatKey(ResIDs.SHORTCUT_TAG_MUST_BE_DEFINED_ERROR_MSG, new Object[]{"<starteamshortcut>"}));
            }
            
            // A missing version gets its own message, and only the exact string "1.0" is accepted,
            // so "1.00" or "2.0" fail as unsupported.
            String version = getAttributeVal(shortcutElement, "version");
            if (version == null)
            {
                throw new java.io.IOException(Res.formatKey(ResIDs.SHORTCUT_ATTRIBUTE_NOT_FOUND_ERROR_MSG, new Object[]{"version", "<starteamshortcut>"}));
            }
            else if (!version.Equals("1.0"))
            {
                throw new java.io.IOException(Res.formatKey(ResIDs.SHORTCUT_VERSION_NOT_SUPPORTED_ERROR_MSG, new Object[]{version}));
            }
            
            // Only the first <projectshortcut> child is used; a file holding only
            // <viewcompareshortcut> is recognised but refused, and one with neither gets a message
            // naming both tags.
            XMLElement projectNode = getTagInList("projectshortcut", shortcutElement.getChildren());
            if (projectNode != null)
                return parseProjectShortcut(projectNode, context);
            else
            {
                if (getTagInList("viewcompareshortcut", shortcutElement.getChildren()) != null)
                {
                    throw new java.io.IOException(Res.getString(ResIDs.SHORTCUT_VIEWCOMPARE_SHORTCUT_NOT_SUPPORTED_ERROR_MSG));
                }
                else
                {
                    throw new java.io.IOException(Res.formatKey(ResIDs.SHORTCUT_TAGS_MUST_BE_DEFINED_ERROR_MSG, new Object[]{"<projectshortcut>", "<viewcompareshortcut>"}));
                }
            }
        }
        
        /// <summary>
        /// This method takes a project tagged node and creates a shortcut from it.
        /// Returns null if no server could be obtained for the shortcut.
        /// </summary>
        /// <param name="projectRoot">the <code>&lt;project&gt;</code> XMLElement object</param>
        private static Shortcut resolveProjectShortcut(XMLElement projectRoot, ShortcutContext context)
        {
            // Each lookup takes the first child with that name, so later duplicates are ignored; a
            // missing child yields null, which is passed on to the find helpers.
            XMLElement[] kids = projectRoot.getChildren();
            XMLElement serverNode = getTagInList("server", kids);
            XMLElement projectNode = getTagInList("project", kids);
            XMLElement viewNode = getTagInList("view", kids);
            XMLElement compNode = getTagInList("component", kids);
            
            // When the file has no usable server description or the context supplies no Server for
            // it, the method returns null instead of throwing.
            ServerInfo serverInf = getServerInfo(serverNode);
            Server s = null;
            if (serverInf != null)
            {
                s = context.getServer(serverInf);
            }

            // if server info was supplied.
            if (s != null)
            {
                Project project = findProject(s, projectNode);
                View view = findView(project, viewNode);
                
                // these default values
                Type type = null;
                // Without a <component> element these defaults stand: no type, not full scope,
                // list view, and no folder, filter or items.
                bool fullScope = false;
                bool list = true;
                
                // these possibly won't be set, but they are defaulted to null
                Folder folder = null;
                Filter filter = null;
                Items items = null;
                
                // do the component info if it exists
                if (compNode != null)
                {
                    // findType either returns a matching type or throws, so a component naming a
                    // type the server lacks aborts the whole shortcut.
                    type = findType(s, compNode);

                    // if type found
                    if (type != null)
                    {
                        fullScope = getFullScope(compNode);
                        list = getListView(compNode);

                        XMLElement[] children = compNode.getChildren();
                        XMLElement folderHier = getTagInList("selectedfolder", children);
                        XMLElement filtHier = getTagInList("selectedfilter", children);
                        XMLElement selectedItemsNode = getTagInList("selecteditems", children);

                        // Folder and filter are optional and looked up independently: the folder
                        // within the view, the filter within the type.
                        if (folderHier != null)
                            folder = findFolder(view, folderHier);
                        if (filtHier != null)
                            filter = findFilter(type, filtHier);
                        // Selected items are searched for under the resolved folder, so they are
                        // dropped when there is no folder element or it did not resolve; the type
                        // name and fullScope go along to the search.
                        if (selectedItemsNode != null && folder != null)
                            items = findItems(folder, 
                                selectedItemsNode, type.getName(), fullScope);
                    }
                }
                
                return new Shortcut(s, project, view, type, fullScope, list, folder, filter, items, serverInf);
            }
            
            return null;
        }
        
        private static Type findType(Server s, XMLElement typeNode)
        {
            // Matches on the component GUID in canonical form, not on the name; the type must also
            // be a component type that the server supports. The name serves only in the error
            // message, with EMPTY_STRING standing in when it is absent.
            String guid = getAttributeVal(typeNode, "guid");
            String name = getAttributeVal(typeNode, "name");
            Type[] types = s.getTypes();
            for (int i = 0; i < types.Length; i++)
            {
                if (types[i].isComponentType() && guid.Equals(types[i].getComponentGUID().canonicalFormat()) && s.isTypeSupported(types[i].getName()))
                {
                    return types[i];
                }
            }
            
            throw new java.io.IOException(Res.formatKey(ResIDs.SHORTCUT_CANNOT_FIND_TYPE_ERROR_MSG, new Object[]{name!=null ? name : EMPTY_STRING, guid}));
        }
        
        private static bool getFullScope(XMLElement typeNode)
        {
            // The compare ignores case, so fullscope="YES" gives true; "no", any other text or no
            // attribute gives false.
            String fs = getAttributeVal(typeNode, "fullscope");
            if (fs != null)
                return String.Equals(fs, "yes", StringComparison.OrdinalIgnoreCase);
            return false;
        }
        
        private static bool getListView(XMLElement typeNode)
        {
            // List view is the default: a missing viewtype or "List" gives true, while "tree" or
            // any other value gives false.
            String ls = getAttributeVal(typeNode, "viewtype");
            if (ls != null)
                return String.Equals(ls, "list", StringComparison.OrdinalIgnoreCase);
            return true;
        }
        
        // Traverses a folder and all it's children to find the folder
        // with the given item ID.
        private static Folder traverseFolder(Folder root, int id)
        {
            // Depth-first, checking the folder itself before its subfolders in the order
            // getSubFolders returns them; the first folder whose item ID matches wins, and null
            // means nothing in the subtree has it.
            if (root.getItemID() == id)
                return root;
            
        	foreach (Folder sub in root.getSubFolders())
            {
                Folder result = traverseFolder(sub, id);
                if (result != null)
                    return result;
            }
            
            return null;
        }
        
        private static void  getItems(Folder folder, string typeName, ItemsImpl items, java.util.Vector ids, bool recurse)
        {
            // ids is consumed: each matched ID is removed, so it matches at most once and the scan
            // stops as soon as none remain. With ids {5, 9} and item 9 in this folder, 9 is added
            // and ids becomes {5}; with recurse set, the subfolders are then searched for 5 alone.
            Item[] all = folder.getItems(typeName);
            for (int i = 0; i < all.Length; i++)
            {
                if (ids.size() <= 0)
                {
                    break;
                }
                for (int j = 0; j < ids.size(); j++)
                {
                    int x = ((java.lang.Integer) ids.elementAt(j)).intValue();
                    if (all[i].getItemID() == x)
                    {
                        items.addElement(all[i]);
                        ids.removeElementAt(j);
                        break;
                    }
                }
            }
            
            // Subfolders are visited only when recursion is requested and IDs are still
            // outstanding; IDs never found stay in ids after the call returns.
            if (recurse && ids.size() > 0)
            {
                // recurse to the next subfolders
                foreach (Folder sub in folder.getSubFolders())
                    getItems(sub, typeName, items, ids, recurse);
            }
        }
        #endregion

        #region Static methods
        private static string getAttributeVal(XMLElement node, string attribute)
        {
            return node.getAttributeValue(attribute);
        }
        private static XMLElement getTagInList(String tagname, XMLElement[] list)
        {
            // Returns the first element whose name matches exactly (case-sensitive), or null for
            // an empty list or no match.
            if (list.Length > 0)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    XMLElement el = list[i];
                    if (el.getName().Equals(tagname))
                        return el;
                }
            }
            return null;
        }

        public static void createShortcut(java.io.File file, View view)
        {
            // Writes a shortcut for the view alone: no component, not full scope, list view, and
            // no folder, filter or items.
            createShortcut(file, view, null, false, true, null, null, null);
        }

        public static void createShortcut(java.io.File file, View view, Type type, bool fullScope,
                bool list, Folder folder, Filter filter, Items items)
        {
            // A directory is rejected with the cannot-save message; otherwise the file is created
            // or overwritten, and its stream is closed when the stream overload closes its writer.
            if (file.isDirectory())
            {
                throw new java.io.IOException(Res.getString(ResIDs.SHORTCUT_CREATE_CANNOT_SAVE_ERROR_MSG));
            }
            java.io.FileOutputStream s = new java.io.FileOutputStream(file);
            createShortcut(s, view, type, fullScope, list, folder, filter, items);
        }

        public static void createShortcut(java.io.OutputStream stream, View view)
        {
            // Same defaults as the file overload: only server, project and view are written.
            createShortcut(stream , view,null , false , true, null, null, null);
        }

        // items may be null, type may be null.
        public static void createShortcut(java.io.OutputStream stream, View view, Type type, bool fullScope,
                bool list, Folder folder, Filter filter, Items items)
        {
            // Writes UTF-8 XML with CRLF line breaks in the layout openShortcut reads: server,
            // project and view elements inside <projectshortcut>, then an optional <component>.
            // The writer is closed in finally even when writing fails, which also closes the given
            // stream.
            java.io.BufferedWriter writer = null;
            
            try
            {
            	writer = new java.io.BufferedWriter(new java.io.OutputStreamWriter(stream, EncodingSupport.getUTF8()));
            	String nl = "\r\n";

                writer.write("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + nl);
                writer.write("<starteamshortcut version=\"1.0\">" + nl);
                writer.write("  <projectshortcut>" + nl);
                writer.write("    <server");
                writeAtt(writer, "host", view.getServer().getAddress());
                writeAtt(writer, "endpoint", view.getServer().getPort().ToString());
                writeAtt(writer, "protocol", view.getServer().getProtocol().ToString());
                writer.write("/>" + nl);
                writer.write("    <project");
                writeAtt(writer, "id", view.getProject().getID().ToString());
                writeAtt(writer, "name", view.getProject().getName());
                writer.write("/>" + nl);
                writer.write("    <view");
                writeAtt(writer, "id", view.getID().ToString());
                writeAtt(writer, "name", view.getName());
                writeAtt(writer, "path", view.getFullName());

                // configname is always written; at most one of configtime (ISO 8601), configlabel
                // or configpromotion follows, chosen by the kind of configuration the view has.
                ViewConfiguration cnfg = view.getConfiguration();
                writeAtt(writer, "configname", cnfg.ToString());
                if (cnfg.isTimeBased())
                    writeAtt(writer, "configtime", cnfg.getTime().toISO8601String());
                else if (cnfg.isLabelBased())
                	writeAtt(writer, "configlabel", cnfg.getLabelID().ToString());
                else if (cnfg.isPromotionStateBased())
                	writeAtt(writer, "configpromotion", cnfg.getPromotionStateID().ToString());

                writer.write("/>" + nl);
                // The component block, and with it folder, filter and items, is written only when
                // a type is given; otherwise those arguments are ignored.
                if (type != null)
                {
                    writer.write("    <component");
                    writeAtt(writer, "guid", type.getComponentGUID().canonicalFormat());
                    writeAtt(writer, "name", type.getDisplayName());
                    // Types that isNOTTreeType reports as list-only are always saved with
                    // viewtype="list", overriding the caller's choice.
                    if (isNOTTreeType(type)) // is this a list only type?
                        list = true;
                    writeAtt(writer, "fullscope", fullScope?"yes":"no");
                    writeAtt(writer, "viewtype", list ? "list" : "tree");
                    writer.write(">" + nl);
                    if (folder != null)
                    {
                        writer.write("    <selectedfolder");
                        writeAtt(writer, "id", folder.getItemID().ToString());
                        writeAtt(writer, "name", folder.getName());
                        writeAtt(writer, "path", folder.getFolderHierarchy());
                        writer.write("/>" + nl);
                    }
                    if (filter != null)
                    {
                        writer.write("    <selectedfilter");
                        writeAtt(writer, "id", filter.getID().ToString());
                        writeAtt(writer, "name", filter.getName());
                        writer.write("/>" + nl);
                    }

                    // if one of these item ids is negative then no items
                    // were selected or new items (which really are the 
                    // current item)
                    if (items != null && items.size() > 0)
                    {
                        // Negative item IDs are skipped, and <selecteditems> appears only if at
                        // least one ID is zero or more; a selection with IDs -1 and 7 writes a
                        // single <item id="7"/>.
                        bool sel = false;
                        for (int i = 0; i < items.size(); i++)
                        {
                            if (items.getAt(i).getItemID() >= 0)
                            {
                                sel = true;
                                break;
                            }
                        }
                        if (sel)
                        {
                            writer.write("    <selecteditems>" + nl);
                            for (int i = 0; i < items.size(); i++)
                            {
                                Item item = items.getAt(i);
                                if (item.getItemID() >= 0)  // no new items
                                {
                                    writer.write("      <item");
                                    writeAtt(writer, "id", item.getItemID().ToString());
                                    writer.write("/>" + nl);
                                }
                            }
                            writer.write("    </selecteditems>" + nl);
                        }
                    }
                    writer.write("  </component>" + nl);
                }
                
                writer.write("  </projectshortcut>" + nl);
                writer.write("</starteamshortcut>");
            }
            finally
            {
                if (writer != null)
                	writer.close();
            }
        }

        private static void  writeAtt(java.io.Writer w, string name, string value)
        {
            // Writes a leading space, the name, then the value escaped for a double-quoted
            // attribute; name id with value 42 gives  id="42".
            w.write(" ");
            w.write(name);
            w.write("=\"");
            XMLUtils.writeEscapedAttributeValue(value, w);
            w.write("\"");
        }

        private static bool isNOTTreeType(Type type)
        {
            // Compares the type's name with the server's own names for the file, change request
            // and audit types; only these three count as list-only.
            TypeNames TYPE_NAMES = type.getServer().getTypeNames();
            if (type.getName().Equals(TYPE_NAMES.FILE) ||
                    type.getName().Equals(TYPE_NAMES.CHANGEREQUEST) ||
                    type.getName().Equals(TYPE_NAMES.AUDIT))
                return true;
            return false;
        }
        #endregion

        #region Properties (Read Only)
        /// <summary>
        /// The getters return what was set at construction; type, folder, filter and items may be
        /// null as resolveProjectShortcut left them.
        /// </summary>
        public virtual Server getServer()
        {
            return m_server;
        }

        public virtual Project getProject()
        {
            return m_project;
        }

        public virtual View getView()
        {
            return m_view;
        }

        public virtual Type getSelectedType()
        {
            return m_type;
        }

        public virtual bool isFullScope()
        {
            return m_fullScope;
        }

        public virtual bool isList()
        {
            return m_list;
        }

        public virtual Folder getSelectedFolder()
        {
            return m_folder;
        }

        public virtual Filter getSelectedFilter()
        {
            return m_filter;
        }

        public virtual Items getSelectedItems()
        {
            return m_items;
        }

        public virtual ServerInfo getServerInfo()
        {
            return m_info;
        }

        #endregion

        #region Fields
        /// <summary>
        /// Set once in the constructor; m_info keeps the server description from the file, while
        /// m_server is the Server the context returned for it.
        /// </summary>
        private Server m_server;
        private Project m_project;
        private View m_view;
        private Type m_type;
        private bool m_fullScope;
        private bool m_list;
        private Folder m_folder;
        private Filter m_filter;
        private Items m_items;
        private ServerInfo m_info;
        #endregion

        /// <summary>
        /// Initialises EMPTY_STRING, which findType puts in its error message when the component
        /// has no name.
        /// </summary>
        static Shortcut()
        {
        	EMPTY_STRING = "";
        }

        private static string EMPTY_STRING;
    }
}
