/*
 * Builds the request that creates a project on the server and reads back what the server assigns
 * to it. The constructor stores every creation setting. push writes them in a fixed order, then
 * appends the folder tree. getNamesAndCounts flattens that tree into a pre-order list of names and
 * a parallel list of subfolder counts. pop reads the connection ID, the component GUIDs and the
 * new project ID, and the getters return these values only once pop has run. All instances share
 * one route held in a static field.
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
    internal partial class Project_Cmd_Create : CommandMacro {
        /// <summary>
        /// Root of the folder tree sent with the request. push walks it through getNamesAndCounts,
        /// so it must refer to a folder by the time push runs.
        /// </summary>
        private Folder m_FolderTree;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal GUID m_ClientID;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal System.String m_ProjectName;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal int m_nViewID;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal ViewConfiguration m_Config;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal System.String m_Description;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal int m_nCompaction;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal int m_nEncryption;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal bool m_bUseMail;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal System.String m_RootDirectory;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal int m_nProjectType;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal System.String m_ConfigSource1;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal System.String m_ConfigSource2;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal int m_nConnectID;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal GUID[] m_ComponentGuids;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal int m_ID;

        /// <summary>
        /// One route shared by every instance and returned unchanged by getCommandRoute.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static CommandRoute m_route;

        /// <summary>
        /// Returns the value read by pop; it stays zero until pop has run.
        /// </summary>
        public virtual int getConnectID() {
            return m_nConnectID;
        }

        public virtual GUID[] getComponentGuids() {
            return m_ComponentGuids;
        }

        /// <summary>
        /// Returns the project ID read from the reply by pop; zero before then.
        /// </summary>
        public virtual int getProjectID() {
            return m_ID;
        }

        public Project_Cmd_Create(GUID auth, System.String projectName, int nViewID, ViewConfiguration config, System.String description, int nCompaction, int nEncryption, bool bUseMail, System.String rootDirectory, int nProjectType, System.String configSource1, System.String configSource2, Folder folderTree) {
            // InitBlock runs first, so the zero and false values it sets are replaced at once by
            // the arguments below. The folder tree is kept by reference.
            InitBlock();
            m_ClientID = auth;
            m_ProjectName = projectName;
            m_nViewID = nViewID;
            m_Config = config;
            m_Description = description;
            m_nCompaction = nCompaction;
            m_nEncryption = nEncryption;
            m_bUseMail = bUseMail;
            m_RootDirectory = rootDirectory;
            m_nProjectType = nProjectType;
            m_ConfigSource1 = configSource1;
            m_ConfigSource2 = configSource2;
            m_FolderTree = folderTree;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported() {
            // Retry goes through the shared edit-command check, whereas the property and view
            // queries in this package always allow it.
            return isRetrySupportedForEditCommand();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd) {
            // Fields are written with no names or tags, so the order below is the layout the
            // receiver must match; moving or removing a write shifts the meaning of every later
            // field.
            cmd.writeGUID(m_ClientID);
            cmd.writeString(m_ProjectName);
            cmd.writeInt(m_nViewID);
            // The view configuration writes its own fields into the same command stream, between
            // the view ID and the constant flag.
            m_Config.writeGuts(cmd);
            // A constant true goes here whatever the fields hold.
            cmd.writeBoolean(true);
            cmd.writeString(m_Description);
            cmd.writeInt(m_nCompaction);
            cmd.writeInt(m_nEncryption);
            cmd.writeBoolean(m_bUseMail);
            cmd.writeString(m_RootDirectory);
            cmd.writeInt(m_nProjectType);
            cmd.writeString(m_ConfigSource1);
            cmd.writeString(m_ConfigSource2);
            java.util.Vector folderNames = new java.util.Vector();
            java.util.Vector childCounts = new java.util.Vector();

            // Flattens the tree in pre-order. For example, a root A with subfolders B (holding C)
            // and D gives names [A, B, C, D] and counts [2, 1, 0, 0].
            getNamesAndCounts(
                        m_FolderTree, 
                        folderNames, 
                        childCounts
                    );

            // Each recursion step appends one entry to both vectors, so their sizes should always
            // match; a mismatch is reported as an internal error before anything more is written.
            if (folderNames.size() != childCounts.size())
                Assert.internalError("Project_Cmd_Create.push(), folderNames.size()=" + folderNames.size() + ", childCounts.size()=" + childCounts.size());

            // The names go out as one size-prefixed list, followed by the counts as a second
            // size-prefixed list, not interleaved.
            cmd.writeInt(folderNames.size());
            int i = 0;

            while (i < folderNames.size()) {
                cmd.writeString((System.String) folderNames.elementAt(i));
                ++i;
            }

            cmd.writeInt(childCounts.size());
            int j = 0;

            while (j < childCounts.size()) {
                cmd.writeInt(((java.lang.Integer) childCounts.elementAt(j)).intValue());
                ++j;
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void pop(Command cmd) {
            // The reply is read in this order: connection ID, component GUID array, then the new
            // project ID.
            m_nConnectID = cmd.readInt();
            m_ComponentGuids = cmd.readGUIDArray();
            m_ID = cmd.readInt();
            // One more int follows in the reply; it is read and its value is not kept.
            cmd.readInt();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        private void getNamesAndCounts(Folder folder, java.util.Vector folderNames, java.util.Vector childCounts) {
            folderNames.addElement((System.Object) folder.getName());
            childCounts.addElement((System.Object) new java.lang.Integer(folder.getSubFolderCount()));

            Folder[] subFolders = folder.getSubFolders();

            for (int i = 0; i < subFolders.Length; ++i)
                getNamesAndCounts(subFolders[i], folderNames, childCounts);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override CommandRoute getCommandRoute() {
            return m_route;
        }

        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitBlock() {
            m_nCompaction = 0;
            m_nEncryption = 0;
            m_bUseMail = false;
            m_nProjectType = 0;
        }
        };

        }
