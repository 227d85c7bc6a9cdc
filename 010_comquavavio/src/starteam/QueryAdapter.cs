/*
 * Gives QueryListener implementers a base whose three callbacks, for added, changed and deleted
 * queries, do nothing, so a subclass overrides only the events it cares about. The clone and
 * ToString helpers go through the runtime's object implementation.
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
    using Assert = com.quavavio.util.Assert;
    using GUID = com.quavavio.util.GUID;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/QueryListener;")]
    public abstract class QueryAdapter : QueryListener {
        /// <summary>
        /// Does nothing unless overridden; the same holds for the changed and deleted callbacks.
        /// </summary>
        public virtual void queryAdded(QueryEvent e) {
        }

        public virtual void queryChanged(QueryEvent e) {
        }

        public virtual void queryDeleted(QueryEvent e) {
        }

        public QueryAdapter() {
        }

        [com.ms.vjsharp.cor.JavaFlags(32772)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual System.Object MemberwiseClone() {
            // The runtime clone check runs before the shallow copy is made and can throw
            // CloneNotSupportedException.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public override System.String ToString() {
            // Uses the runtime's default object text.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    };

        }
