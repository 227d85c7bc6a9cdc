/*
 * Retrieves all views of a project and, on request, refreshes cached view objects from the reply.
 * execute uses the secure route with the session ID when the server revision level is at least 66;
 * otherwise it uses the public route with no session. push then identifies the project by ID or by
 * name to match the route. pop reads parallel arrays of view IDs, names, descriptions and child
 * counts in pre-order, and builds slash-separated full names by recursion. It then updates
 * existing cache entries, adds the rest and, when updating the cache, links each view to its
 * parent and derived views.
 */
namespace com.quavavio.starteam {
    using System.ComponentModel;
    using System;
    using System.Runtime.CompilerServices;
    using Component = System.ComponentModel.Component;
    using Socket = System.Net.Sockets.Socket;
    using ActionEvent = System.EventArgs;
    using Exception = System.Exception;
    using Cloneable = System.ICloneable;
    using NullReferenceException = System.NullReferenceException;
    using Attribute = System.Attribute;
    using StringBuilder = System.Text.StringBuilder;
    using List = System.Collections.IList;
    using Console = System.Console;
    using Marshal = System.Runtime.InteropServices.Marshal;
    using Stream = System.IO.Stream;
    using ArgumentException = System.ArgumentException;
    using StackTraceElement = System.Diagnostics.StackFrame;
    using HashMap = System.Collections.Hashtable;
    using Process = System.Diagnostics.Process;
    using Throwable = System.Exception;
    using System.IO;
    using System.Collections;
    using com.quavavio.starteam.vts.comm;
    using Assert = com.quavavio.util.Assert;
    using GUID = com.quavavio.util.GUID;

    [com.ms.vjsharp.cor.JavaFlags(32)]
    internal partial class Project_Cmd_GetViews : CommandMacro {
        private Project m_project;
        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static string DELIMITER;
        /// <summary>
        /// The two routes name the same server command and differ only in the public or secure
        /// flag; getCommandRoute chooses between them with m_bUseSecureCommand.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static CommandRoute m_routePublic = new CommandRoute(Command.CMDFLAG_PUBLIC_SERVER_COMMAND, 0, com.quavavio.starteam.vts.commands.ServerCommands.SRVR_CMD_GET_PROJECT_VIEWS, "SRVR_CMD_GET_PROJECT_VIEWS");
        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static CommandRoute m_routeSecure = new CommandRoute(Command.CMDFLAG_SECURE_SERVER_COMMAND, 0, com.quavavio.starteam.vts.commands.ServerCommands.SRVR_CMD_GET_PROJECT_VIEWS, "SRVR_CMD_GET_PROJECT_VIEWS");
        private bool m_bUseSecureCommand;
        private View_CacheRefCollection m_views;
        private bool m_bUpdateCache;
        private int[] m_ids;
        private System.String[] m_names;
        private System.String[] m_descriptions;
        private int[] m_childCounts;
        private System.String[] m_fullnames;
        /// <summary>
        /// Next array position for buildFullNames. It is shared across recursive calls, so each
        /// call carries on where its last child's subtree stopped.
        /// </summary>
        private int m_index;

        public static void execute(Server s, Project p, View_CacheRefCollection views, bool bUpdateCache) {
            // For example, revision level 65 gives revNumber 0, so length is false; the public
            // route is then used and no session ID is passed.
            int revNumber = s.getRevisionLevel() >= 66 ? 1 : 0;
            bool length = (revNumber != 0);
            Project_Cmd_GetViews cmd = new Project_Cmd_GetViews(p, length, views, bUpdateCache);

            // The session ID is passed only for the secure form; the last two arguments are zero
            // either way.
            cmd.execute(s.useConnection(), !length ? null : s.getSession().getID(), 0, 0);
        }

        public Project_Cmd_GetViews(Project project, bool bUseSecureCommand, View_CacheRefCollection views, bool bUpdateCache) {
            InitBlock();
            m_project = project;
            m_bUseSecureCommand = bUseSecureCommand;
            m_views = views;
            m_bUpdateCache = bUpdateCache;
        }

        public virtual int[] getIDs() {
            return m_ids;
        }

        public virtual System.String[] getNames() {
            return m_names;
        }

        public virtual System.String[] getDescriptions() {
            return m_descriptions;
        }

        public virtual int[] getChildCounts() {
            return m_childCounts;
        }

