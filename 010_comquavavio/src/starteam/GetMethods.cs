/*
 * Picks and runs the code that loads a container's contents from the server for a Query. get
 * checks its arguments, methodFor maps the query's type and parameters to one of the shared static
 * GetMethod instances, and that instance's execute issues the server commands and returns a
 * Vector. Most executors send a command with the connection, the session ID, the view session ID
 * and a component or class ID, then return what the command collected. The executor classes have
 * no fields, so the one static instance of each is shared by all calls.
 */
using java.util;
using com.quavavio.util;
using static com.quavavio.starteam.Query.ParameterKeys;

namespace com.quavavio.starteam
{
    /// <summary>
    /// This class is a switchboard for dynamically fetching the methods
    /// used to populate a container (which includes views, folders,
    /// items and tasks). If no suitable method implementation is
    /// available for the given query an internal error is raised.
    /// </summary>
    /// <seealso cref="Query"/>
    internal class GetMethods
    {
        //
        // Interface
        //

        internal static Vector get(Server server, Query query)
        {
            // Both arguments are checked before dispatch, because methodFor reads the query type
            // and the server's type names, and the executors use the server to send their
            // commands.
            if (server == null)
                Assert.internalError("GetMethods.get(), server=null");
            if (query == null)
                Assert.internalError("GetMethods.get(), query=null");

            GetMethod method = methodFor(query, server);
            Vector v = method.execute(server, query);
            // A null result is reported as an internal error, but an empty Vector is a valid
            // result, as for the dependencies of a new task.
            if (v == null)
                Assert.internalError("GetMethods.get(), v=null");
            return v;
        }

        /// <summary>
        /// Adapts the given query to implement initialization of the
        /// given container.
        /// </summary>
        /// <returns>A method object; an internal error is raised if no suitable method exists.</returns>
        private static GetMethod methodFor(Query query, Server server)
        {
            if (query == null)
                Assert.internalError("GetMethods.methodFor(), query=null");

            // method stays null when no branch matches, and the final check reports that as an
            // internal error. Each branch compares the query type, then the type name against the
            // server's type names and, where needed, the runtime class of the container.
            GetMethod method = null;
            if (query.getType().Equals(Query.Types.BULK_CONTAINED_BY))
            {
                // For a bulk query only the first container decides the method: it must be a
                // Folder whose type name equals the server's FOLDER name. An empty list leaves
                // method null.
                Vector containers = (Vector)query.getParameter(Query.ParameterKeys.CONTAINER_LIST);
                if (containers == null)
                    Assert.internalError("GetMethods.methodFor(), containers=null");
                if (containers.size() > 0 && containers.elementAt(0) is Folder)
                {
                    Item folder = (Item)containers.elementAt(0);
                    string container_type_name = folder.getType().getName();
                    if (container_type_name.Equals(server.getTypeNames().FOLDER))
                        method = ITEMS_IN_FOLDER;
                }
            }
            else if (query.getType().Equals(Query.Types.CONTAINED_BY))
            {
                // The checks run in order and the first match wins. A known type name with a
                // container of the wrong class, such as LINK with a container that is not an Item,
                // matches nothing.
                string type_name = (string)query.getParameter(Query.ParameterKeys.TYPE);
                object container = query.getParameter(Query.ParameterKeys.CONTAINER);
                if (type_name.Equals(server.getTypeNames().LABEL)
                    && container is View)
                    method = LABELS_IN_VIEW;
                else if (type_name.Equals(server.getTypeNames().PROMOTIONMODEL)
                         && container is View)
                    method = PROMOTIONMODEL_IN_VIEW;
                else if (type_name.Equals(server.getTypeNames().LINK)
                         && container is Item)
                    method = LINKS_FOR_ITEM;
                else if (type_name.Equals(server.getTypeNames().FOLDER)
                         && container is View)
                    method = FOLDERS_IN_VIEW;
                else if (type_name.Equals(server.getTypeNames().WORKRECORD)
                         && container is Task)
                    method = WORKRECORDS_FOR_TASK;
                else if (type_name.Equals(server.getTypeNames().TASKDEPENDENCY)
                         && container is Task)
                    method = DEPENDENCIES_OF_TASK;
            }
            else if (query.getType().Equals(Query.Types.ALL_OF_TYPE))
            {
                string type_name = (string)query.getParameter(Query.ParameterKeys.TYPE);
                // Only the TYPE and USER type names are handled here; any other name leaves method
                // null.
                if (type_name.Equals(server.getTypeNames().TYPE))
                    method = ALL_SCHEMAS;
                else if (type_name.Equals(server.getTypeNames().USER))
                    method = ALL_USERS;
            }
            else if (query.getType().Equals(Query.Types.VERSIONS_OF))
            {
                object versionedObject = query.getParameter(Query.ParameterKeys.VERSIONED_OBJECT);
                // VersionsMethod casts this parameter to Item and reads its type, view and parent
                // folder, so anything else is reported before dispatch.
                if (!(versionedObject is Item)) Assert.internalError("GetMethods.methodFor(), !instance(item)");
                method = VERSIONS;
            }

            if (method == null)
                Assert.internalError("GetMethods.methodFor(), method=null");
            return method;
        }

