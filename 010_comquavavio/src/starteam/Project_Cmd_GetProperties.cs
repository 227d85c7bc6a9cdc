/*
 * Fetches the property values of one project and stores them in an existing TypedResource_Data.
 * The static execute looks up the project by the data's ID, builds the command and runs it on the
 * server's connection. It passes the session ID, the project's view session ID and the project
 * component ID. The request body is empty. pop reads a property header and then a variant matrix,
 * which a marshaler for the project type writes into the data through a map with one entry.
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
    internal partial class Project_Cmd_GetProperties : CommandMacro {
        /// <summary>
        /// Receives the fetched values; pop puts it in the marshaler's map under its own ID.
        /// </summary>
        private TypedResource_Data m_data;
        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static CommandRoute m_route;
        /// <summary>
        /// Property list read from the reply before the values.
        /// </summary>
        private com.quavavio.starteam.vts.pickle.PropertyInfo[] m_header;
        private Server m_server;

        public static void execute(Server s, TypedResource_Data d) {
            Project_Cmd_GetProperties cmd = new Project_Cmd_GetProperties(s, d);
            // The server must already know a project under the data's ID, because that project's
            // view session ID is needed for execution.
            Project p = s.getProject(d.getID());

            cmd.execute(s.useConnection(), s.getSession().getID(), p.getViewSessionID(), s.getComponentID(ServerComponentInfo.PROJECT));
        }

        public Project_Cmd_GetProperties(Server server, TypedResource_Data data) {
            InitBlock();
            m_server = server;
            m_data = data;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported() {
            // Retry is always allowed here, unlike create and delete, which use the edit-command
            // rule.
            return true;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd) {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void pop(Command cmd) {
            // The property list comes before the matrix in the reply, so it has to be read first.
            m_header = com.quavavio.starteam.vts.pickle.PropertyInfo.readPropertyList(cmd);

            // A map with exactly one entry, this data under its integer ID, gives the marshaler
            // its single target.
            java.util.Hashtable dataMap = new java.util.Hashtable();

            dataMap.put((System.Object) new java.lang.Integer(m_data.getID()), (System.Object) m_data);

            // Resolves the project type through the server's type names, so the marshaler works
            // against that type.
            Type ptype = m_server.typeForName(m_server.getTypeNames().PROJECT);
            TypedResource_VariantMatrix_Marshaler marshaler = new TypedResource_VariantMatrix_Marshaler(ptype, dataMap);
            VariantMatrix_Reader.read(cmd, marshaler);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override CommandRoute getCommandRoute() {
            return m_route;
        }

        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitBlock() {
            m_header = null;
            m_data = null;
            m_server = null;
        }
        };

        }
