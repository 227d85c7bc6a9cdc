namespace com.elrevia.starteam.gui.model
{
    using System;
    using com.elrevia.starteam.xml;
    using com.quavavio.starteam;
    using Type = com.quavavio.starteam.Type;

    public partial class Shortcut
    {
        /// <summary>
        /// A project shortcut names a server, a project and a view, and may name a component;
        /// they are looked up in that order.
        /// </summary>
        private static Shortcut parseProjectShortcut(XMLElement projectNode, ShortcutContext context)
        {
            XMLElement[] kids = projectNode.getChildren();
            if (getTagInList("server", kids) == null || getTagInList("project", kids) == null || getTagInList("view", kids) == null)
                throw new java.io.IOException(Res.getString(ResIDs.SHORTCUT_PROJECT_SUBNODES_DEFINED_ERROR_MSG));
            return resolveProjectShortcut(projectNode, context);
        }

        /// <summary>
        /// The server a shortcut names by host, endpoint (a port number) and protocol.
        /// </summary>
        private static ServerInfo getServerInfo(XMLElement serverNode)
        {
            String host = getAttributeVal(serverNode, "host");
            String endpoint = getAttributeVal(serverNode, "endpoint");
            String protocol = getAttributeVal(serverNode, "protocol");
            int port, connectionType = 6; // TCP/IP sockets
            if (endpoint == null || !int.TryParse(endpoint, out port))
                throw new java.io.IOException(Res.getString(ResIDs.SHORTCUT_BAD_PORT_VALUE_ERROR_MSG));
            if (protocol != null && !int.TryParse(protocol, out connectionType))
                throw new java.io.IOException(Res.getString(ResIDs.SHORTCUT_BAD_PROTOCOL_VALUE_ERROR_MSG));
            return new ServerInfo(host + ":" + endpoint, connectionType, host, endpoint, false, com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL);
        }

        /// <summary>
        /// The project with the shortcut's id, else the one with its name.
        /// </summary>
        private static Project findProject(Server s, XMLElement projectNode)
        {
            String id = getAttributeVal(projectNode, "id");
            String name = getAttributeVal(projectNode, "name");
            Project[] projects = s.getProjects();
            foreach (Project p in projects)
                if (p.getID().ToString().Equals(id))
                    return p;
            foreach (Project p in projects)
                if (p.getName().Equals(name))
                    return p;
            throw new java.io.IOException(Res.getString(ResIDs.SHORTCUT_PROJECT_NOT_FOUND_ERROR_MSG));
        }

        /// <summary>
        /// The project's view with the shortcut's id, else the one with its name.
        /// </summary>
        private static View findView(Project project, XMLElement viewNode)
        {
            String id = getAttributeVal(viewNode, "id");
            String name = getAttributeVal(viewNode, "name");
            View[] views = project.getViews();
            foreach (View v in views)
                if (v.getID().ToString().Equals(id))
                    return v;
            foreach (View v in views)
                if (v.getName().Equals(name))
                    return v;
            throw new java.io.IOException(Res.getString(ResIDs.SHORTCUT_VIEW_NOT_FOUND_ERROR_MSG));
        }

        private static Folder findFolder(View view, XMLElement folderNode)
        {
            int id;
            Folder folder = null;
            if (int.TryParse(getAttributeVal(folderNode, "id"), out id))
                folder = traverseFolder(view.getRootFolder(), id);
            if (folder == null)
                throw new java.io.IOException(Res.getString(ResIDs.SHORTCUT_FOLDER_NOT_FOUND_ERROR_MSG));
            return folder;
        }

        /// <summary>
        /// The type's filter with the shortcut's id, else with its name; none found gives null
        /// (the type's default then applies).
        /// </summary>
        private static Filter findFilter(Type type, XMLElement filterNode)
        {
            String id = getAttributeVal(filterNode, "id");
            String name = getAttributeVal(filterNode, "name");
            Filter[] filters = type.getFilters();
            foreach (Filter f in filters)
                if (f.getID().ToString().Equals(id))
                    return f;
            foreach (Filter f in filters)
                if (f.getName().Equals(name))
                    return f;
            return null;
        }

        /// <summary>
        /// The selected items of the shortcut, looked up by id in the folder (and its subfolders
        /// in full scope); ids not found are left out.
        /// </summary>
        private static Items findItems(Folder folder, XMLElement selectedItemsNode, string typeName, bool fullScope)
        {
            java.util.Vector ids = new java.util.Vector();
            XMLElement[] children = selectedItemsNode.getChildren();
            if (children != null)
                foreach (XMLElement child in children)
                {
                    int id;
                    if (child.getName().Equals("item") && int.TryParse(getAttributeVal(child, "id"), out id))
                        ids.addElement(new java.lang.Integer(id));
                }
            ItemsImpl items = new ItemsImpl();
            getItems(folder, typeName, items, ids, fullScope);
            return items;
        }
    }
}