        /// <summary>
        /// Lets VersionsMethod set VIEW_ID on a revision only when the item's type defines that
        /// property.
        /// </summary>
        private static bool hasViewIDProperty(Item item)
        {
            return item.getType().hasPropertyForName(item.getPropertyNames().VIEW_ID);
        }


        //
        // Nested Types
        //

        /// <summary>
        /// This interface is here so we can put all of our "get"
        /// code fragments into nested classes.
        /// </summary>
        /// <seealso cref="Query"/>
        private interface GetMethod
        {
            /// <summary>
            /// Receives the same server and query that were passed to get and returns the loaded
            /// objects; get reports a null return as an internal error.
            /// </summary>
            Vector execute(Server server, Query query);
        }

        /// <summary>
        /// Takes care of fetching items in a given folder. This method takes
        /// advantage of the client cache to reduce the number of items that
        /// need to be refreshed.
        /// </summary>
        private static GetMethod ITEMS_IN_FOLDER = new ItemsInFolderMethod();

        internal class ItemsInFolderMethod : GetMethod
        {
            public virtual Vector execute(Server server, Query query)
            {
                // Every entry in CONTAINER_LIST is cast to Folder and loaded for the same type
                // name. Only the first folder's view is passed to the version-ID command, so the
                // whole batch is read in that one view.
                string type = (string)query.getParameter(Query.ParameterKeys.TYPE);
                Vector folders = (Vector)query.getParameter(Query.ParameterKeys.CONTAINER_LIST);
                Folder folder0 = (Folder)folders.elementAt(0);
                View view = folder0.getView();
                int i = 0;

                /*
                 * Build a vector of lists - where each item is a reference to a
                 * cached collection. Each cached collection corresponds to a folder.
                 * The vector has the same length as the folder vector so that the
                 * collections can be refreshed independently.
                 */
                Vector itemlists = new Vector();
                // Each entry is the folder's item collection for the type, added in folder order,
                // so index i of itemlists matches index i of folders.
                for (i = 0; i < folders.size(); i++)
                    itemlists.addElement(((Folder)folders.elementAt(i)).getItemCollection(type));

                // Load the version IDs into the cache.
                Item_Cmd_GetVMIDs.execute(server, view, type, itemlists);

                // Build the result.
                Vector r = new Vector();
                // The Item_Cmd_GetVMIDs call above has filled the collections, and their
                // references are flattened here in folder order. For example, folders holding 3
                // and 2 references give a result of 5 elements, the first folder's 3 first.
                for (i = 0; i < itemlists.size(); i++)
                {
                    Vector cacheRefs = ((Item_CacheRefCollection)(itemlists.elementAt(i))).m_refs;
                    for (int j = 0; j < cacheRefs.size(); j++)
                        r.addElement(cacheRefs.elementAt(j));
                }

                return r;
            }
        }

        /// <summary> Takes care of fetching the labels within a view. </summary>
        private static GetMethod LABELS_IN_VIEW = new LabelsInViewMethod();

        internal class LabelsInViewMethod : GetMethod
        {
            public virtual Vector execute(Server server, Query query)
            {
                Assert.internalError("GetMethods.LABELS_IN_VIEW.execute()");
                return null;
            }
        }

