namespace com.quavavio.starteam
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.quavavio.util;
    using java.io;
    using System;
    
    /// <summary>
    /// Represents session information about the client.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The client context contains session information about the client such as host name,
    /// work station ID, end of line and the location of the local file system.
    /// </para>
    /// </remarks>
    /// <seealso cref="DirectoryOverrides"/>
    /// <seealso cref="LocalServer.open(StarTeamURL, ClientContext)"/>
    /// <seealso cref="LocalServer.open(java.util.Properties, ClientContext)"/>
    public class ClientContext
    {
        /// <summary>
        /// End of line sequence consisting of a carriage return and a line feed.
        /// </summary>
        [JavaFlags(25)]
        public static string EOL_CRLF;

        /// <summary>
        /// End of line sequence consisting of a line feed.
        /// </summary>
        [JavaFlags(25)]
        public static string EOL_LF;

        /// <summary>
        /// End of line sequence consisting of a carriage return.
        /// </summary>
        [JavaFlags(25)]
        public static string EOL_CR;

        /// <summary>
        /// End of line sequence for the Windows operating system.
        /// </summary>
        [JavaFlags(25)]
        public static string EOL_WINDOWS;

        /// <summary>
        /// End of line sequence for Unix, Linux, etc.
        /// </summary>
        [JavaFlags(25)]
        public static string EOL_UNIX;

        /// <summary>
        /// End of line sequence for the Macintosh operating system.
        /// </summary>
        [JavaFlags(25)]
        public static string EOL_MAC;

        private com.quavavio.util.GUID m_wsid;

        private string m_eol;

        private bool m_case;

        private string m_fileDelim;

        private string m_hostName;

        private DirectoryOverrides m_overrides;

        /// <summary>
        /// Constructs a ClientContext object with the settings of the client machine.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This constructor is used to create a client context, by calling Platform methods
        /// to set the end of line, file path delimiter, and case sensitivity. The client context
        /// also identifies the client's workstation ID and host name, determined from the client
        /// machine. This constructor also loads the DirectoryOverrides object based on
        /// reading the overrides INI file in the user preferences folder.
        /// </para>
        /// </remarks>
        /// <exception cref="SDKRuntimeException">
        /// An <strong>SDKRuntimeException</strong> is thrown if loading the INI file fails with an IOException.
        /// </exception>
        /// <seealso cref="com.quavavio.starteam.DirectoryOverrides.loadDefault"/>
        public ClientContext() : this(Platform.getWorkStationID(), Platform.getMachineName(), Platform.getEOL(), Platform.caseSensitiveFileNames(), Platform.getFilePathDelim(), new DirectoryOverrides())
        {
            // The delegated constructor stores an empty DirectoryOverrides; it is filled here from
            // the default INI file.
            DirectoryOverrides overrides = this.getDirectoryOverrides();
            try
            {
                overrides.loadDefault();
            }
            catch (java.io.IOException e)
            {
                object[] args = new object[] { this.getDirectoryOverrides().getSourceFile().getPath() };
                string message = Res.formatKey(ResIDs.ERROR_LOADING_INI_FILE_FMT, args);
                throw new SDKRuntimeException(message, e);
            }
        }

        /// <summary>
        /// Constructs a ClientContext object with the settings of the client machine
        /// and the given work station ID.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This constructor is used to create a client context, by calling Platform methods
        /// to set the end of line, file path delimiter, and case sensitivity. The client context
        /// also identifies the client's host name, determined from the client machine; if no
        /// workstation ID is given, it is determined from the client machine as well.
        /// This constructor also loads the DirectoryOverrides object based on
        /// reading the overrides INI file in the user preferences folder.
        /// </para>
        /// </remarks>
        /// <param name="workStationID">GUID for the current workstation ID associated with this client context object</param>
        /// <exception cref="SDKRuntimeException">
        /// An <strong>SDKRuntimeException</strong> is thrown if loading the INI file fails with an IOException.
        /// </exception>
        /// <seealso cref="com.quavavio.starteam.DirectoryOverrides.loadDefault"/>	    
        public ClientContext(com.quavavio.util.GUID workStationID) : this(workStationID != null ? workStationID : Platform.getWorkStationID(), Platform.getMachineName(), Platform.getEOL(), Platform.caseSensitiveFileNames(), Platform.getFilePathDelim(), new DirectoryOverrides())
        {
            DirectoryOverrides overrides = this.getDirectoryOverrides();
            try
            {
                overrides.loadDefault();
            }
            catch (java.io.IOException e)
            {
                object[] args = new object[] { this.getDirectoryOverrides().getSourceFile().getPath() };
                string message = Res.formatKey(ResIDs.ERROR_LOADING_INI_FILE_FMT, args);
                throw new SDKRuntimeException(message, e);
            }
        }

        /// <summary>
        /// Constructs a ClientContext object with parameters defining client configuration.
        /// </summary>
        /// <param name="workStationID">GUID for the current workstation ID associated with this client context object</param>
        /// <param name="hostname">String representing the host name for the client machine</param>
        /// <param name="eol">End of line sequence used when determining out of date files locally</param>
        /// <param name="caseSensitive">Boolean indicating whether file names are case sensitive</param>
        /// <param name="filePathDelim">File path separator, typically <c>\\</c> or <c>/</c>. Should not be null or empty</param>
        /// <param name="overrides">{@link DirectoryOverrides} object filled with overrides from the <c>overrides.ini</c> file</param>
        /// <seealso cref="DirectoryOverrides"/>
        public ClientContext(com.quavavio.util.GUID workStationID, string hostname, string eol, bool caseSensitive, string filePathDelim, DirectoryOverrides overrides)
        {
            this.m_wsid = workStationID;
            this.m_eol = eol;
            this.m_case = caseSensitive;
            this.m_fileDelim = filePathDelim;
            this.m_hostName = hostname;
            this.m_overrides = overrides;
        }

        /// <summary>
        /// Gets the GUID for the workstation ID associated with this client context object.
        /// </summary>
        /// <returns>GUID for the workstation.</returns> 
        public virtual com.quavavio.util.GUID getWorkStationID()
        {
            return this.m_wsid;
        }

        /// <summary>
        /// Gets the host name for the client machine.
        /// </summary>
        /// <returns>The name of the host computer.</returns>
        public virtual string getHostName()
        {
            return this.m_hostName;
        }

        /// <summary>
        /// Gets the current end of line sequence.
        /// </summary>
        /// <returns>The end of line sequence currently associated with this client context object.</returns>
        public virtual string getEOL()
        {
            return this.m_eol;
        }

        /// <summary>
        /// Sets the end of line sequence.
        /// </summary>
        /// <param name="eol">New value for the end of line sequence</param>
        /// <seealso cref="ClientContext.EOL_CR"/>
        /// <seealso cref="ClientContext.EOL_LF"/>
        /// <seealso cref="ClientContext.EOL_CRLF"/>
        public virtual void setEOL(string eol)
        {
            this.m_eol = eol;
        }

        /// <summary>
        /// Gets the status of whether file names are case sensitive. 
        /// </summary>
        /// <remarks>
        /// <para>
        /// When getting file objects, the directory name is represented
        /// to match the case sensitivity returned by the client context.
        /// </para>
        /// </remarks>
        /// <returns><strong>true</strong> if names are case sensitive, <strong>false</strong> otherwise.</returns>
        public virtual bool getCaseSensitiveFileNames()
        {
            return this.m_case;
        }

        /// <summary>
        /// Sets whether file names are case sensitive. 
        /// </summary>
        /// <param name="caseSensitive">Boolean indicating whether file names are case sensitive</param>
        public virtual void setCaseSensitiveFileNames(bool caseSensitive)
        {
            this.m_case = caseSensitive;
        }

        /// <summary>
        /// Gets the file path delimiter.
        /// </summary>
        /// <returns>The file path delimiter currently set for the client context.</returns>
        public virtual string getFilePathDelimiter()
        {
            return this.m_fileDelim;
        }

        /// <summary>
        /// Sets the file path delimiter.
        /// </summary>
        /// <param name="delim">File path separator, typically <c>\\</c> or <c>/</c>. Should not be <strong>null</strong> or empty</param>
        public virtual void setFilePathDelimiter(string delim)
        {
            this.m_fileDelim = delim;
        }

        /// <summary>
        /// Gets the DirectoryOverrides for this client context.
        /// </summary>
        /// <returns>{@link DirectoryOverrides} object filled with overrides from the <c>overrides.ini</c> file</returns>
        /// <seealso cref="DirectoryOverrides"/>
        public virtual DirectoryOverrides getDirectoryOverrides()
        {
            return this.m_overrides;
        }

        /// <summary>
        /// Sets the DirectoryOverrides object used by this client context.
        /// </summary>
        /// <param name="overrides">{@link DirectoryOverrides} object filled with overrides from the <c>overrides.ini</c> file</param>
        public virtual void setDirectoryOverrides(DirectoryOverrides overrides)
        {
            this.m_overrides = overrides;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(32769)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
