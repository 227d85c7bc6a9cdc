using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;
using com.ms.vjsharp.cor;
using java.io;
using java.lang;
using java.util;

namespace com.quavavio.starteam
{
    /// <summary>StarTeam substitution keywords.</summary>
    internal class Keywords : BaseKeywords
    {
        //------------------------------------------------
        // Public methods
        //------------------------------------------------

        /// <summary>Initialize keywords from the data provided in the server-side arguments.</summary>
        /// <param name="fileItem">the file being processed.</param>
        /// <param name="serverValues">field values obtained from server (pickle) object.</param>
        /// <param name="history">array of item revision history obtained from the server.</param>
        /// <param name="views">array of views obtained from the server.</param>
        /// <exception cref="IOException">if an I/O error occurs.</exception>
        internal virtual void setFrom(File fileItem,
                                      KeywordValues serverValues,
                                      com.quavavio.starteam.vts.pickle.ItemRevision[] history,
                                      View[] views)
        {
            Hashtable viewlist = new Hashtable();
            Hashtable userlist = new Hashtable();

            // Ids are boxed as java.lang.Integer because the lookups in viewName and userName use
            // that key type.
            for (int i = 0; i < views.Length; i++)
            {
                View v = views[i];
                viewlist.put(new Integer(v.getViewID()), v.getName());
            }

            // This fetches the server's whole user list once, so each history line needs only a
            // table lookup.
            foreach (User u in fileItem.getServer().getUsers())
            {
                userlist.put(new Integer(u.getID()), u.getName());
            }

            setFrom(fileItem, serverValues, history, userlist, viewlist);
        }

        /// <summary>Initialize keywords from the data provided in the server-side arguments.</summary>
        /// <param name="fileItem">the file being processed.</param>
        /// <param name="serverValues">field values obtained from server (pickle) object.</param>
        /// <param name="history">array of item revision history obtained from the server.</param>
        /// <param name="userNames">a Hashtable containing Integers mapped to user names.</param>
        /// <param name="viewNames">a Hashtable containing Integers mapped to view names.</param>
        /// <exception cref="IOException">if an I/O error occurs.</exception>
        internal virtual void setFrom(File fileItem,
                                      KeywordValues serverValues,
                                      com.quavavio.starteam.vts.pickle.ItemRevision[] history,
                                      Hashtable userNames,
                                      Hashtable viewNames)
        {
            // Free resources.
            clear();

            //------------------------------------------------
            // Set up
            //------------------------------------------------
            System.String filename = fileItem.getName();
            // The check-in date arrives as an OLE automation date (days as a double) and is
            // wrapped as an OLEDate.
            double dTime = serverValues.m_date;
            OLEDate checkinDate = new OLEDate(dTime);
            System.String author = serverValues.m_author;
            System.String locker = serverValues.m_locker;
            int revision = serverValues.m_revision;

            //------------------------------------------------
            // Populate keyword map.
            //------------------------------------------------

            //
            // Non-value keyword.
            //
            add(new NoKeywords());

            //
            // Simple keywords.
            //
            add(new SimpleKeyword("Workfile", filename));
            // Subproject and Folder expand to the same value: the name of the file's parent
            // folder.
            add(new SimpleKeyword("Subproject", fileItem.getParentFolder().getName()));
            add(new SimpleKeyword("Folder", fileItem.getParentFolder().getName()));
            add(new SimpleKeyword("Project", fileItem.getView().getProject().getName()));
            add(new SimpleKeyword("Author", author));
            add(new SimpleKeyword("Revision", Integer.toString(revision)));
            // Each date keyword comes in a local form and a UTC form; the second argument selects
            // UTC.
            add(new SimpleKeyword("Date", formatDate(checkinDate, false)));
            add(new SimpleKeyword("DateUTC", formatDate(checkinDate, true)));
            add(new SimpleKeyword("Locker", locker));

            //
            // LogKeyword
            //
            Vector historyVec = new Vector();
            for (int i = 0; i < history.Length; i++)
            {
                com.quavavio.starteam.vts.pickle.ItemRevision ver = history[i];
                // Only revisions at or below the checked-out revision go into the log. Later
                // history is left out, so the log matches the file's content.
                if (revision >= ver.m_pathRevision)
                {
                    historyVec.addElement(new LogLine(ver.m_pathRevision,
                                                        viewName(ver.m_viewID, viewNames),
                                                        ver.m_dotNotation,
                                                        new OLEDate(ver.m_time),
                                                        userName(ver.m_userID, userNames),
                                                        ver.m_comment));
                }
            }
            LogLine[] log = new LogLine[historyVec.size()];
            historyVec.copyInto(log);
            // Two log keywords are registered from the same lines, one with the flag false and one
            // with it true.
            add(new LogKeyword(log, false));
            add(new LogKeyword(log, true));

            //
            // Compound keywords.
            //
            add(new SimpleKeyword("Header", filename + ", " + revision + ", "
                                  + formatDate(checkinDate, false) + ", " + author));
            add(new SimpleKeyword("HeaderUTC", filename + ", " + revision + ", "
                                  + formatDate(checkinDate, true) + ", " + author));
            // Stays empty if no history entry matches the revision; the Id keyword then has
            // nothing between ",v " and the date.
            System.String dotnotation = "";
            for (int i = 0; i < history.Length; i++)
            {
                com.quavavio.starteam.vts.pickle.ItemRevision ver = history[i];
                // There is no break, so if several entries share this revision, the last one wins.
                if (revision == ver.m_pathRevision)
                {
                    dotnotation = ver.m_dotNotation;
                }
            }
            // Id always uses the UTC date. For file a.txt at dot notation 1.3 it reads "a.txt,v
            // 1.3, <UTC date>, <author>".
            add(new SimpleKeyword("Id", filename + ",v " + dotnotation + ", "
                                  + formatDate(checkinDate, true) + ", " + author));
        }

        //------------------------------------------------
        // Private methods
        //------------------------------------------------

        /// <summary>Get the view name corresponding to the given view id.</summary>
        /// <param name="viewID">numeric view identifier</param>
        /// <param name="viewNames">a Hashtable containing Integers mapped to view names</param>
        /// <returns>view name.</returns>
        /// <exception cref="IOException">if an I/O error occurs.</exception>
        private System.String viewName(int viewID, Hashtable viewNames)
        {
            System.String viewName = (System.String)viewNames.get(new Integer(viewID));
            // An id missing from the table yields an empty name instead of null, so the log line
            // is still built.
            if (viewName == null)
            {
                viewName = "";
            }
            return viewName;
        }

        /// <summary>Get the user name corresponding to the given user id.</summary>
        /// <param name="userID">numeric user identifier</param>
        /// <param name="userNames">a Hashtable containing Integers mapped to user names</param>
        /// <returns>user name.</returns>
        /// <exception cref="IOException">if an I/O error occurs.</exception>
        private System.String userName(int userID, Hashtable userNames)
        {
            System.String userName = (System.String)userNames.get(new Integer(userID));
            // Users that are not in the table get an empty name rather than null.
            if (userName == null)
            {
                userName = "";
            }
            return userName;
        }

        private static System.String EMPTY_STRING;
    }
}