        /// <summary> Takes care of fetching the promotion model within a view. </summary>
        private static GetMethod PROMOTIONMODEL_IN_VIEW = new PromotionModelInViewMethod();

        internal class PromotionModelInViewMethod : GetMethod
        {
            public virtual Vector execute(Server server, Query query)
            {
                // Get the model.
                View view = (View)query.getParameter(Query.ParameterKeys.CONTAINER);
                // A new PromotionModel for the view is filled by the refresh command and then
                // returned as the only element of the result.
                PromotionModel fetched = new PromotionModel(view);
                CmdRefreshPromotionModel cmd = new CmdRefreshPromotionModel(fetched);
                // The command takes the connection, the session ID, the ID of the view's session
                // and the PROJECT component ID.
                cmd.execute(server.useConnection(),
                            server.getSession().getID(),
                            server.getViewSession(view).getID(),
                            server.getComponentID(ServerComponentInfo.PROJECT));

                Vector rt = new Vector();
                rt.addElement(fetched);
                return rt;
            }
        }

        /// <summary> Takes care of fetching links for a given item. </summary>
        private static GetMethod LINKS_FOR_ITEM = new LinksForItemMethod();

        internal class LinksForItemMethod : GetMethod
        {
            public virtual Vector execute(Server server, Query query)
            {
                Item item = (Item)query.getParameter(Query.ParameterKeys.CONTAINER);
                // The parent folder's OBJECT_ID is read before the command runs; the value is
                // discarded, so only the call itself matters. An item with no parent folder skips
                // this step.
                Folder containingFolder = item.getParentFolder();
                if (containingFolder != null)
                    ((Item)containingFolder).get(server.getPropertyNames().OBJECT_ID);
                CmdGetLinks cmd = new CmdGetLinks(new LinkReader(item));

                cmd.execute(server.useConnection(),
                            server.getSession().getID(),
                            server.getViewSession(item.getView()).getID(),
                            server.getComponentID(ServerComponentInfo.PROJECT));

                return cmd.getLinks();
            }
        }

        /// <summary> Takes care of fetching folders within a view. </summary>
        private static GetMethod FOLDERS_IN_VIEW = new FoldersInViewMethod();

        internal class FoldersInViewMethod : GetMethod
        {
            public virtual Vector execute(Server server, Query query)
            {
                Assert.internalError("GetMethods.FOLDERS_IN_VIEW.execute()");
                return null;
            }
        }

        /// <summary> Takes care of fetching all users in the server. </summary>
        private static GetMethod ALL_USERS = new AllUsersMethod();

        internal class AllUsersMethod : GetMethod
        {
            public virtual Vector execute(Server server, Query query)
            {
                Assert.internalError("GetMethods.ALL_USERS.execute()");
                return null;
            }
        }

        /// <summary> Takes care of fetching the versions of a particular Item. </summary>
        private static GetMethod VERSIONS = new VersionsMethod();

