/*
 * Sends a request to open an existing project in a given view and reads back the connection ID and
 * component GUIDs. The constructor passes the server and a zero to the
 * CmdMacroGlobalServiceCommand base and stores the client GUID, project ID, view ID and view
 * configuration. push writes these in that order, with the configuration writing itself last. pop
 * fills the fields that the two getters return.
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
    internal class Project_Cmd_Open : CmdMacroGlobalServiceCommand {
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal GUID m_ClientID;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal int m_ProjectID;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal int m_nViewID;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal ViewConfiguration m_Config;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal int m_nConnectID;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal GUID[] m_ComponentGuids;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal int m_ID;

        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static CommandRoute m_route;

        public virtual int getConnectID() {
            return m_nConnectID;
        }

        public virtual GUID[] getComponentGuids() {
            return m_ComponentGuids;
        }

        public Project_Cmd_Open(Server server, GUID auth, int projectID, int nViewID, ViewConfiguration config) : 
            base(server, 0)
        {
            m_ClientID = auth;
            m_ProjectID = projectID;
            m_nViewID = nViewID;
            m_Config = config;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported() {
            // Retry is always allowed, while project creation uses the edit-command rule.
            return true;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd) {
            // The layout matches the start of project creation, except that the project is given
            // by ID rather than name and nothing follows the configuration.
            cmd.writeGUID(m_ClientID);
            cmd.writeInt(m_ProjectID);
            cmd.writeInt(m_nViewID);
            m_Config.writeGuts(cmd);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command cmd) {
            // Reads only the connection ID and the GUID array from the reply.
            m_nConnectID = cmd.readInt();
            m_ComponentGuids = cmd.readGUIDArray();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override CommandRoute getCommandRoute() {
            return m_route;
        }
        };

        }
