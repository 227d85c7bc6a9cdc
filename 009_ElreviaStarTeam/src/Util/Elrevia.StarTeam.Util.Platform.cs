/*
 * Offers .NET code the host facts and file operations of the Java Platform class. These cover file
 * timestamps, writable and executable flags, command strings, OS and machine names, the path
 * delimiter, the line end and workstation options. Each static member calls the matching Java
 * static method, wraps a FileInfo in a FileAdapter where a file is involved, and rethrows any Java
 * Throwable as Wrapper.Wrap produces it. Nothing is cached: every property read makes a fresh Java
 * call. The static constructor runs SDKWrapper.Init before first use, and the internal
 * constructors keep instances inside the assembly.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.io;
using java.lang;

namespace Elrevia.StarTeam.Util
{
    public class Platform : IWrapper
    {
        object IWrapper.Unwrap()
        {
            return m_impl;
        }

        public override string ToString()
        {
            return m_impl.ToString();
        }
        
        public override bool Equals(object obj)
        {
            Platform other = obj as Platform;
            if(other == null) return false;
            return m_impl.Equals((com.quavavio.util.Platform) other);
        }

        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }


        static Platform()
        {
            SDKWrapper.Init();
        }

        public static implicit operator com.quavavio.util.Platform (Platform arg) {
            if (arg == null) return null;
            return arg.m_impl;
        }

        private com.quavavio.util.Platform m_impl = null;
        #region Constructors
        
        internal Platform (com.quavavio.util.Platform impl) {
            m_impl = impl;
        }

        internal Platform() {
        }

        #endregion

        /// <summary>
        /// The double from getFileLastModified is returned unchanged; no DateTime conversion
        /// happens in this wrapper.
        /// </summary>
        public static System.Double GetFileLastModified(System.IO.FileInfo file) {
            try {
                return com.quavavio.util.Platform.getFileLastModified(new FileAdapter(file));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// oletime is handed to setFileLastModified unchanged, together with the FileAdapter for
        /// file.
        /// </summary>
        public static void SetFileLastModified(System.IO.FileInfo file, System.Double oletime) {
            try {
                com.quavavio.util.Platform.setFileLastModified(new FileAdapter(file), oletime);
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        public static System.Boolean GetFileWritable(System.IO.FileInfo file) {
            try {
                return com.quavavio.util.Platform.getFileWritable(new FileAdapter(file));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// val goes to setFileWritable as it is. GetFileWritable reads the flag back through the
        /// same Java class.
        /// </summary>
        public static void SetFileWritable(System.IO.FileInfo file, System.Boolean val) {
            try {
                com.quavavio.util.Platform.setFileWritable(new FileAdapter(file), val);
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        public static System.Boolean GetFileExecutable(System.IO.FileInfo file) {
            try {
                return com.quavavio.util.Platform.getFileExecutable(new FileAdapter(file));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        public static void SetFileExecutable(System.IO.FileInfo file, System.Boolean executable) {
            try {
                com.quavavio.util.Platform.setFileExecutable(new FileAdapter(file), executable);
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// Any output of printProps is produced on the Java side, and nothing is returned to the
        /// caller.
        /// </summary>
        public static void PrintProps() {
            try {
                com.quavavio.util.Platform.printProps();
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// Calls caseSensitiveFileNames afresh on each access.
        /// </summary>
        public static System.Boolean CaseSensitiveFileNames
        {
            get {
                try {
                    return com.quavavio.util.Platform.caseSensitiveFileNames();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        /// <summary>
        /// A new WorkStationOptionsAdapter is built around the Java options object on each read.
        /// Calls made through the returned interface are forwarded to that Java object, and
        /// repeated reads give separate adapter instances.
        /// </summary>
        public static WorkStationOptions WSOptions
        {
            get {
                try {
                    return new WorkStationOptionsAdapter(
                        com.quavavio.util.Platform.getWSOptions());
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        /// <summary>
        /// The Java ID is passed through GUID.Wrap before it is returned.
        /// </summary>
        public static GUID WorkStationID
        {
            get {
                try {
                    return GUID.Wrap(com.quavavio.util.Platform.getWorkStationID());
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        /// <summary>
        /// SetReadOnlyCmd, SetWritableCmd and TouchCmd return the command strings exactly as the
        /// Java class supplies them. This wrapper neither builds nor runs them.
        /// </summary>
        public static System.String SetReadOnlyCmd
        {
            get {
                try {
                    return com.quavavio.util.Platform.getSetReadOnlyCmd();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        /// <summary>
        /// IsWin32 and IsDotNET come from two separate Java calls, so each can be checked on its
        /// own.
        /// </summary>
        public static System.Boolean IsWin32
        {
            get {
                try {
                    return com.quavavio.util.Platform.isWin32();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public static System.Boolean IsDotNET
        {
            get {
                try {
                    return com.quavavio.util.Platform.isDotNET();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        /// <summary>
        /// FilePathDelim and EOL are strings rather than chars, as the Java getters return them.
        /// </summary>
        public static System.String FilePathDelim
        {
            get {
                try {
                    return com.quavavio.util.Platform.getFilePathDelim();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public static System.String TouchCmd
        {
            get {
                try {
                    return com.quavavio.util.Platform.getTouchCmd();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public static System.String OSName
        {
            get {
                try {
                    return com.quavavio.util.Platform.getOSName();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public static System.String SetWritableCmd
        {
            get {
                try {
                    return com.quavavio.util.Platform.getSetWritableCmd();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public static System.String MachineName
        {
            get {
                try {
                    return com.quavavio.util.Platform.getMachineName();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }

        public static System.String EOL
        {
            get {
                try {
                    return com.quavavio.util.Platform.getEOL();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }
    }
}