        internal class VersionsMethod : GetMethod
        {
            public virtual Vector execute(Server server, Query query)
            {
                Vector r = new Vector();
                Item item = (Item)query.getParameter(Query.ParameterKeys.VERSIONED_OBJECT);
                // Computed once for the item's type and applied to every revision built in the
                // loop below.
                bool hasViewIDProperty = GetMethods.hasViewIDProperty(item);
                // The history command is sent with the item's ID and the class ID of the item's
                // type, not a component ID as the other executors use.
                CmdGetHistory cmd = new CmdGetHistory(item.getItemID(), (double)0);
                cmd.execute(server.useConnection(),
                            server.getSession().getID(),
                            server.getViewSession(item.getView()).getID(),
                            server.getClassID(item.getType().getName()));
                Vector items = new Vector();
                foreach (object rev in cmd.getHistory())
                    items.addElement(rev);
                Enumeration history = items.elements();
                while (history.hasMoreElements())
                {
                    com.quavavio.starteam.vts.pickle.ItemRevision h = (com.quavavio.starteam.vts.pickle.ItemRevision)history.nextElement();
                    Item i = null;
                    PropertyNames pn = server.getPropertyNames();

                    // Each history entry becomes a new Item of the same type and view, sharing the
                    // item ID and parent folder, with revision number, object ID, modified time,
                    // dot notation, comment and modifying user taken from the entry.
                    i = server.newItem(item.getType(), item.getView());
                    i.setItemID(item.getItemID());
                    i.setParentFolder(item.getParentFolder());
                    i.initializeReplicaValue(pn.REVISION_NUMBER, new java.lang.Integer(h.m_revisionID.getRevision()));
                    i.initializeReplicaValue(pn.OBJECT_ID, new java.lang.Integer(h.m_revisionID.getObjectID()));
                    i.initializeReplicaValue(pn.MODIFIED_TIME, new OLEDate(h.m_time));
                    i.initializeReplicaValue(pn.DOTNOTATION, h.m_dotNotation);
                    i.initializeReplicaValue(pn.COMMENT, h.m_comment);
                    i.initializeReplicaValue(pn.MODIFIED_USER_ID, new java.lang.Integer(h.m_userID));
                    // For a branchable item PATH_REVISION is the entry's path revision minus its
                    // revision number minus one; for example, a path revision of 10 with revision
                    // 3 gives 6.
                    if (i.isBranchable())
                        i.initializeReplicaValue(pn.PATH_REVISION, new java.lang.Integer(h.m_pathRevision - h.m_revisionID.getRevision() - 1));
                    if (hasViewIDProperty)
                        i.initializeReplicaValue(pn.VIEW_ID, new java.lang.Integer(h.m_viewID));
                    // Revisions are added in the order the history command returned them.
                    r.addElement(i);
                }
                return r;
            }
        }

        /// <summary> Takes care of fetching the schemas in the server. </summary>
        private static GetMethod ALL_SCHEMAS = new AllSchemasMethod();

        internal class AllSchemasMethod : GetMethod
        {
            public virtual Vector execute(Server server, Query query)
            {
                Assert.internalError("GetMethods.ALL_SCHEMAS.execute()");
                return null;
            }
        }

        /// <summary> Takes care of fetching the workrecords associated with a task. </summary>
        private static GetMethod WORKRECORDS_FOR_TASK = new WorkRecordsForTaskMethod();

        internal class WorkRecordsForTaskMethod : GetMethod
        {
            public virtual Vector execute(Server server, Query query)
            {
                Task task = (Task)query.getParameter(Query.ParameterKeys.CONTAINER);
                CmdGetWorkRecords cmd = new CmdGetWorkRecords(task);

                // Work records are read through the task's view session with the TASK component
                // ID.
                cmd.execute(server.useConnection(),
                            server.getSession().getID(),
                            server.getViewSession(task.getView()).getID(),
                            server.getComponentID(ServerComponentInfo.TASK));

                return cmd.getRecords();
            }
        }

        /// <summary> Takes care of fetching the dependencies associated with a task. </summary>
        private static GetMethod DEPENDENCIES_OF_TASK = new DependenciesOfTaskMethod();

        internal class DependenciesOfTaskMethod : GetMethod
        {
            public virtual Vector execute(Server server, Query query)
            {
                Vector dep = new Vector();
                Task task = (Task)query.getParameter(Query.ParameterKeys.CONTAINER);
                // A new task skips both server calls and returns the empty Vector.
                if (!task.isNew())
                {
                    CmdGetTaskDependencies cmd = null;
                    // The command is sent twice with the same task, first with 0 and then with 1
                    // as its second argument. The second call's dependencies are appended after
                    // the first's: for example, 2 from the first call and 3 from the second give
                    // 5, the first call's 2 first.
                    cmd = new CmdGetTaskDependencies(task, 0);
                    cmd.execute(server.useConnection(),
                                server.getSession().getID(),
                                server.getViewSession(task.getView()).getID(),
                                server.getComponentID(ServerComponentInfo.TASK));
                    dep = cmd.getDependencies();

                    cmd = new CmdGetTaskDependencies(task, 1);
                    cmd.execute(server.useConnection(),
                                server.getSession().getID(),
                                server.getViewSession(task.getView()).getID(),
                                server.getComponentID(ServerComponentInfo.TASK));

                    Vector successorDeps = cmd.getDependencies();
                    for (int i = 0; i < successorDeps.size(); i++)
                    {
                        dep.addElement(successorDeps.elementAt(i));
                    }
                }

                return dep;
            }
        }
    }
}