        public virtual System.String[] getFullNames() {
            return m_fullnames;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override CommandRoute getCommandRoute() {
            // Chooses between the two routes using the flag execute set from the revision level.
            return !m_bUseSecureCommand ? m_routePublic : m_routeSecure;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported() {
            return true;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command aCmd) {
            // The secure form identifies the project by ID, the public form by name.
            if (m_bUseSecureCommand)
                aCmd.writeInt(m_project.getID());
            else
                aCmd.writeString(m_project.getName());
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command aCmd) {
            // The four arrays are parallel and in pre-order: index 0 is the root view, and each
            // entry's child count says how many of the following subtrees belong to it.
            m_ids = aCmd.readIntArray();
            m_names = aCmd.readStringArray();
            m_descriptions = aCmd.readStringArray();
            m_childCounts = aCmd.readIntArray();

            // An empty name list is reported as an internal error, because index 0 is used below
            // as the root.
            if (m_names.Length <= 0)
                Assert.internalError("Project_Cmd_GetViews.pop(), m_names.length=" + m_names.Length);

            int length = m_names.Length;

            if (length < 0)
                throw new java.lang.NegativeArraySizeException();
            else {
                m_fullnames = new System.String[length];
                // The root's full name is its plain name, so m_index starts at 1.
                m_fullnames[0] = m_names[0];
                m_index = 1;
                // For example, names [main, dev, fix, rel] with child counts [2, 1, 0, 0] give
                // full names [main, main/dev, main/dev/fix, main/rel].
                buildFullNames(m_fullnames[0], m_childCounts[0]);

                // Cached views are matched to reply entries by position: the i-th cached ref pairs
                // with index i of the arrays.
                java.util.Vector viewsInCache = m_views.getRefs();

                if (m_bUpdateCache) {
                    // The cached refs and returned IDs go to ReferenceFactoryCache first; then
                    // each cached entry i takes the name and description at index i.
                    ReferenceFactoryCache.resolveReferencesToIDs(viewsInCache, m_ids, null);

                    for (int i = 0; i < viewsInCache.size(); ++i)
                        m_views.updateView(m_ids[i], m_names[i], m_descriptions[i]);
                }

                // Entries beyond the number already cached are added as new views. For example,
                // with 2 cached refs and 5 IDs, indexes 2, 3 and 4 are added.
                for (int j = viewsInCache.size(); j < m_ids.Length; ++j)
                    m_views.addView(m_ids[j], m_names[j], m_descriptions[j], m_fullnames[j], m_bUpdateCache);

                if (m_bUpdateCache) {
                    // Linking relies on the cache's array order following the reply's pre-order,
                    // so that the child counts line up with the views.
                    View[] views = m_views.toArray();

                    buildViewHierarchy(0, views, m_childCounts);
                }
            }
        }

        /// <summary>
        /// For each of the parent's children, this names the entry at m_index as parent/name and
        /// advances m_index. It then recurses so that the child's own children take the positions
        /// that follow.
        /// </summary>
        private void buildFullNames(System.String parent, int nViewsInParent) {
            for (int j = 0; j < nViewsInParent; ++j) {
                m_fullnames[m_index] = parent + "/" + m_names[m_index];

                System.String parentName = m_fullnames[m_index];
                int nInParent = m_childCounts[m_index];
                ++m_index;
                buildFullNames(parentName, nInParent);
            }
        }

        /// <summary>
        /// Links the view at parentIndex to its children and returns the index just past its
        /// subtree. Each recursive call jumps over one child's descendants to reach the next
        /// sibling. For example, counts [2, 1, 0, 0] give the root children 1 and 3 and view 1
        /// child 2, and the call returns 4.
        /// </summary>
        private int buildViewHierarchy(int parentIndex, View[] views, int[] viewChildCounts) {
            View view = views[parentIndex];
            int childCount = viewChildCounts[parentIndex];

            if (childCount < 0)
                throw new java.lang.NegativeArraySizeException();
            else {
                // Sized by the reply's count; a leaf view gets an empty array.
                View[] derivedViews = new View[childCount];
                int nextIndexIfAny = parentIndex + 1;

                for (int i = 0; i < childCount; ++i) {
                    View derivedView = views[nextIndexIfAny];

                    derivedView.setParentView(view);
                    derivedViews[i] = derivedView;
                    nextIndexIfAny = buildViewHierarchy(nextIndexIfAny, views, viewChildCounts);
                }

                view.setDerivedViews(derivedViews);
                return nextIndexIfAny;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitBlock() {
            m_project = null;
            m_views = null;
            m_bUpdateCache = false;
            m_ids = null;
            m_names = null;
            m_descriptions = null;
            m_childCounts = null;
        }
        };

        }
