/*
 * Defines the project-deletion command, which sends no request fields and reads no reply fields
 * because push and pop are both empty. Retry follows the same edit-command rule as project
 * creation, and every instance returns the one route held in a static field.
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
    internal class Project_Cmd_Delete : CommandMacro {
        [com.ms.vjsharp.cor.JavaFlags(26)]
        private static CommandRoute m_route;

        public Project_Cmd_Delete() {
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported() {
            // Uses the edit-command retry check instead of always allowing retry.
            return isRetrySupportedForEditCommand();
        }

        /// <summary>
        /// No request body is written for this command.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void push(Command cmd) {
        }

        /// <summary>
        /// Nothing is read from the reply, so the command keeps no result.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command cmd) {
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override CommandRoute getCommandRoute() {
            return m_route;
        }
        };

        }
