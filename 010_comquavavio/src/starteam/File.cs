using System;
using System.Collections;
using java.io;
using java.util;
using com.elrevia.starteam.util;
using com.quavavio.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
	/// <summary>
	/// A file in a StarTeam repository.
	/// </summary>
    public partial class File : Item
    {
        /// <summary>
        /// Returns the current default file content encoding.
        /// </summary>
        /// <returns>A fully-qualified encoding name, for example, "UTF-8".
        /// </returns>
        [ObsoleteAttribute()]
        public static string getDefaultEncoding()
        {
            return com.elrevia.starteam.util.Encoding.getDefaultStarTeamEncoding().getName();
        }
		
        /// <summary>
        /// Globally specifies the file content encoding to use when reading the
        /// bytes of a File's underlying server content or when writing character
        /// content given by the user to bytes on the server.
        /// </summary>
        /// <param name="name">A fully-qualified encoding name, for example, "UTF-8".
        /// </param>
        [ObsoleteAttribute()]
        public static void  setDefaultEncoding(System.String name)
        {
            if (name == null)
            {
                Assert.nullArgument("String", "name");
            }

            com.elrevia.starteam.util.Encoding encoding = com.elrevia.starteam.util.Encoding.forName(name);
            if (name != null)
            {
                com.elrevia.starteam.util.Encoding.setDefaultStarTeamEncoding(encoding);
            }
            else
            {
                ((java.util.Hashtable)java.lang.System.getProperties()).put("starteam.file.encoding", name);
            }
        }

        internal File(Server server, View view)
            : base(server.getTypeNames().FILE, server, view)
        {
        }

        /// <summary>
        /// Creates a new file in the given parent folder.
        /// </summary>
        /// <param name="parentFolder">The folder that will contain the file.
        /// </param>
        public File(Folder parentFolder)
            : base(parentFolder.getTypeNames().FILE, parentFolder.getServer(), parentFolder.getView())
        {
            setParentFolder(parentFolder);
        }

        internal File(Server server, View view, int id)
            : base(server.getTypeNames().FILE, server, view, id)
        {
        }

        internal virtual int getRoutingClassID()
        {
            return getServer().getClassID(getTypeNames().FILE);
        }

        internal virtual int getRoutingComponentID()
        {
            return getServer().getComponentID(ServerComponentInfo.FILE);
        }

        internal virtual void setPVCSProjectID(int id)
        {
        }

        internal virtual void setPVCSRevision(System.String revision)
        {
        }

		////////////////////////////////////////////////////////////////////////////
		//
		//  The Item Interface
		//

		public virtual System.String getFullName()
		{
			verifyNotDisembodied();
			return getParentFolder().getFilePath(getName());
		}
		
		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		/// <returns> The name of the file.
		/// </returns>
		public override System.String getName()
		{
			return (System.String) getCachedValue(getPropertyNames().FILE_NAME);
		}
				
		/// <summary>
		/// Sets the name of the file.  The outlying <em>rename()</em>
		/// method must also be called to complete the rename operation.
		/// </summary>
		/// <param name="name">The new name of the file.
		/// </param>
		public virtual void  setName(System.String name)
		{
			put(getPropertyNames().FILE_NAME, name);
		}
		
		/// <summary>
		/// Gets the description of the file.
		/// </summary>
		/// <returns> The file's description.
		/// </returns>
		public virtual System.String getDescription()
		{
			return (System.String) getCachedValue(getPropertyNames().FILE_DESCRIPTION);
		}
		
		/// <summary>
		/// Sets the description of the file.  The <em>update()</em>
		/// method must also be called to complete the change.
		/// </summary>
		/// <param name="description">The new description of the file.
		/// </param>
		public virtual void  setDescription(System.String description)
		{
			put(getPropertyNames().FILE_DESCRIPTION, description);
		}
		
		/// <summary>
		/// Gets the initial Vault branch version for an unshared file.  Note that
		/// the file's last update may not have occurred on the Vault specified
		/// by this branch.
		/// </summary>
		/// <returns> The initial Vault revision number.
		/// </returns>
		public virtual int getVaultVersion()
		{
			return ((java.lang.Integer) getCachedValue(getPropertyNames().FILE_VAULT_BRANCH_VERSION)).intValue();
		}
		
		/// <summary>
		/// Gets the current content version number of the file.  The content
		/// version specifies a revision of this file independent of the Vault
		/// on which it was created.
		/// </summary>
		/// <returns> The current content version number.
		/// </returns>
		public virtual int getContentVersion()
		{
            return ((java.lang.Integer)getCachedValue(getPropertyNames().FILE_CONTENT_REVISION)).intValue();
		}
		
		/// <summary>
		/// Gets the timestamp the file was last modified in the StarTeam repository.
		/// </summary>
		/// <returns> The OLE encoded time.
		/// </returns>
		public virtual OLEDate getContentModificationTime()
		{
			return (OLEDate) getCachedValue(getPropertyNames().FILE_FILE_TIME_AT_CHECKIN);
		}
		
		/// <summary>
		/// Sets the time the file was last modified.  Note that this will
		/// fail if move method is not called.
		/// </summary>
		/// <param name="time"> The encoded time.
		/// </param>
		public virtual void  setContentModificationTime(OLEDate time)
		{
			put(getPropertyNames().FILE_FILE_TIME_AT_CHECKIN, time);
		}

		/// <summary>
		/// Gets the size of the file.
		/// </summary>
		/// <returns> The size of the file in bytes.
		/// </returns>
		public virtual int getSize()
		{
			return ((java.lang.Integer) getCachedValue(getPropertyNames().FILE_SIZE)).intValue();
		}

		/// <summary>
		/// Gets the archive type of the file.  Currently this can be Revision (the default)
		/// or Image.  If the file was <em> imported </em> by using
		/// a StarTeam <b> Data Migration </b> utility, then this value will typically be
		/// Image.
		/// </summary>
		/// <returns> The archive type of the file.
		/// </returns>
		public virtual int getArchiveType()
		{
			return ((java.lang.Integer) getCachedValue(getPropertyNames().FILE_ARCHIVE_TYPE)).intValue();
		}
		
		/// <summary>
		/// Gets an array of all possible archive types.
		/// </summary>
		/// <returns> An array whose elements are a set of values
		/// that represent the archive types for this file.
		/// </returns>
		/// <seealso cref="File.getArchiveTypeDisplayName"> 
		/// </seealso>
		public virtual int[] getPossibleArchiveType()
		{
			return getPossibleValues(getPropertyNames().FILE_ARCHIVE_TYPE);
		}
		
		/// <summary>
		/// Gets the display name of an archive type.
		/// </summary>
		/// <returns> The localized name for a given archive type.
		/// </returns>
		/// <seealso cref="File.getPossibleArchiveType"> 
		/// </seealso>
		public virtual System.String getArchiveTypeDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().FILE_ARCHIVE_TYPE, value);
		}
	
		/// <summary>
		/// Gets the archive format of the file.  (Shared, Full, or Delta)
		/// </summary>
		/// <returns> The archive format of the file.
		/// </returns>
		public virtual int getArchiveFormat()
		{
			return ((java.lang.Integer) getCachedValue(getPropertyNames().FILE_ARCHIVE_FORMAT)).intValue();
		}
		
		/// <summary>
		/// Gets the name of the file in the StarTeam repository.
        /// This will typically be <em> some </em> hash value.
		/// </summary>
		/// <returns> The name of the archive file on the server.
		/// </returns>
		public virtual System.String getArchiveName()
		{
			return (System.String) getCachedValue(getPropertyNames().FILE_ARCHIVE_NAME);
		}
		
		/// <summary>
		/// Gets an array of all possible archive formats.
		/// </summary>
		/// <returns> An array whose elements are a set of values that
		/// represent the archive format for this file.
		/// </returns>
		/// <seealso cref="File.getArchiveFormatDisplayName"> 
		/// </seealso>
		public virtual int[] getPossibleArchiveFormat()
		{
			return getPossibleValues(getPropertyNames().FILE_ARCHIVE_FORMAT);
		}
		
		/// <summary>
		/// Gets the display name of an archive format.
		/// </summary>
		/// <returns> The localized name for a given archive format.
		/// </returns>
		/// <seealso cref="File.getPossibleArchiveFormat"> 
		/// </seealso>
		public virtual System.String getArchiveFormatDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().FILE_ARCHIVE_FORMAT, value);
		}
		
		/// <summary>
		/// Gets the character set encoding of the file, for example the code page 
		/// for a Windows encoding.  This setting can be used to control the conversion 
		/// to some local character set encoding, for example, Shift-JIS.
		/// </summary>
		/// <returns> The character set encoding identifier.
		/// </returns>
		public virtual int getCharset()
		{
			return ((java.lang.Integer) getCachedValue(getPropertyNames().FILE_ENCODING)).intValue();
		}
		
		/// <summary>
		/// Gets an array of all possible character set encodings for a file.
		/// </summary>
		/// <returns> An array whose elements are a set of values that
		/// represent the file's possible character set encodings.
		/// </returns>
		/// <seealso cref="File.getCharsetDisplayName"> 
		/// </seealso>
		public virtual int[] getPossibleCharset()
		{
			return getPossibleValues(getPropertyNames().FILE_ENCODING);
		}
		
		/// <summary>
		/// Gets the display name of a character set encoding.
		/// </summary>
		/// <returns>The localized name for a given character set encoding.
		/// </returns>
		/// <seealso cref="File.getPossibleCharset"> 
		/// </seealso>
		public virtual System.String getCharsetDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().FILE_ENCODING, value);
		}

        /// <summary>
        /// Gets The MD5 <em>signature</em> of the file.
        /// </summary>
        /// <returns> The MD5 signature as a list of 16 digits.
        /// </returns>
        public virtual sbyte[] getMD5()
        {
            return (sbyte[])getCachedValue(getPropertyNames().FILE_MD5_CHECKSUM);
        }

        /// <summary>
        /// Gets the file storage format of the file.
        /// </summary>
        /// <returns> The file storage format of the file, one of
        /// <b>Text</b> or <b>Binary</b>.
        /// </returns>
        public virtual int getStorageFormat()
        {
            return ((java.lang.Integer)getCachedValue(getPropertyNames().FILE_STORAGE_TYPE)).intValue();
        }

        /// <summary>
        /// Sets the file storage format.  Specifying binary (the default) will prevent
        /// <b>Keyword Expansion</b> on this file.  Specifying text will allow
        /// <b>Keyword Expansion</b> if it is also enabled for the project.
        /// <p>
        /// Note that this value has no effect on <b>EOL Conversion</b>, which is
        /// enabled at <em>ProjectConfiguration.isEol()</em>.
        /// <p>
        /// Note that this method will fail if <em>move()</em> has not been
        /// called.
        /// </summary>
        /// <param name="storageFormat">The storage format.
        /// </param>
        public virtual void setStorageFormat(int storageFormat)
        {
            put(getPropertyNames().FILE_STORAGE_TYPE, new java.lang.Integer(storageFormat));
        }

        /// <summary>
        /// Gets an array of all possible file storage formats.
        /// </summary>
        /// <returns> An array whose elements are a set of values that
        /// represent the file storage format for this file.
        /// </returns>
        /// <seealso cref="File.getStorageFormatDisplayName"> 
        /// </seealso>
        public virtual int[] getPossibleStorageFormat()
        {
            return getPossibleValues(getPropertyNames().FILE_STORAGE_TYPE);
        }

        /// <summary>
        /// Gets the display name of a storage format.
        /// </summary>
        /// <returns> The localized name for a given storage format.
        /// </returns>
        /// <seealso cref="File.getPossibleStorageFormat"> 
        /// </seealso>
        public virtual System.String getStorageFormatDisplayName(int value)
        {
            return getEnumDisplayName(getPropertyNames().FILE_STORAGE_TYPE, value);
        }

        /// <summary>
        /// Gets the compression level of the file.
        /// </summary>
        /// <returns> The compression level of the file.
        /// </returns>
        public virtual int getCompression()
        {
            return ((java.lang.Integer)getCachedValue(getPropertyNames().FILE_COMPRESSION_LEVEL)).intValue();
        }

        /// <summary>
        /// Sets the compression level that will be used the next time
        /// the file is modified. The level will still need to be sent to the
        /// server using <see cref="File.update"/> or <see cref="File.checkin"/>.
        /// <p>
        /// Note that this method will fail if <em>move()</em> has not been
        /// called.
        /// </summary>
        /// <returns>
        /// The desired compression level. One of:
        /// <LI> PropertyEnums.FileCompressionLevel.None
        /// <LI> PropertyEnums.FileCompressionLevel.MaximizeSpeed
        /// <LI> PropertyEnums.FileCompressionLevel.Default
        /// <LI> PropertyEnums.FileCompressionLevel.MaximizeCompression
        /// </returns>
        public virtual void setCompression(int compressionLevel)
        {
            put(getPropertyNames().FILE_COMPRESSION_LEVEL, new java.lang.Integer(compressionLevel));
        }

        /// <summary>
        /// Gets an array of all possible file compression levels.
        /// </summary>
        /// <returns> An array whose elements are a set of values that
        /// represent the file storage format for this file.
        /// </returns>
        /// <seealso cref="File.getCompressionDisplayName"> 
        /// </seealso>
        public virtual int[] getPossibleCompression()
        {
            return getPossibleValues(getPropertyNames().FILE_COMPRESSION_LEVEL);
        }

        /// <summary>
        /// Gets the display name of a compression level.
        /// </summary>
        /// <returns> The localized name for a given compression format.
        /// </returns>
        /// <seealso cref="File.getPossibleCompression"> 
        /// </seealso>
        public virtual System.String getCompressionDisplayName(int value)
        {
            return getEnumDisplayName(getPropertyNames().FILE_COMPRESSION_LEVEL, value);
        }

		////////////////////////////////////////////////////////////////////////////
		//
		//  Comparison Methods
		//

        /// <summary>
        /// Find a common anscestor of this file and another in the history.  If
        /// the files are unrelated in any way, <em>NULL</em> is returned.
        /// </summary>
        /// <param name="other"> The file to test against.
        /// </param>
        /// <returns> Another <em>File</em> that is the common anscestor 
        /// of this file and <em> other </em>, or <em>NULL</em> if one does not 
        /// exist.
        /// </returns>
        /// <seealso cref="File.findMergeVersion"> 
        /// </seealso>
        [Obsolete()]
        public virtual File findCommonAnscestor(File other)
        {
            return (File)getCommonAncestor(other);
        }

        /// <summary>
        /// Finds the common ancestor of two files involved in a
        /// <i>merge-forward</i> operation or logs the fact that there is no common
        /// ancestor.  A common ancestor may not exist because the merge operation
        /// is the first merge being performed in an application-branching
        /// scenario.
        /// </summary>
        /// <returns>
        /// The common ancestor file: the file that represents the highest common
        /// revision number on the path from <i>to</i> to <i>from</i> or null if in
        /// the graph one does not exist.
        /// </returns>
        public virtual File findMergeVersion()
        {
            // Finds the revision in this file's history whose dot notation is the common ancestor
            // of this revision and the revision recorded in the local sync data.
            File from = this;
            verifyNotDisembodied();
            FileSyncInfo fileSync = from.getStatusData();
            if (fileSync == null)
                return null;

            // Verify the to and from are from the same same
            int rootObjectID = ((java.lang.Integer)getCachedValue(getPropertyNames().ROOT_OBJECT_ID)).intValue();
            // Sync data from another repository or another root object cannot share an ancestor
            // with this file, so the result is null.
            if (!getServer().getRepositoryID().canonicalFormat().Equals(fileSync.getRevisionIdentifier().getRepositoryID()))
                return null;
            if (rootObjectID != fileSync.getRevisionIdentifier().getRootObjectID())
                return null;

            // Get the .lineage from each revision and return ancestor if it exists
            String ltd = Status.findCommonAncestor(getDotNotation(),
                fileSync.getRevisionIdentifier().getDotNotation());

            // Stays null when no history entry carries the ancestor's dot notation.
            File commonAnc = null;
            System.Collections.IEnumerator it = getHistory().GetEnumerator();
            while (it.MoveNext())
            {
                File fNetHistory = (File)it.Current;
                if (fNetHistory.getDotNotation().Equals(ltd))
                {
                    commonAnc = fNetHistory;
                    break;
                }
            }
            return commonAnc;
        }

        /// <summary>
        /// Determines if the file is considered a <em>binary</em> file.
        /// Note that a file can be stored as a <em>Binary</em> storage file
        /// (using <em>getStorageFormat()</em> or <em>Text</em>; it can only
        /// be true binary if it is stored as <em>Binary</em>.
        /// </summary>
        /// <returns> True if the file storage format is <em>Binary</em>.
        /// </returns>
        public virtual bool isBinary()
        {
            return getCharset() == 0;
        }

		////////////////////////////////////////////////////////////////////////////
		//
		//   Updating Status
		//
		
		/// <summary>
		/// Updates the file so it is in sync with the StarTeam server.
		/// <p>
		/// If the file is a <em>New file</em>, this method will add the file
		/// to the server, as if the <em>Folder.addFile(name, description, time)</em> 
		/// method had been called.  The file must already exist on the disk.
		/// <p>
		/// If the file is not a <em>New file</em>, this method will only update the name
		/// on the server (as if <em>move()</em> has been called).  The
		/// contents on the server will not be updated.
		/// <p>
		/// Once the file is updated, this method will update the <em>synchronization
		/// time</em> of this local file to the update time of the file on the
		/// server.  After this call completes, the file will have a status of
		/// <em>Current</em>, although the contents on disk have not been overwritten.
		/// </summary>
		public override void  update()
		{
			File self = this;

            // Add the file if it is new, otherwise rename it.
            if (isNew())
            {
                verifyNotDisembodied();
                System.String filePath = getParentFolder().getFilePath(getName());
                try
                {
                    // A new file is added from its working-folder path with lock status 3, no EOL
                    // conversion and a status update.
                    add(new java.io.File(filePath), getName(), getDescription(), getComment(), 3, false, true);
                }
                catch (java.io.IOException ex)
                {
                    // An IOException from reading the local file is rethrown as an unchecked
                    // SDKRuntimeException that names the path.
                    throw new SDKRuntimeException(Res.formatKey(ResIDs.UNABLE_TO_ADD_FILE_FMT, new object[] { filePath }), ex);
                }
            }
            else
            {
                self.renameCore();
            }
			
            // For server-managed status, the item is marked clean and its replicated data is
            // fetched again after add or rename.
            if (
				!com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(getServer().getRevisionLevel())
			)
			{	// mark clean and refetch replicated data
				markClean();
				retrieveReplicatedData();
			}
		}
		
		/// <summary>
		/// Changes the name of the file to be the new name.  This method
		/// does not preserve history.
		/// </summary>
		/// <param name="newName"> The new name for the file.
		/// </param>
		public virtual void  rename(System.String newName)
		{
            File self = this;

            try
            {
                System.String oldName = getName();
                // Renaming to the same name still sends any other pending property changes through
                // update.
                if (oldName.Equals(newName))
                {
                    // No rename required.
                    update();
                }
                else if (isDisembodied())
                {
                    // Disembodied files need not be renamed on disk.
                    setName(newName);
                    update();
                }
                else
                {
                    // The old path and its canonical form are captured before setName changes what
                    // getFullName returns.
                    java.io.File oldPhysical = new java.io.File(getFullName());
                    bool oldExists = oldPhysical.exists();
                    System.String fromCanonical = oldPhysical.getCanonicalPath();
                
					// The sync record is read under the old name, because after the rename it
					// would be looked up under the new path.
					FileSyncInfo statusData = self.getStatusData();

					setName(newName);
                    // The server rename happens before the disk rename. If the disk rename fails
                    // or is skipped, the server keeps the new name and the local file keeps the
                    // old one.
                    update();

                    java.io.File newPhysical = new java.io.File(getFullName());
                    bool newExists = newPhysical.exists();
                    System.String toCanonical = newPhysical.getCanonicalPath();

                    if (oldExists)
                    {
                        bool doRename = true;

                        // When the new name already exists, the rename proceeds only if both paths
                        // resolve to the same canonical file, as with a change only in letter case
                        // on a case-insensitive file system. This avoids overwriting a different
                        // file.
                        if (newExists)
                        {
                            // If the new name already exists on disk, rename only
                            // when both names refer to the same file
                            doRename = fromCanonical.Equals(toCanonical);
                        }

                        // renameTo reports failure by returning false, in which case the status is
                        // left unchanged.
                        if (doRename && oldPhysical.renameTo(newPhysical))
                        {
                            if (statusData != null)
                            {
                                // If the rename succeeded, we need to update the status
                                StatusDataImpl newSyncInfo = new StatusDataImpl(getServer().getRepositoryID());
                                // The old sync record is copied and re-keyed under the new path
                                // with the same size, MD5 and time, so the renamed file keeps its
                                // status.
                                newSyncInfo.setFromFileSyncInfo(statusData);
                                self.updateStatusCore(newSyncInfo, newPhysical.getPath(),
                                    newSyncInfo.getFileSize(), newSyncInfo.getFileMD5(), newSyncInfo.getFileTime());
                            }
                        }
                    }
                }
            }
            catch (java.io.IOException ex)
            {
                throw new SDKRuntimeException(ex);
            }
        }

        ////////////////////////////////////////////////////////////////////////////
		//
		//   Direct StarTeam Server Requests
		//   (for advanced End user Customization)
		//

		/// <summary>
		/// Converts the archive between image and revision formats.
        /// If the requested format is the same as the current format,
        /// no action is taken.
		/// </summary>
		/// <param name="useDeltaStorage">
		///	true if files should be converted to delta format;
		/// false if files should be converted to non-delta.
		/// </param>
		/// <param name="compressionLevel"> 
		/// The desired compression level. One of:
		///     <LI> PropertyEnums.FileCompressionLevel.None
		///     <LI> PropertyEnums.FileCompressionLevel.MaximizeSpeed
		///     <LI> PropertyEnums.FileCompressionLevel.Default
		///     <LI> PropertyEnums.FileCompressionLevel.MaximizeCompression
		/// </param>
		public virtual void  convertArchive(bool useDeltaStorage, int compressionLevel)
		{
			// A file not yet on the server has no archive to convert.
			if (isNew())
			{
				throw new java.lang.IllegalStateException(Res.getString(ResIDs.CAN_NOT_CONVERT_ARCHIVE));
			}
			PropertyEnums val = getServer().getPropertyEnums();
			bool validLevel = 	compressionLevel == val.FILE_COMPRESSION_LEVEL_NONE || 
				compressionLevel == val.FILE_COMPRESSION_LEVEL_MAXIMIZE_SPEED ||
				compressionLevel == val.FILE_COMPRESSION_LEVEL_DEFAULT ||
				compressionLevel == val.FILE_COMPRESSION_LEVEL_MAXIMIZE_COMPRESSION;

			if (!validLevel)
			{
				throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_COMPRESSION_LEVEL_FMT,
					new object[] { new java.lang.Integer(compressionLevel) }));
			}
			// The level was checked against the four known compression values above, so the server
			// never receives another value.
			CmdConvertArchive cmd = new CmdConvertArchive(this, useDeltaStorage, compressionLevel);
                                                           
			cmd.execute(getServer().useConnection(), getServer().getSession().getID(),
				getServer().getViewSession(getView()).getID(), getServer().getComponentID(ServerComponentInfo.FILE));
		}

		/// <summary>
		/// Converts the file to NativeII.If the current archive is NativeII,
        /// no action is taken.
		/// </summary>
		/// <param name="bDeleteOldArchives">
		///	true:  Convert to native and delete non-native archives
		/// false: Convert to native and keep non-native archives
		/// </param>
		public virtual void convertToNativeIIArchive(bool bDeleteOldArchives)
		{
			// On servers without NativeII vault support this does nothing and reports nothing.
			if (getServer().getSupportedFeatures().hasNativeIIVault())
			{
				File_CmdArchiveConversion cmd = new File_CmdArchiveConversion(getServer(), getView(),
				getServer().getComponentID(
					ServerComponentInfo.FILE), 
					getItemID(), bDeleteOldArchives ? NATIVEII_CONVERT_AND_DELETE_OLD_ARCHIVES
					: NATIVEII_CONVERT_ONLY);
				cmd.execute();
			}
		}
		
		/// <summary>
		/// This method is used to insert a <em>File</em> into the working view so that it
		/// appears as a node of the <em>Folder</em>.  The <em>Item</em> must be a new <em>File</em>
		/// - the item must have been created from <em>Folder.createFile</em>.
		/// <p>
		/// This method operates differently depending on the value of the
		/// <em>updateStatus</em> parameter.  If the <em>updateStatus</em>
		/// parameter is specified as true, contents of the <em>File</em> that
		/// is on the local drive will be used to replaced the contents of the
		/// file on the server (the broker).  If the <em>updateStatus</em> is
		/// specified as false, the contents of the local file will not be used.  
		/// In either case, the local file may be optionally deleted.
		///
		/// </summary>
		/// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
		/// </param>
		/// <param name="file"> Contains the name of the local file to add.
		/// </param>
		/// <param name="name"> Contains the name of the file on the server.
		/// </param>
		/// <param name="desc"> Contains the description of the file on the server.
		/// </param>
		/// <param name="reason"> Contains the reason that is stored with the <em>File</em>.
		/// </param>
		/// <param name="lockStatus"> Whether a lock should be checked out for the source.
		/// </param>
		/// <param name="eol">If true, non-binary files on the client will be converted from the
		/// StarTeam EOL to the OS-specific EOL.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1#")]
		public virtual void  add(java.io.File file, System.String name, System.String desc, System.String reason, int lockStatus, bool eol, bool updateStatus)
		{
			verifyNotDisembodied();
            File self = this;
            // Null description and reason are sent as empty strings.
            self.addCore(file, name, desc != null ? desc : "", reason != null ? reason : "", lockStatus, eol, updateStatus);
            markClean();
		}

        /// <summary>
        /// This method is used to insert a <em>File</em> into the working view so that it
        /// appears as a node of the <em>Folder</em>.  The <em>Item</em> must be a new <em>File</em>
        /// - the item must have been created from <em>Folder.createFile</em>.
        /// <p>
        /// This method operates differently depending on the value of the
        /// <em>updateStatus</em> parameter.  If the <em>updateStatus</em>
        /// parameter is specified as true, contents of the <em>File</em> that
        /// is on the local drive will be used to replaced the contents of the
        /// file on the server (the broker).  If the <em>updateStatus</em> is
        /// specified as false, the contents of the local file will not be used.  
        /// In either case, the local file may be optionally deleted.
        ///
        /// </summary>
        /// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
        /// </param>
        /// <param name="file"> Contains the name of the local file to add.
        /// </param>
        /// <param name="name"> Contains the name of the file on the server.
        /// </param>
        /// <param name="desc"> Contains the description of the file on the server.
        /// </param>
        /// <param name="reason"> Contains the reason that is stored with the <em>File</em>.
        /// </param>
        /// <param name="lockStatus"> Whether a lock should be checked out for the source.
        /// </param>
        /// <param name="eol">If true, non-binary files on the client will be converted from the
        /// StarTeam EOL to the OS-specific EOL.
        /// </param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1#")]
        public virtual AddResult addAndReturn(java.io.File file, System.String name, System.String desc, System.String reason, int lockStatus, bool eol, bool updateStatus)
        {
            verifyNotDisembodied();
            AddResult result = addCore(file, name, desc != null ? desc : "", reason != null ? reason : "", lockStatus, eol, updateStatus);
            markClean();
            return result;
        }

		/// <summary>
		/// Adds a new file using the specified stream as the source contents.  Using this
		/// method automatically places the contents of the file in the file's archive.
		/// Typical uses include any application where the contents to be placed
		/// in the archive are not stored as files on the local drive, but
		/// can be retrieved as a stream.
		///
		/// </summary>
		/// <param name="stream">The source of the new file contents.  Client EOL conversions will be
		/// performed on the contents if <em>eol</em> is true.
		/// </param>
		/// <param name="fileName">The name of the file to add, specified without file path;
		/// </param>
		/// <param name="description">The description of the file, stored in the repository.
		/// </param>
		/// <param name="comment">The comment associated with the file add, stored in history.
		/// </param>
		/// <param name="lockStatus">Lock status to set after the add operation; one of
		/// PropertyValues.FileLocking.
		/// </param>
		/// <param name="eol">If true, EOL conversions will be performed on the contents stream
		/// if the file is not binary.
		/// </param>
		public virtual void  addFromStream(InputStream stream, System.String fileName, System.String description, 
			System.String comment, int lockStatus, bool eol)
		{
			// Adds from a stream with no local file, so the timestamp and size are sent as -1, the
			// content time is 0, and no status is recorded.
			verifyNotDisembodied();
			
			Folder parent = getParentFolder();
			int parentID = parent.getItemID();
			System.String fileComment = comment == null ? "" : comment;
			System.String fileDesc = description == null ? "" : description;
			System.String fileNameOnServer = fileName;
			int timestamp;
			int fileSizeToSend;
				
			timestamp = -1;
			fileSizeToSend = -1;
			com.quavavio.util.MD5 md5 = new com.quavavio.util.MD5();
			setName(fileNameOnServer);
			setDescription(fileDesc);
			setContentModificationTime(new OLEDate(0));

			bool keywords = usesKeywords();
			// The sender is always built as non-binary, so EOL conversion follows only the eol
			// argument.
			FileStream.Sender fileSender = FileStream.getSender(stream, false, keywords, eol);

			com.quavavio.starteam.vts.pickle.StStatusData returnedStatus = null;
			Keywords kw = null;
			SyncUpdateType syncTypeToUse = SyncUpdateType.NOUPDATE;
			try
			{
				bool isCaseSensitive = parent.getServer().getClientContext().getCaseSensitiveFileNames();
				CmdFileAdd add = new CmdFileAdd(this, parentID, fileComment, fileSender,
					lockStatus, getDirtyProperties(), -1, syncTypeToUse,
					timestamp, isCaseSensitive, 0, fileSizeToSend, md5, 
					keywords, new TypedResource_Marshaler(), getServer().getRepositoryID());
				add.execute(getServer().useConnection(), getServer().getSession().getID(),
					getServer().getViewSession(getView()).getID(), getRoutingClassID());

				returnedStatus = add.getStatusData();

				if (keywords)
				{
					kw = new Keywords();					
					kw.setFrom(this, add.getKeywordValues(), add.getHistory(), getViews());
				}
			}
			finally
			{
				fileSender.close();
			}
			// For server-managed status the item is marked clean, but the replicated data is not
			// fetched again as in update.
			if (!com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(getServer().getRevisionLevel()))
			{	// mark clean and refetch replicated data
				markClean();
			}
		}

        /// <summary>
        /// This method is used to insert a <em>File</em> into the working view so that it
        /// appears as a node of the <em>Folder</em>.  The <em>Item</em> must be a new <em>File</em>
        /// - the item must have been created from <em>Folder.createFile</em>.
        /// <p>
        /// This method operates differently depending on the value of the
        /// <em>updateStatus</em> parameter.  If the <em>updateStatus</em>
        /// parameter is specified as true, contents of the <em>File</em> that
        /// is on the local drive will be used to replaced the contents of the
        /// file on the server (the broker).  If the <em>updateStatus</em> is
        /// specified as false, the contents of the local file will not be used.  
        /// In either case, the local file may be optionally deleted.
        ///
        /// </summary>
        /// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
        /// </param>
        /// <param name="file"> Contains the name of the local file to add.
        /// </param>
        /// <param name="fileName"> Contains the name of the file on the server.
        /// </param>
        /// <param name="desc"> Contains the description of the file on the server.
        /// </param>
        /// <param name="reason"> Contains the reason that is stored with the <em>File</em>.
        /// </param>
        /// <param name="lockStatus"> Whether a lock should be checked out for the source.
        /// </param>
        /// <param name="eol">If true, non-binary files on the client will be converted from the
        /// StarTeam EOL to the OS-specific EOL.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
        private AddResult addCore(java.io.File file, System.String fileName, System.String description, System.String comment, int lockStatus, bool eol, bool updateStatus)
        {
            // Adds this new item to the server from a local file, then optionally records its sync
            // status.
            verifyNotDisembodied();

            Keyword[] keywords = new Keyword[0];
            Folder parent = getParentFolder();
            int parentID = parent.getItemID();
            System.String fileComment = comment == null ? "" : comment;
            System.String fileDesc = description == null ? "" : description;
            // With a null server name, the local file name is used. For example, a path ending in
            // "readme.txt" with delimiter "\\" gives "readme.txt".
            System.String fileNameOnServer = fileName != null ? fileName : FileUtils.getName(file.getPath(), getServer().getClientContext().getFilePathDelimiter());
            int validTimeStampFlag = -1;
            // The destination-folder ID is only looked up when the server keeps status; otherwise
            // it stays -1.
            if (!getServer().isSyncStoredLocally())
				validTimeStampFlag = DestIDCache.getID(getParentFolder(), file.getParent());
			// The executable property is only sent to servers that support it, using the local
			// file's executable bit.
			if (getServer().getSupportedFeatures().hasFileExecutablePermission())
			{
				bool executable = com.quavavio.util.Platform.getFileExecutable(file);
				PropertyEnums vals = getServer().getPropertyEnums();
				put(getPropertyNames().FILE_EXECUTABLE, new java.lang.Integer(executable?vals.FILE_EXECUTABLE_YES:vals.FILE_EXECUTABLE_NO));
			}
			double timestamp = com.quavavio.util.Platform.getFileLastModified(file);
            int fileSize = -1;
            com.quavavio.util.MD5 fileMD5 = new com.quavavio.util.MD5();

            setName(fileNameOnServer);
            setDescription(fileDesc);
            setContentModificationTime(new OLEDate(timestamp));

            bool binary = FileUtils.isBinary(file);
            bool keywordsUsed = usesKeywords();

            // Size and MD5 are precomputed only when there is no keyword expansion and status is
            // wanted, since expansion changes the file after the add.
            if (!keywordsUsed)
            {
                if (updateStatus)
                {
                    fileSize = FileUtils.getFileLength(file);
                    fileMD5.computeFileMD5(file);
                }
            }

            FileStream.Sender fileSender = FileStream.getSender(file, binary, keywordsUsed, eol);

            StStatusData returnedStatus = null;
            Keywords kw = null;
            SyncUpdateType syncTypeToUse = updateStatus && !getServer().isSyncStoredLocally()
                    ? SyncUpdateType.UPDATE : SyncUpdateType.NOUPDATE;

            try
            {
                bool isCaseSensitive = parent.getServer().getClientContext().getCaseSensitiveFileNames();
                CmdFileAdd add = new CmdFileAdd(this, parentID, fileComment, fileSender,
                    lockStatus, getDirtyProperties(), -1, syncTypeToUse,
                    validTimeStampFlag, isCaseSensitive, timestamp, fileSize, fileMD5, 
                    keywordsUsed, new TypedResource_Marshaler(), getServer().getRepositoryID());
                add.execute(getServer().useConnection(), getServer().getSession().getID(),
                    getServer().getViewSession(getView()).getID(), getRoutingClassID());

                returnedStatus = add.getStatusData();

                if (keywordsUsed)
                {
                    kw = new Keywords();
                    kw.setFrom(this, add.getKeywordValues(), add.getHistory(), getViews());
                    keywords = kw.getKeywords();
                }

                // The item joins the parent folder only after the server accepted the add, and
                // still inside the try so the sender is closed either way.
                parent.addItem(this);
            }
            finally
            {
                fileSender.close();
            }

            if (keywordsUsed)
            {
                // Expansion rewrites the local file, so the local-status branch recomputes the MD5
                // afterwards.
                expandKeywords(kw.getKeywords(), file);
            }

            if (updateStatus)
            {
                if (getServer().isSyncStoredLocally())
                {
                    StatusDataImpl rawStatus = new StatusDataImpl(getServer().getRepositoryID());
                    rawStatus.initFromFile(this);
                    rawStatus.setDotNotation(getDotNotation());
                    rawStatus.setFileSize(file.length());
                    if (keywordsUsed)
                    {
                        fileMD5.computeFileMD5(file);
                    }
                    rawStatus.setFileMD5(fileMD5);
                    rawStatus.setFileTime(Platform.getFileLastModified(file));
                    getServer().cacheStatusData(getParentFolder(), file.getPath(), rawStatus);
                }
                else
                {
                    updateStatusCore(returnedStatus, file);
                }
            }
            return new AddResult(keywords);
        }

        /// <summary>
        /// This method is used to insert a newer version of a <em>File</em> into the
        /// working view so that it appears as a node of the <em>Folder</em>.  If
        /// the local file does not exist and the lockType is <em>Take Lock</em>,
        /// then only a <em>lock</em> is done.  The <em>Item</em> must be a version 
        /// of a <em>File</em> - you must must have used <em>getHistory</em> or
        /// <em>getEvolution</em> to access an item.
        /// </summary>
        /// <param name="checkinReason"> Contains the reason that is stored with the <em>File</em>.
        /// </param>
        /// <param name="lockStatus"> Whether a lock should be checked out for the source.
        /// </param>
        /// <param name="forceCheckin"> (Boolean) A value specifying if StarTeam should force
        /// a check-in even if the file on disk matches the file in the StarTeam server.
        /// </param>
        /// <param name="eol">If true, non-binary files on the client will be converted from the
        /// StarTeam EOL to the OS-specific EOL.
        /// </param>
        /// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
        /// </param>
        public virtual void  checkin(System.String reason, int lockStatus, bool forceCheckin, bool eol, bool updateStatus)
        {
            File self = this;
            verifyNotDisembodied();
            // Null source means the working-folder path is used.
            self.checkinCore(null, reason, lockStatus, forceCheckin, eol, updateStatus);
        }
		
		/// <summary>
		/// This method is used to insert a newer version of a <em>File</em> into the
		/// working view so that it appears as a node of the <em>Folder</em>.  The
		/// source file may be explicitly specified.
		/// <p>If the local file does not exist and the lockType is
		/// <em>Take Lock</em>, then only a <em>lock</em> is performed.  The
		/// <em>Item</em> must be a newer version of a <em>File</em> - you
		/// must must have used <em>getHistory</em> or <em>getEvolution</em>
		/// to access an item.
		///
		/// </summary>
		/// <param name="source">The source of file to check in.
		/// </param>
		/// <param name="checkinReason"> Contains the reason that is stored with the <em>File</em>.
		/// </param>
		/// <param name="lockStatus"> Whether a lock should be checked out for the source.
		/// </param>
		/// <param name="forceCheckin"> (Boolean) A value specifying if StarTeam should force
		/// a check-in even if the file on disk matches the file in the StarTeam server.
		/// </param>
		/// <param name="eol">If true, non-binary files on the client will be converted from the
		/// StarTeam EOL to the OS-specific EOL.
		/// </param>
		/// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
		public virtual void  checkinFrom(java.io.File file, System.String reason, int lockStatus, bool forceCheckin, bool eol, bool updateStatus)
		{
            File self = this;
            verifyNotDisembodied();
            self.checkinCore(file, reason, lockStatus, forceCheckin, eol, updateStatus);
        }

        /// <summary>
        /// This method is used to insert a newer version of a <em>File</em> into the
        /// working view so that it appears as a node of the <em>Folder</em>.  The
        /// source file may be explicitly specified.
        /// <p>If the local file does not exist and the lockType is
        /// <em>Take Lock</em>, then only a <em>lock</em> is performed.  The
        /// <em>Item</em> must be a newer version of a <em>File</em> - you
        /// must must have used <em>getHistory</em> or <em>getEvolution</em>
        /// to access an item.
        ///
        /// </summary>
        /// <param name="source">The source of file to check in.
        /// </param>
        /// <param name="checkinReason"> Contains the reason that is stored with the <em>File</em>.
        /// </param>
        /// <param name="lockStatus"> Whether a lock should be checked out for the source.
        /// </param>
        /// <param name="forceCheckin"> (Boolean) A value specifying if StarTeam should force
        /// a check-in even if the file on disk matches the file in the StarTeam server.
        /// </param>
        /// <param name="eol">If true, non-binary files on the client will be converted from the
        /// StarTeam EOL to the OS-specific EOL.
        /// </param>
        /// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
        /// </param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
        public virtual CheckInResult checkinFromAndReturn(java.io.File file, System.String reason, int lockStatus, bool forceCheckin, bool eol, bool updateStatus)
        {
            File self = this;
            verifyNotDisembodied();
            return self.checkinCore(file, reason, lockStatus, forceCheckin, eol, updateStatus);
        }

		/// <summary>
		/// This method is used to insert a newer version of a <em>File</em> into the
		/// working view so that it appears as a node of the <em>Folder</em>.  The
		/// source contents for the checkin are taken from an input stream.
		/// <p> Therefore, it is not necessary that there be a copy of the contents
		/// on the local drive in order for this method to work.
		/// The <em>Item</em> must be a newer version of a <em>File</em> -
		/// you must have used <em>getHistory()</em> or <em>getEvolution()</em>
		/// to access an item, and must be a non-Shared version of a file.
		///
		/// </summary>
		/// <param name="source">The stream that will supply the file bits to send to the server.
		/// </param>
		/// <param name="checkinReason">Contains the reason that is stored with the <em>File</em>.
		/// </param>
		/// <param name="lockStatus">Whether a lock should be checked out for this update, one of LockStatus.
		/// </param>
		/// <param name="eol">If true, non-binary files on the client will be converted from the
		/// StarTeam EOL to the OS-specific EOL.
		/// </param>
		public virtual void  checkinFromStream(InputStream source, System.String checkinReason, int lockStatus, bool eol)
		{
			// Checks in from a stream: no local file is read, the content time is 0, and the sync
			// status is never updated.
			System.String reason = checkinReason == null ? "" : checkinReason;
			bool binary = false;
			bool keywords = usesKeywords();

			bool eolflag = eol;
			if (binary)
			{
				eolflag = false; // no EOLs in binary
			}
            int lastModified = 0;
			FileStream.Sender fileSender = FileStream.getSender(source, binary, keywords, eolflag);
            System.String fileNameOnServer = getName();
            CmdFileCheckin checkin = null;
            int fileSize = 0;
            com.quavavio.util.MD5 fileMD5 = new com.quavavio.util.MD5();
            int validTimeStampFlag = -1;			
			bool cs = getServer().getClientContext().getCaseSensitiveFileNames();
			// An OLEDate of 0 is sent as the content modification time because a stream has no
			// file time.
			setContentModificationTime(new OLEDate(lastModified));

            SyncUpdateType syncTypeToUse = SyncUpdateType.NOUPDATE;
			try
			{
				checkin = new CmdFileCheckin(this, reason,
					fileSender, lockStatus, getDirtyProperties(), true,
					-1, syncTypeToUse, validTimeStampFlag, cs, lastModified,
					fileSize, fileMD5, keywords, new TypedResource_Marshaler(),
					getServer().getRepositoryID(), new com.quavavio.starteam.vts.pickle.FileRevisionID(), false);
				checkin.execute(getServer().useConnection(), getServer().getSession().getID(),
					getServer().getViewSession(getView()).getID(), getRoutingClassID());
			}
			finally
			{
				fileSender.close();
			}
			
			com.quavavio.starteam.vts.pickle.StStatusData newStatus = checkin.getStatusData();
           if (!com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(getServer().getRevisionLevel()))
            {
                    try
                    {
                        // Mark the in-memory object as clean so we don't
                        // end up with validation errors
                        discard();

                        // Set the new RootObjectID, ObjectID and Revision Number
                        // on the replicated item so it doesn't appear as if
                        // we are using an outdated version of the file.
                        if (newStatus != null)
                        {
                            initializeReplicaValue(getPropertyNames().ROOT_OBJECT_ID, new java.lang.Integer(newStatus.m_rootObjectID));
                            initializeReplicaValue(getPropertyNames().OBJECT_ID, new java.lang.Integer(newStatus.m_objectID));
                            initializeReplicaValue(getPropertyNames().REVISION_NUMBER, new java.lang.Integer(newStatus.m_version));
						}
                    }
                    catch (NoSuchPropertyException ex)
                    {
                        Assert.internalError("File.checkinFromStream()", ex);
                    }
            }
		}

        /// <summary>
        /// This method is used to insert a newer version of a <em>File</em> into the
        /// working view so that it appears as a node of the <em>Folder</em>.  The
        /// source file may be explicitly specified.
        /// <p>If the local file does not exist and the lockType is
        /// <em>Take Lock</em>, then only a <em>lock</em> is performed.  The
        /// <em>Item</em> must be a newer version of a <em>File</em> - you
        /// must must have used <em>getHistory</em> or <em>getEvolution</em>
        /// to access an item.
        ///
        /// </summary>
        /// <param name="source">The source of file to check in.
        /// </param>
        /// <param name="checkinReason"> Contains the reason that is stored with the <em>File</em>.
        /// </param>
        /// <param name="lockStatus"> Whether a lock should be checked out for the source.
        /// </param>
        /// <param name="forceCheckin"> (Boolean) A value specifying if StarTeam should force
        /// a check-in even if the file on disk matches the file in the StarTeam server.
        /// </param>
        /// <param name="eol">If true, non-binary files on the client will be converted from the
        /// StarTeam EOL to the OS-specific EOL.
        /// </param>
        /// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
        /// </param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
        private CheckInResult checkinCore(java.io.File source, System.String checkinReason, int lockStatus, bool forceCheckin, bool eol, bool updateStatus)
        {
            File self = this;

            verifyNotDisembodied();

            Keyword[] keywords = new Keyword[0];
            java.io.File file = source;
            // With no explicit source, the working-folder path built from the parent folder and
            // the file name is used.
            if (source == null)
                file = new java.io.File(getFullName());
            System.String reason = checkinReason == null ? "" : checkinReason;
            bool binary = FileUtils.isBinary(file);
            bool keywordsUsed = usesKeywords();
            bool eolflag = eol;
            if (binary)
            {
                eolflag = false; // no EOLs in binary
            }
            // The sender is opened before the try, and the finally block closes it whether or not
            // the command succeeds.
            FileStream.Sender fileSender = FileStream.getSender(file, binary, keywordsUsed, eolflag);
            System.String fileNameOnServer = getName();
            CmdFileCheckin checkin = null;
            Keywords kw = null;
            // The file's own modification time becomes the revision's content time through
            // setContentModificationTime below.
            double lastModified = Platform.getFileLastModified(file);
            int fileSize = 0;
            com.quavavio.util.MD5 fileMD5 = new com.quavavio.util.MD5();
            int validTimeStampFlag = -1;
            Folder parent = getParentFolder();
            bool cs = parent.getServer().getClientContext().getCaseSensitiveFileNames();
            setContentModificationTime(new OLEDate(lastModified));
            
			// The destination-folder ID is only needed when the server stores status; otherwise
			// the flag stays -1.
			if (updateStatus && !getServer().isSyncStoredLocally())
				validTimeStampFlag = DestIDCache.getID(getParentFolder(), file.getParent());			

			// With keyword expansion the bytes sent differ from the bytes on disk, so size and MD5
			// are not precomputed here. They stay 0 and empty, and the local-status path computes
			// the MD5 after expansion.
			if (!keywordsUsed)
            {
                if (updateStatus)
                {
                    fileSize = FileUtils.getFileLength(file);
                    fileMD5.computeFileMD5(file);
                }
            }

            // The server updates status itself only when the caller asked for it and status is not
            // kept locally.
            SyncUpdateType syncTypeToUse = updateStatus && !getServer().isSyncStoredLocally()
                    ? SyncUpdateType.UPDATE : SyncUpdateType.NOUPDATE;

            try
            {
                com.quavavio.starteam.vts.pickle.FileRevisionID revisionID = new com.quavavio.starteam.vts.pickle.FileRevisionID();
                bool needReplace = false;
                // The local sync record is only consulted for client-managed status, and a forced
                // checkin skips it entirely. In that case revisionID stays a fresh FileRevisionID
                // and needReplace stays false.
                if (!forceCheckin && com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(getServer().getRevisionLevel()))
                {
                    FileSyncInfo syncInfo = self.prepareSyncInfo(file.getPath());
                    
                    // A sync record from another repository says nothing about this file's
                    // revision, so it is ignored unless its repository ID matches the server's
                    // canonical form.
                    if (syncInfo != null && syncInfo.getRevisionIdentifier().getRepositoryID().Equals(getServer().getRepositoryID().canonicalFormat()))
                    {
                        long curLen = FileUtils.getFileLength(file);
                        double curTime = Platform.getFileLastModified(file);
                        // needReplace is true when either the length or the modification time
                        // differs from the digest recorded at the last sync. For example, 1200
                        // bytes on disk against 1180 recorded sets it even if the times agree.
                        needReplace = (curLen != syncInfo.getFileDigest().getFileSize() || curTime != syncInfo.getFileDigest().getFileTime());

                        RevisionIdentifier ri = syncInfo.getRevisionIdentifier();
                        revisionID.setRevisionInfo(ri.getRootObjectID(), ri.getObjectID(), ri.getRevisionNumber(), ri.getContentRevision(), ri.getDotNotation());
                    }
                }                  
 
                checkin = new CmdFileCheckin(this, reason,
                    fileSender, lockStatus, getDirtyProperties(),
                    forceCheckin, -1, syncTypeToUse, validTimeStampFlag, cs, lastModified,
                    fileSize, fileMD5, keywordsUsed, new TypedResource_Marshaler(), getServer().getRepositoryID(),
                    revisionID, needReplace);
                checkin.execute(getServer().useConnection(), getServer().getSession().getID(),
                    getServer().getViewSession(getView()).getID(), getRoutingClassID());
            }
            finally
            {
                fileSender.close();
            }
            com.quavavio.starteam.vts.pickle.StStatusData newStatus = checkin.getStatusData();
           // For server-managed status, the in-memory item is reset and given the IDs the server
           // returned, so the item then reflects the revision that was just created.
           if (!com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(getServer().getRevisionLevel()))
            {
                    try
                    {
                        // Mark the in-memory object as clean so we don't
                        // end up with validation errors
                        discard();

                        // Set the new RootObjectID, ObjectID and Revision Number
                        // on the replicated item so it doesn't appear as if
                        // we are using an outdated version of the file.
                        if (newStatus != null)
                        {
                            // newStatus can be null; in that case the item keeps its previous
                            // replica IDs.
                            initializeReplicaValue(getPropertyNames().ROOT_OBJECT_ID, new java.lang.Integer(newStatus.m_rootObjectID));
                            initializeReplicaValue(getPropertyNames().OBJECT_ID, new java.lang.Integer(newStatus.m_objectID));
                            initializeReplicaValue(getPropertyNames().REVISION_NUMBER, new java.lang.Integer(newStatus.m_version));
                        }
                    }
                    catch (NoSuchPropertyException ex)
                    {
                        Assert.internalError("File.checkinCore()", ex);
                    }
            }

            // Keyword expansion runs after the checkin and rewrites the local file in place. Any
            // size or MD5 computed earlier no longer matches the file on disk, which is why the
            // local-status branch below recomputes the MD5 when keywords are used.
            if (keywordsUsed)
            {
                kw = new Keywords();
                kw.setFrom(this, checkin.getKeywordValues(), checkin.getHistory(), self.getViews());
                keywords = kw.getKeywords();
                expandKeywords(kw.getKeywords(), file);
            }
 
			if (updateStatus)
			{
				if (getServer().isSyncStoredLocally())
				{
					StatusDataImpl rawStatus = new StatusDataImpl(getServer().getRepositoryID());
					rawStatus.initFromFile(this);
					rawStatus.setDotNotation(getDotNotation());
					// Size and time are read from disk after expansion, so the cached record
					// describes the file as it now sits locally.
					rawStatus.setFileSize(file.length());
					if (keywordsUsed)
						fileMD5.computeFileMD5(file);
					rawStatus.setFileMD5(fileMD5);
					rawStatus.setFileTime(Platform.getFileLastModified(file));
					getServer().cacheStatusData(getParentFolder(), file.getPath(), rawStatus);
				}
				else
				{
					self.updateStatusCore(newStatus, file);
				}
			}

            return new CheckInResult(keywords);
        }

		/// <summary>
		/// This method is used to extract a <em>File</em> from the repository and
		/// place it in the working view so that it appears as a node of the
		/// <em>Folder</em>.  It is assumed that the local file already exists.
		/// </summary>
		/// <param name="lockStatus"> Whether a lock should be checked out for the source.
		/// </param>
		/// <param name="timeStampNow"> (Boolean) True to time-stamp now; false to use the file
		/// time of the file in StarTeam.
		/// </param>
		/// <param name="eol">If true, non-binary files on the client will be converted from the
		/// StarTeam EOL to the OS-specific EOL.
		/// </param>
		/// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
		/// </param>
		public virtual void  checkout(int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
		{
			File self = this;
			verifyNotDisembodied();
			self.checkoutCore(null, lockStatus, timeStampNow, eol, updateStatus);
		}

		/// <summary>
		/// This method is used to extract a <em>File</em> from the repository and
		/// place it into the local file system.  The target file need not already exist
		/// (as opposed to an unscoped checkout) and can be somewhere outside of, but
		/// not inside, a working folder.
		/// </summary>
		/// <param name="checkoutTo">Where to place the file.
		/// </param>
		/// <param name="lockStatus"> Whether a lock should be checked out for the source.
		/// </param>
		/// <param name="timeStampNow"> (Boolean) True to time-stamp now; false to use the file
		/// time of the file in StarTeam.
		/// </param>
		/// <param name="eol">If true, non-binary files on the client will be converted from the
		/// StarTeam EOL to the OS-specific EOL.
		/// </param>
		/// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
		/// </param>
		public virtual void  checkoutTo(java.io.File checkoutTo, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
		{
			File self = this;
			verifyNotDisembodied();
			self.checkoutCore(checkoutTo, lockStatus, timeStampNow, eol, updateStatus);
		}

        /// <summary>
        /// This method is used to extract a <em>File</em> from the repository and
        /// place it into the local file system.  The target file need not already exist
        /// (as opposed to an unscoped checkout) and can be somewhere outside of, but
        /// not inside, a working folder.
        /// </summary>
        /// <param name="checkoutTo">Where to place the file.
        /// </param>
        /// <param name="lockStatus"> Whether a lock should be checked out for the source.
        /// </param>
        /// <param name="timeStampNow"> (Boolean) True to time-stamp now; false to use the file
        /// time of the file in StarTeam.
        /// </param>
        /// <param name="eol">If true, non-binary files on the client will be converted from the
        /// StarTeam EOL to the OS-specific EOL.
        /// </param>
        /// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
        /// </param>
        public virtual CheckOutResult checkoutToAndReturn(java.io.File checkoutTo, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
        {
            File self = this;
            verifyNotDisembodied();
            return self.checkoutCore(checkoutTo, lockStatus, timeStampNow, eol, updateStatus);
        }

        /// <summary>
        /// This method is used to extract a <em>File</em> from the repository as a
        /// specific date and place it in the working view so that it
        /// appears as a node of the <em>Folder</em>.  It is assumed that the local
        /// file already exists.
        /// </summary>
        /// <param name="lockStatus"> Whether a lock should be checked out for the source.
        /// </param>
        /// <param name="timeStampNow"> (Boolean) True to time-stamp now; false to use the file
        /// time of the file in StarTeam.
        /// </param>
        /// <param name="eol">If true, non-binary files on the client will be converted from the
        /// StarTeam EOL to the OS-specific EOL.
        /// </param>
        /// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
        /// </param>
        /// <returns>
        /// True if a revision of the file was found for that date.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
        public virtual bool checkoutByDate(java.io.File checkoutTo, OLEDate date, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
        {
            verifyNotDisembodied();
            // Returns false without touching disk when no revision exists for the date; the found
            // revision, not this item, performs the checkout.
            File fileRev = (File)getFromHistoryByDate(date);
            bool result = fileRev != null;
            if (result)
            {
                fileRev.checkoutTo(checkoutTo, lockStatus, timeStampNow, eol, updateStatus);
            }
            return result;
        }

        /// <summary>
        /// This method is used to extract a <em>File</em> from the repository at the time
        /// the specified label was made, placing it in the working view so that it
        /// appears as a node of the <em>Folder</em>.  It is assumed that the local
        /// file already exists.
        /// </summary>
        /// <param name="lockStatus"> Whether a lock should be checked out for the source.
        /// </param>
        /// <param name="timeStampNow"> (Boolean) True to time-stamp now; false to use the file
        /// time of the file in StarTeam.
        /// </param>
        /// <param name="eol">If true, non-binary files on the client will be converted from the
        /// StarTeam EOL to the OS-specific EOL.
        /// </param>
        /// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
        /// </param>
        /// <returns>
        /// True if a revision of the file was found for that label.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
        public virtual bool checkoutByLabelID(java.io.File checkoutTo, int labelID, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
        {
            verifyNotDisembodied();
            File fileRev = (File)getFromHistoryByLabelID(labelID);
            bool result = fileRev != null;
            if (result)
            {
                fileRev.checkoutTo(checkoutTo, lockStatus, timeStampNow, eol, updateStatus);
            }
            return result;
        }

        /// <summary>
        /// This method is used to extract a <em>File</em> from the repository at the time
        /// the specified view version was current, placing it in the working view so that it
        /// appears as a node of the <em>Folder</em>.  It is assumed that the local
        /// file already exists.
        /// </summary>
        /// <param name="lockStatus"> Whether a lock should be checked out for the source.
        /// </param>
        /// <param name="timeStampNow"> (Boolean) True to time-stamp now; false to use the file
        /// time of the file in StarTeam.
        /// </param>
        /// <param name="eol">If true, non-binary files on the client will be converted from the
        /// StarTeam EOL to the OS-specific EOL.
        /// </param>
        /// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
        /// </param>
        /// <returns>
        /// True if a revision of the file was found for that view version.
        /// </returns>
        public virtual bool checkoutByVersion(java.io.File checkoutTo, int viewVersion, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
        {
            verifyNotDisembodied();
            File fileRev = (File)getFromHistoryByVersion(viewVersion);
            bool result = fileRev != null;
            if (result)
            {
                fileRev.checkoutTo(checkoutTo, lockStatus, timeStampNow, eol, updateStatus);
            }
            return result;
        }

		/// <summary>
		/// Provides a stream that allows direct reading of the file from a server.
		/// Use this method if you do not wish to have the file physically copied
		/// to the local drive.
		/// </summary>
		/// <param name="destination">The destination stream where the file bits should be sent.
		/// </param>
		/// <param name="lockStatus">Lock status to set on the file after the checkout completes.
		/// </param>
		/// <param name="eol">If true, non-binary files on the client will be converted from the
		/// StarTeam EOL to the OS-specific EOL.
		/// </param>
		public virtual void  checkoutToStream(OutputStream destination, int lockStatus, bool eol)
		{
			// The item and connection locks match checkoutImpl; binary files never get EOL
			// conversion. Nothing is written to disk and no status is recorded.
			lock (this)
			{
				System.String eolString = !eol ? null : getServer().getClientContext().getEOL();
				if (isBinary())
					eolString = null;

				bool keywords = usesKeywords();

				CheckOutStream streamFromServer = null;
				Connection conn = getServer().useConnection();					
				lock (conn)
				{
					try
					{
						streamFromServer = new CheckOutStream(this, lockStatus, eolString, keywords);
						// Data is copied in 4096-byte chunks; the destination is flushed but left
						// open for the caller.
						StreamUtils.bufferedTransfer(streamFromServer, destination, 4096);
					}
					finally
					{
						conn.commandNotInUse();
						if (destination != null) destination.flush();
						if (streamFromServer != null) streamFromServer.close();
					}
				}
			}
		}

		/// <summary>
		/// This method is used to extract a <em>File</em> from the repository and
		/// place it into the local file system.  The target file need not already exist
		/// (as opposed to an unscoped checkout) and can be somewhere outside of, but
		/// not inside, a working folder.
		/// </summary>
		/// <param name="source">The explicit local file to operate on.
		/// </param>
		/// <param name="lockStatus"> Whether a lock should be checked out for the source.
		/// </param>
		/// <param name="timeStampNow"> (Boolean) True to time-stamp now; false to use the file
		/// time of the file in StarTeam.
		/// </param>
		/// <param name="eol">If true, non-binary files on the client will be converted from the
		/// StarTeam EOL to the OS-specific EOL.
		/// </param>
		/// <param name="updateStatus"> (Boolean) A value specifying if the file status should be updated.
		/// </param>
		private CheckOutResult checkoutCore(java.io.File source, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
		{
            File self = this;
            CheckOutResult result = null;    
            try
            {                
                /* Incase the server connection has dropped between the verifyNotDisembodies call and
                the execution of the CheckOutCommand, re-connect if we have an recoverable exception. */
                result = self.checkoutImpl(source, lockStatus, timeStampNow, eol, updateStatus);
            }
            catch (ConnectionException e)
            {
               // Only ConnectionException and ForeignPasswordException are retried; any other
               // exception from checkoutImpl reaches the caller unchanged.
               result = self.handleCheckoutConnectionException(e, source, lockStatus, timeStampNow, eol, updateStatus);
            }
            catch (ForeignPasswordException e)
            {
                result = self.handleCheckoutForeignPasswordException(e, source,  lockStatus,  timeStampNow, eol, updateStatus);
            }
            return result;
        }


       
        /// <summary>
        /// Each retry first sleeps the configured wait, converted from seconds to milliseconds (for
        /// example, 5 becomes 5000 ms), then reconnects and repeats the whole checkout. For
        /// example, 3 attempts with a 5-second wait give up after about 15 seconds plus the
        /// reconnect time.
        /// </summary>
        private CheckOutResult handleCheckoutConnectionException(ConnectionException e, java.io.File source, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
        {

            File self = this;
            Server server = getServer();
            int numReconnectAttempts = server.getAutoReconnectAttempts();
            int msReconnectWaitInSecs = server.getAutoReconnectWait() * 1000;
            int iReconnect = 0;
            CheckOutResult result;
            for (; iReconnect < numReconnectAttempts; iReconnect++)   
            {
                try
                {
					java.lang.Thread.sleep((long)msReconnectWaitInSecs);
                }
                catch (java.lang.InterruptedException)
                {    /* Sleeping too loner isn't an issue,  do nothing*/   }
                try
                {
                    server.reconnect();   
                    return result = self.checkoutImpl(source, lockStatus, timeStampNow, eol, updateStatus);
                }
                catch (CommandException ce)
                {
                   // Each failed reconnect is attached to the original exception, which is
                   // rethrown once the attempts run out. With zero attempts it is rethrown
                   // immediately.
                   e.addReconnectException(ce.getIOException());
                   continue;
                }
            }

            /* Maximun Attempts reached, throw the original connection Exception */
            throw e;
        }

        /// <summary>
        /// A single retry after logging into the project's foreign password. A second failure
        /// propagates to the caller.
        /// </summary>
        private CheckOutResult handleCheckoutForeignPasswordException(ForeignPasswordException e, java.io.File source, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
        {
            File self = this;
            Server server = getServer();
            Project project = getView().getProject();
            server.setForeignPassword(project);
                //Retry the check out now that we have logged into the foreign project.
            return self.checkoutImpl(source, lockStatus, timeStampNow, eol, updateStatus);

        }

        /// <summary>
        /// The item lock serialises checkouts of the same File object. The connection lock keeps
        /// the streamed transfer from interleaving with other commands on the shared connection.
        /// </summary>
        private CheckOutResult checkoutImpl(java.io.File source, int lockStatus, bool timeStampNow, bool eol, bool updateStatus)
        {
            lock (this)
            {
                File self = this;
                verifyNotDisembodied();

                Keyword[] keywords = new Keyword[0];
                java.io.File file = source;
                if (source == null)
                    file = new java.io.File(getFullName());

                // Without a parent directory there is nowhere to create the target, so this fails
                // before anything is opened.
                if (file.getParent() == null)
                {
                    throw new java.io.IOException(Res.formatKey(ResIDs.CANNOT_WRITE_TO_FILE_FMT, new object[] { file }));
                }

                java.io.File dir = new java.io.File(file.getParent());
                // Missing intermediate directories are created so checkoutTo can target a path
                // that does not exist yet.
                if (!dir.exists())
                    dir.mkdirs();
                
                // A read-only local copy is made writable first, because otherwise opening the
                // FileOutputStream would fail.
                if (file.exists() && !Platform.getFileWritable(file))
                {
                    Platform.setFileWritable(file, true);
                }

                StStatusData statusData = null;
                System.String eolString = !eol ? null : getServer().getClientContext().getEOL();
                if (isBinary())
                    eolString = null;

                bool keywordsUsed = usesKeywords();

                CheckOutStream streamFromServer = null;

                int dataWritten = 0;

                MD5 md5 = new MD5();
                Connection conn = getServer().useConnection();
                lock (conn)
                {                
                    java.io.FileOutputStream fileForWriting = null;
                    try
                    {
                        streamFromServer = new CheckOutStream(this, lockStatus, eolString, keywordsUsed);
                        fileForWriting = new java.io.FileOutputStream(file);
                        // The MD5 is not computed during the transfer (null is passed); it is
                        // decided after the stream closes, from the server's sync MD5 or a
                        // recompute.
                        dataWritten = StreamUtils.bufferedTransfer(streamFromServer, fileForWriting, 4096, (MD5)null);
                        if (streamFromServer.getKeywords() != null)
                            keywords = streamFromServer.getKeywords().getKeywords();
                    }
                    finally
                    {
                        // The connection is released, and the file and server stream are closed,
                        // even if the transfer throws. The status and revision ID are read from
                        // the stream only after it is closed.
                        conn.commandNotInUse();
                        if (fileForWriting != null)
                            fileForWriting.close();
                        if (streamFromServer != null)
                            streamFromServer.close();
                    }
                }

                statusData = streamFromServer.getStatusData();
                FileRevisionID revisionID = streamFromServer.getFileRevisionID();

                // If the lock state was changed, the lockers need to be refetched.
                if (lockStatus != 3)
                {
                    Type repType = getType();
                    PropertyNames ptypes = getServer().getPropertyNames();
                    Property exclusiveLockerProp = repType.propertyForName(ptypes.EXCLUSIVE_LOCKER);
                    removeCachedServerCalculatedProperty(exclusiveLockerProp);

                    // The non exclusive lockers may also have changed.
                    Property nonExclusiveLockersProp = repType.propertyForName(ptypes.NON_EXCLUSIVE_LOCKERS);
                    removeCachedServerCalculatedProperty(nonExclusiveLockersProp);
                                    
					// On old servers, the MY_LOCK needs kicked around, too
					if ((repType.getServer().getRevisionLevel() < 72) &&
						repType.hasPropertyForName(ptypes.MY_LOCK))
					{
						Property myLockProp = repType.propertyForName(ptypes.MY_LOCK);
						removeCachedServerCalculatedProperty(myLockProp);
					}
                }

                // The executable bit is only ever set from the server flag, never cleared.
                if (streamFromServer.getFileExecutable())
                {
                    if (!Platform.getFileExecutable(file))
                        Platform.setFileExecutable(file, true);
                }

                java.io.IOException timestampEx = null;
                // A failure to set the timestamp is held back so the status update below still
                // runs. The exception is rethrown afterwards, so the caller sees the error but the
                // sync record is already written.
                if (!timeStampNow)
                {
                    try
                    {
                        Platform.setFileLastModified(file, streamFromServer.getFileTime());
                    }
                    catch (java.io.IOException ex)
                    {
                        timestampEx = ex;
                    }
                }

                if (updateStatus)
                {
                    // If the server applied transforms (EOL or keywords) the bytes on disk differ
                    // from what the server hashed, so the MD5 is recomputed from the file. The
                    // server's MD5 is used only when no transforms were applied and it was
                    // supplied.
                    if (streamFromServer.getTransformsApplied() || streamFromServer.getSyncMD5() == null)
                        md5.computeFileMD5(file);
                    else
                        md5 = streamFromServer.getSyncMD5();
                    // The byte count written, not the server size, is recorded as the sync size,
                    // so it matches the local file after EOL conversion.
                    self.updateStatusCore(statusData, revisionID, file, dataWritten, md5);
                }

                if (timestampEx != null)
                    throw timestampEx;

                // The result is built from the closed stream's keywords, exclusive locker and lock
                // state.
                return new CheckOutResult(keywords, streamFromServer.getExclusiveLockerID(),  streamFromServer.getMyLockState());
            }
        }

		/// <summary>
		/// Caches status data for the file using the new StarTeam 4.0 hashing syntax.
		/// </summary>
		/// <param name="eolConversion"> (Boolean) A value specifying if the file status
		/// should be adjusted for EOL conversion.
		/// </param>
		/// <param name="useMD5"> (Boolean) A value specifying if an MD5 computation
		/// should be used when the file size is the same.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
		public virtual void  updateStatus(bool eolConversion, bool useMD5)
		{
			File self = this;
			verifyNotDisembodied();
			self.resyncStatusCore(null, eolConversion, useMD5);
		}
		
		
		
		
		/// <summary>
		/// Updates the status of the file by hashing the file values.
		/// </summary>		 
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
		private void  resyncStatusCore(java.io.File source, bool eol, bool useMD5)
		{					
			java.io.File file = source;
			if (source == null)
				file = new java.io.File(getFullName());
			// A missing local file leaves the cached status untouched.
			if (!file.exists())
				return;

			bool binary = FileUtils.isBinary(file);
			bool keywords = usesKeywords();

			bool eolflag = eol;
			if (binary)
			{
				eolflag = false; // no EOLs in binary
			}
			System.String fileNameOnServer = getName();
			double lastModified = Platform.getFileLastModified(file);
			int fileSize = FileUtils.getFileLength(file);
            com.quavavio.util.MD5 fileMD5 = new com.quavavio.util.MD5();
            fileMD5.computeFileMD5(file);
			Folder parent = getParentFolder();
			int parentID = DestIDCache.getID(parent, file.getParent());
			bool cs = parent.getServer().getClientContext().getCaseSensitiveFileNames();
			

			CmdResyncFile cmd = null;
			
			FileStream.Sender fileSender = FileStream.getSender(file, binary, keywords, eolflag);
			try
			{
			// When an MD5 is wanted, or status is client-managed, only the transformed stream's
			// MD5 and length are sent. Otherwise the whole transformed stream is sent for the
			// server to compare.
			if (useMD5 || com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(getServer().getRevisionLevel()))
			{
				com.quavavio.util.MD5 syncMD5 = new com.quavavio.util.MD5();
				// The stream is read through the same EOL and keyword transforms the server
				// applies, so the hash reflects what the server stored rather than the raw disk
				// bytes.
				int syncSize = com.quavavio.util.StreamUtils.eatStream(fileSender.getStream(), 1024, syncMD5);
				cmd = new CmdResyncFile(this, fileNameOnServer,
					syncMD5, syncSize, parentID, cs, lastModified,
					fileSize, fileMD5);
			}
			else
				cmd = new CmdResyncFile(this, fileNameOnServer,
					fileSender, parentID, cs, lastModified,
					fileSize, fileMD5);
			cmd.execute(getServer().useConnection(), getServer().getSession().getID(),
				getServer().getViewSession(getView()).getID(), getRoutingComponentID());
			}
			finally
			{
				fileSender.close();
			}
			
			// With client-managed status, a cache entry is built from the revision the server
			// matched, and nothing is cached if no revision matched. Otherwise the server's status
			// record is cached only when valid.
			if (com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(getServer().getRevisionLevel()))
			{
						com.quavavio.starteam.vts.pickle.FileRevisionID revisionID = cmd.getFileRevisionID();
						if (revisionID.isValid())
						{
							// SyncStoredLocally is handled at a higher level
							StatusDataImpl rawStatus = new StatusDataImpl(getServer().getRepositoryID());
							rawStatus.initFromFileRevisionID(revisionID);
							rawStatus.setFileSize(fileSize);
							rawStatus.setFileMD5(fileMD5);
							rawStatus.setFileTime(lastModified);
							getServer().cacheStatusData(parent, file.getPath(), rawStatus);
						}
			}
			else
			{
				// SyncStoredLocally is handled at a higher level
				StatusDataImpl rawStatus = new StatusDataImpl(cmd.getStatusData());
				if (rawStatus.isValid())
				{
					getServer().cacheStatusData(parent, file.getPath(), rawStatus);
				}
			}
		}

		/// <summary>
		/// Sets the status of the file from the specified param.
		/// </summary>
		/// <param name="compareMD5">The MD5 signature of the file
		/// </param>
		/// <param name="compareSize">The compare size of the file
		/// </param>
		/// <param name="syncMD5">The MD5 signature of the file
		/// </param>
		/// <param name="syncSize">The sync size of the file
		/// </param>
		/// <param name="syncTime">The modified time of the file
		/// </param>
		public virtual void  resyncStatus(com.quavavio.util.MD5 compareMD5, int compareSize, com.quavavio.util.MD5 syncMD5,
			int syncSize, com.quavavio.util.OLEDate syncTime)
		{
			StatusDataImpl data = getStatusData(compareMD5, compareSize, syncMD5, syncSize, syncTime);
			if (data != null && data.isValid())
			{
				Folder parent = getParentFolder();
				System.String strPath = getFullName();
				getServer().cacheStatusData(parent, strPath, data);
			}
		}

		/// <summary>
		/// Returns the file synchronization status of the file from the specified param.
		/// </summary>
		/// <param name="compareMD5">The MD5 signature of the file
		/// </param>
		/// <param name="compareSize">The compare size of the file
		/// </param>
		/// <param name="syncMD5">The MD5 signature of the file
		/// </param>
		/// <param name="syncSize">The sync size of the file
		/// </param>
		/// <param name="syncTime">The modified time of the file
		/// </param>
		public virtual FileSyncInfo getFileSyncInfo(com.quavavio.util.MD5 compareMD5, int compareSize, com.quavavio.util.MD5 syncMD5,
			int syncSize, com.quavavio.util.OLEDate syncTime)
		{
			StatusDataImpl data = getStatusData(compareMD5, compareSize, syncMD5, syncSize, syncTime);
			if (data != null && data.isValid())
			{
				return data;
			}
			return null;
		}

        /// <summary>
        /// Returns the file synchronization status of the file from the specified param.
        /// </summary>
        /// <param name="compareMD5">The MD5 signature of the file
        /// </param>
        /// <param name="compareSize">The compare size of the file
        /// </param>
        /// <param name="syncMD5">The MD5 signature of the file
        /// </param>
        /// <param name="syncSize">The sync size of the file
        /// </param>
        /// <param name="syncTime">The modified time of the file
        /// </param>
        internal virtual StatusDataImpl getStatusData(com.quavavio.util.MD5 compareMD5, int compareSize, com.quavavio.util.MD5 syncMD5,
            int syncSize, com.quavavio.util.OLEDate syncTime)
        {
            // Asks the server which revision matches the given digests, without sending any
            // content. The repository ID is attached for client-managed status; otherwise the
            // server's own record is wrapped, which may be invalid and is left to the caller to
            // check.
            verifyNotDisembodied();

            Server server = getServer();
            ClientContext ctx = server.getClientContext();

            System.String fileNameOnServer = getName();
            Folder parent = getParentFolder();
            System.String strPath = FileUtils.getParent(getFullName(), ctx.getFilePathDelimiter());
            int validTimeStampFlag = DestIDCache.getID(parent, strPath);
            bool cs = ctx.getCaseSensitiveFileNames();
            double syncTimeValue = syncTime.getDoubleValue();

            CmdResyncFile cmd = new CmdResyncFile(this, fileNameOnServer,
                compareMD5, compareSize, validTimeStampFlag, cs, syncTimeValue, syncSize, syncMD5);
            cmd.execute(server.useConnection(), server.getSession().getID(),
                server.getViewSession(getView()).getID(), getRoutingComponentID());

            StatusDataImpl newStatus = null;
            if (com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(server.getRevisionLevel()))
            {
                com.quavavio.starteam.vts.pickle.FileRevisionID revisionID = cmd.getFileRevisionID();
                if (revisionID.isValid())
                {
                    newStatus = new StatusDataImpl(server.getRepositoryID());
                    newStatus.initFromFileRevisionID(revisionID);
                    newStatus.setFileSize(syncSize);
                    newStatus.setFileMD5(syncMD5);
                    newStatus.setFileTime(syncTimeValue);
                }
            }
            else
            {
                newStatus = new StatusDataImpl(cmd.getStatusData());
            }
            return newStatus;
        }


		/// <summary>
		/// Removes the file from the server and deletes the local file in the working
		/// folder.  The local file is deleted from disk.  Before removing the file,
		/// any locks are automatically removed.  If you want to delete the file
		/// without removing it from the server, delete the file using using java.io.File.delete() 
		/// </summary>
		public virtual void  removeAndDeleteLocal()
		{
			File self = this;
			verifyNotDisembodied();
			self.deleteCore(true);
		}
		
		/// <summary> 
		/// Removes the file from the server, optionally deleting the local file.
		/// </summary> 
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "2#")]
		private void  deleteCore(bool deleteLocalFile)
		{
			// verify the item is not disembodied when calling the user exposed interface
			// (as toppose to the item internal auto-remove feature set).
			if (deleteLocalFile)
			{
				verifyNotDisembodied();
			}
			// The server removal happens first; the local file is only deleted afterwards, so a
			// failed removal keeps the local copy.
			base.remove();	
			if (deleteLocalFile)
			{
				java.io.File file = new java.io.File(getFullName());
				this.deleteLocalFile(file);
			}
		}

		/// <summary>
		/// Deletes the file from the working folder on disk.
		/// </summary>
		/// <param name="file">The file to delete.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
		public virtual bool deleteLocalFile(java.io.File file)
		{
			verifyNotDisembodied();
			// Directories are refused with an IOException rather than deleted.
			if (file.isDirectory())
			{
				throw new java.io.IOException(Res.formatKey(ResIDs.WILL_NOT_DELETE_DIRECTORY_FMT, new object[] { file.getPath() }));
			}
			bool result = file.delete();
			// The sync record is dropped only if the delete succeeded, so a file that could not be
			// deleted keeps its status.
			if (result)
			{
				deleteSyncInfo(file);
			}
			return result;
		}

		/// <summary>
		/// Removes status information of the file.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
		public virtual void deleteSyncInfo(java.io.File file)
		{
			verifyNotDisembodied();
			Folder parent = getParentFolder();
			getServer().deleteFileSyncInfo(parent, file.getPath(), getView());
		}

		/// <summary> 
        /// Makes the calling user the exclusive locker of the item, 
        /// thereby setting the item's "exclusive locker" property to the 
        /// user's eight-digit ID. For local version of item only. Any request to break a lock established by another user or to obtain a lock 
        /// on an item checked out by another user fails. 
		/// </summary> 
		public override void  @lock()
		{
			base.@lock();
		}

		/// <summary> 
        /// Removes the exclusive lock currently imposed on the item. 
        /// Any user other than the original locker and the Administrator must have 
        /// StarTeam's "Break locks on other users' files and move history folders" 
        /// access right to unlock the item. For local version of item only. 
		/// </summary> 
		public override void  unlock()
		{
			base.unlock();
		}


		/// <summary> 
        /// Locks the item.  For local version of item only. 
		/// </summary> 
		public override void  putLock(int lockType, bool breakLock)
		{
			base.putLock(lockType, breakLock);
		}

        /// <summary>
        /// Change the local file status to the specified size and last modified date.
        /// </summary>
        public virtual void updateStatusFromTime(int size, OLEDate lastModified)
        {
            verifyNotDisembodied();
            updateStatusInformation(size, lastModified, null);
        }

		/// <summary>
		/// Change the local file status to the specified MD5 signature.
		/// </summary>
        public virtual void updateStatusFromMD5(MD5 signature)
        {
            verifyNotDisembodied();
            updateStatusInformation(-1, null, signature);
        }

        /// <summary>
        /// Change the local file status as specified.
        /// </summary>
        public virtual void updateStatusInformation(int fileSize, OLEDate lastModified, MD5 signature)
        {
            // Fills any missing size, time or MD5 from the existing sync record before writing. A
            // size below 0, a time of 0 or a null MD5 counts as missing.
            File self = this;
            verifyNotDisembodied();
            long size = fileSize;
            // set up values
            System.String strPath = FileUtils.getAbsolutePath(getFullName());

            StatusDataImpl newStatus = new StatusDataImpl(getServer().getRepositoryID());
            newStatus.initFromFile(this);

            // Compute hash data if not specify
            if (lastModified == null)
                lastModified = new OLEDate(0);
            FileSyncInfo syncInfo = null;
            bool hasSize = size >= 0;
            bool hasTime = lastModified.getDoubleValue() != 0.0;
            bool hasMD5 = signature != null;
            if (!(hasSize && hasTime && hasMD5))
            {
                // The existing record is only read when at least one value is missing.
                syncInfo = self.prepareSyncInfo(strPath);
            }
            if (syncInfo != null)
            {
                if (!hasSize)
                    size = syncInfo.getFileDigest().getFileSize();

                if (!hasTime)
                    lastModified = new OLEDate(syncInfo.getFileDigest().getFileTime());

                if (!hasMD5)
                    signature = syncInfo.getFileDigest().getFileMD5();
            }

            // Values still missing after the lookup become an empty MD5, while a missing size
            // stays negative and a missing time stays 0.
            if (signature == null)
                signature = new MD5();

            // update status
            self.updateStatusCore(newStatus, strPath, size, signature, lastModified.getDoubleValue());
        }

		
		/// <summary>
		/// Support method for updating file status.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1#")]
		private void updateStatusCore(com.quavavio.starteam.vts.pickle.StStatusData rawData, java.io.File file )
		{
			File self = this;
			StatusDataImpl data = new StatusDataImpl(rawData);
			data.setLocalFileInfo(file);
			self.updateStatusCore(data, file.getPath(), data.getFileSize(), data.getFileMD5(), data.getFileTime());
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long"), 
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double")]
		private void  updateStatusCore(com.quavavio.starteam.vts.pickle.StStatusData rawData, com.quavavio.starteam.vts.pickle.FileRevisionID revisionID, java.io.File file, long syncSize,
			com.quavavio.util.MD5 syncMD5)
		{
			// With no raw status from the server, the record is rebuilt from the revision ID the
			// checkout stream reported. The sync time is always the file's current disk time,
			// after any timestamp change.
			File self = this;
			StatusDataImpl data;
			if (rawData == null)
			{
				data = new StatusDataImpl(getServer().getRepositoryID());
				data.initFromFileRevisionID(revisionID);
			} 
			else 
			{
				data = new StatusDataImpl(rawData);
			}
			double syncTime = Platform.getFileLastModified(file);
			self.updateStatusCore(data, file.getPath(), syncSize, syncMD5, syncTime);
		}
			
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long"), 
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double")]
		public virtual void  updateStatusAfterMerge()
		{
			// Records the current revision with size 0, an empty MD5 and time 0, so the next
			// status check cannot find the file unchanged.
			File self = this;
			verifyNotDisembodied();
			System.String strPath = getFullName();
			StatusDataImpl data = new StatusDataImpl(getServer().getRepositoryID());
			data.initFromFile(this);
			self.updateStatusCore(data, strPath, 0, new com.quavavio.util.MD5(), 0.0);
		}

		/// <summary>
		/// Every status write ends here. The sync size, MD5 and time are stamped into the raw
		/// record first. Then the record goes either to the server (and the server's answer is
		/// cached) or straight into the local cache, depending on isSyncStoredLocally.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long"),
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double")]
		private void  updateStatusCore(StatusDataImpl data, System.String strPath, long syncSize, com.quavavio.util.MD5 syncMD5, double syncTime)
		{
			com.quavavio.starteam.vts.pickle.StStatusData rawdata = data.getData();
			Folder parent = getParentFolder();
			System.String strFolder = FileUtils.getParent(strPath, getServer().getClientContext().getFilePathDelimiter());
			bool cs = parent.getServer().getClientContext().getCaseSensitiveFileNames();
			long MAX_FILE_SIZE = System.Int32.MaxValue;

			// The record holds the sync size as an int, so anything above Int32.MaxValue
			// (2,147,483,647 bytes) is refused rather than truncated. For example, a
			// 3,000,000,000-byte file would wrap to a negative size if cast.
			if (syncSize > MAX_FILE_SIZE)
			{
				// bail out
				throw new java.lang.RuntimeException(Res.formatKey(ResIDs.FILE_TOO_LARGE_FMT, new object[] { new java.lang.Long(syncSize) }));
			}
			rawdata.m_syncSize = (int) syncSize;
			rawdata.m_syncMD5 = syncMD5;
			rawdata.m_syncTime = syncTime;

			if (!getServer().isSyncStoredLocally())
			{
				int parentID = DestIDCache.getID(parent, strFolder);
				CmdUpdateStatus cmd = new CmdUpdateStatus(FileUtils.getName(strPath, 
					getServer().getClientContext().getFilePathDelimiter()), rawdata, cs, parentID, getServer().getRepositoryID());
				cmd.execute(getServer().useConnection(), getServer().getSession().getID(),
					getServer().getViewSession(getView()).getID(), getRoutingComponentID());

				// The cache takes what the server sent back, not what was sent, so any server-side
				// adjustment to the record is what later status checks compare against.
				getServer().cacheStatusData(parent, strPath, new StatusDataImpl(cmd.getNewStatusData()));
			} else
			{
				// When sync data is stored locally there is no round trip, and the record built by
				// the caller is cached as is.
				getServer().cacheStatusData(parent, strPath, data);
			}
		}

		/// <summary>
		/// Returns the file version number from the manifest that should be on disk.
		/// </summary>
		public virtual int getLastKnownVersionOnDisk()
		{
			verifyNotDisembodied();
			Folder parent = getParentFolder();
			System.String strFilePath = getFullName();
			parent.refreshSyncInfo(getTypeNames().FILE);
			// Returns -1 when there is no sync record, or when the record belongs to another
			// repository.
			FileSyncInfo fileSync = getServer().getFileSyncInfo(parent, strFilePath);
			if (fileSync == null)
				return -1;
			else if (fileSync.getRevisionIdentifier().getRepositoryID().Equals(getServer().getRepositoryID().canonicalFormat()))
				return Item.getViewVersionFromDotNotation(fileSync.getRevisionIdentifier().getDotNotation());
			return -1;
		}
		////////////////////////////////////////////////////////////////////////////
		//
		//  Checkout Status
		//

		private FileSyncInfo getStatusData()
		{
			// Refreshes the folder's cached sync info first, so a record written by another path
			// is seen.
			Folder parent = getParentFolder();
			System.String strFilePath = getFullName();
			parent.refreshSyncInfo(getTypeNames().FILE);
			return getServer().getFileSyncInfo(parent, strFilePath);
		}

		/// <summary>
		/// Calculates the file status by comparing the server status information with the
		/// attributes of this file (i.e. modification date and file size);
		/// </summary>
		public virtual int getStatus()
		{
			if (isDisembodied())
				return com.quavavio.starteam.Status.UNKNOWN;
			return getStatus(new java.io.File(getFullName()));
		}

		/// <summary>
		/// Calculates the file status by comparing the server status information with the
		/// attributes of the specified local file that was extracted from StarTeam (i.e. 
		/// modification date and file size);
		/// </summary>
		/// <param name="file">The file to work with.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
        public virtual int getStatus(java.io.File file)
		{
			File self = this;
			lock (this)
			{
				// NEW is returned before the disk check, so a new item reports NEW even if its
				// local file is missing.
				if (isNew())
				{
					return Status.NEW;
				}

				if (!file.exists())
				{
					return Status.MISSING;
				}

				FileSyncInfo fileSync = self.prepareSyncInfo(file.getPath());
				RevisionIdentifier repoType = self.prepareRevisionIdentifier();

				return Status.getStatusByTime(file, fileSync, repoType);
			}
		}


		/// <summary>
		/// Determines the smart status for this file.  The smart status is by 
		/// calling <em>File.getStatus()</em> on this file.  If the status is corrupt, the 
		/// CRC is reset (excessive), and the file is checked again to see if the
		/// status is corrupt.
		/// <p>
		/// Before calling this method, the file information (Status.FileSyncInfo) 
		/// must be retrieved from the StarTeam SDK.  This will allow for status 
		/// caching and therefore more efficient status queries.
		/// </summary>
		public virtual int getSmartStatus()
		{
			if (isDisembodied())
				return com.quavavio.starteam.Status.UNKNOWN;
			return getSmartStatus(new java.io.File(getFullName()));
		}
		
		/// <summary>
		/// Determines the smart status for this file.  The smart status is by 
		/// calling <em>File.getStatus()</em> on this file.  If the status is corrupt, the 
		/// CRC is reset (excessive), and the file is checked again to see if the
		/// status is corrupt.
		/// <p>
		/// Before calling this method, the file information (Status.FileSyncInfo) 
		/// must be retrieved from the StarTeam SDK.  This will allow for status 
		/// caching and therefore more efficient status queries.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethod", MessageId = "0#")]
		public virtual int getSmartStatus(java.io.File file)
		{
			// Status by size and time can report MERGE or MODIFIED for a file whose content is
			// unchanged but whose time moved. When the size still matches the sync record, the MD5
			// decides instead.
			int status = getStatus(file);
			if (status == Status.MERGE ||
				status == Status.MODIFIED)
			{
				// The cast to int assumes the file is under 2 GB, matching the int limit on sync
				// sizes.
				int size = (int)file.length();
				if (size == getSyncLocalSize())
				{
					MD5 md5 = new MD5();
					md5.computeFileMD5(file);

					int statusByMD5 = getStatusByMD5(md5);

					// When the MD5 shows the content matches a revision, the sync record is
					// rewritten so later cheap checks agree.
					if (statusByMD5 == Status.OUTOFDATE || statusByMD5 == Status.CURRENT)
					{
						File reference = null;
						// For OUTOFDATE, the record is written against the revision last known on
						// disk, falling back to this revision if that is not in history.
						if (statusByMD5 == Status.OUTOFDATE)
							reference = (File) getFromHistoryByVersion(getLastKnownVersionOnDisk());
						if (reference == null)
							reference = this;
						OLEDate modTime = new OLEDate(com.quavavio.util.Platform.getFileLastModified(file));
						reference.updateStatusInformation(size, modTime, md5);
						status = statusByMD5;
					}
				}
			}
			return status;
		}

		////////////////////////////////////////////////////////////////////////////
		//
		//   Optimystic Concurrency Support Methods
		//

		/// <summary>
		/// Upgrades the status information for this <em>File</em> if necessary to FileSyncInfo based
		/// synchronization statrus information introduced in in StarTeam 4.0.
		/// The new information will be cached to disk in the supporting state file.
		/// <p>
		/// This operation will not force a server round trip.
		/// <p>
		/// </summary>
		/// <returns>A value indicating if this item was upgraded.
		/// </returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
        public virtual bool upgradeSyncInfo()
        {
            File self = this;

            verifyNotDisembodied();
            // Only server-managed sync data is copied into the file-based status store; with
            // client-managed status nothing is upgraded and false is returned.
            if (!com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(getServer().getRevisionLevel()))
            {
                java.io.File file = new java.io.File(getFullName());
                FileSyncInfo data = self.prepareSyncInfo(file.getPath());
                if (data != null)
                {
                    getServer().getFileBasedStatusManager(getView()).setFileSyncInfo(file, data, getServer().getClientContext().getCaseSensitiveFileNames());
                    return true;
                }
            }

            return false;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
        private FileSyncInfo prepareSyncInfo(System.String strPath)
		{
            Folder parent = getParentFolder();
            parent.refreshSyncInfo(getTypeNames().FILE);
			// Returns null when no sync record exists for the path.
			return getServer().getFileSyncInfo(parent, strPath);
		}

		/// <summary>
		/// Builds the identifier from this item's current revision, for comparison against the sync
		/// record.
		/// </summary>
		private RevisionIdentifier prepareRevisionIdentifier()
		{
			int rootID = getRootObjectID();
			int contentVersion = this.getContentVersion(); 
			int objectID = getObjectID();
			int revisionNumber = getRevisionNumber();
			System.String dotNotation = getDotNotation();
			System.String repositoryID = getServer().getRepositoryID().canonicalFormat();
			RevisionIdentifier repoType = new LocalRevisionIdentifier(repositoryID, rootID,
				objectID, revisionNumber, dotNotation, contentVersion);
			return repoType;
		}
			
		/// <summary>
		/// Calculates the file status by comparing the server status information with the
		/// attributes of the local user file (i.e. modification date and file size);
		/// This method will make a network round trip to ensure the most current status
		/// information is retrieved from the server.   The client is responsible for
		/// updating the client download time stamps and the current status information.
		/// </summary>
		public virtual int getStatusNow()
		{
			if (isDisembodied())
				return com.quavavio.starteam.Status.UNKNOWN;
			return getStatusNow(new java.io.File(getFullName()));
		}

		/// <summary>
		/// Calculates the file status by comparing the server status information with the
		/// attributes of the local user file (i.e. modification date and file size);
		/// This method will make a network round trip to ensure the most current status
		/// information is retrieved from the server.   The client is responsible for
		/// updating the client download time stamps and the current status information.
		/// <p>
		/// An exception is thrown if the item has unsaved changes.
		/// </summary>
		/// <param name="file">The file to perform the status comparison for.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethod", MessageId = "0#")]
		internal virtual int getStatusNow(java.io.File file)
		{
			// Refuses to run with unsaved edits because discard would lose them; then the item and
			// the folder's sync info are refreshed from the server before the status is computed.
			lock (this)
			{
				if (isDirty())
				{
					throw new java.lang.IllegalStateException(Res.getString(ResIDs.TO_AVOID_LOSS_OF_DATA));
				}
				discard();
				
				// Refresh the sync info
				Folder parent = getParentFolder();
				parent.refreshSyncInfoNow();
				return getStatus(file);
			}
		}

		/// <summary>
		/// returns the lastknown status for the item.
		/// This method will not make a network round
		/// trip to determine the current status as
		/// would getStatusNow.   The status could have
		/// changed since the last time getStatusNow was
		/// called.
		/// </summary>
		public virtual int getLastKnownStatus()
		{
			File self = this;
			lock (this)
			{
				if (isDisembodied())
					return com.quavavio.starteam.Status.UNKNOWN;
				System.String strFilePath;
				if (isNew())
				{
					return Status.NEW;
				}

				strFilePath = getFullName();
				FileSyncInfo fileSync = self.prepareSyncInfo(strFilePath);
				RevisionIdentifier repoType = self.prepareRevisionIdentifier();

				return Status.getLastKnownStatus(fileSync, repoType);
			}
		}

		/// <summary>
		/// Retrieves the last known status for the file specified by manifest time stamp and size.
		/// This method will not make a network round trip.  Keyword differences are not considered.
		/// </summary>
		/// <param name="size">the file byte size
		/// </param>
		/// <param name="lastModified">the file's last modified timestamp
		/// </param>
		public virtual int getStatusByTime(int size, OLEDate lastModified)
		{
			File self = this;
			lock (this)
			{
				if (isDisembodied())
					return com.quavavio.starteam.Status.UNKNOWN;
				System.String strFilePath;
				if (isNew())
				{
					return Status.NEW;
				}

				strFilePath = getFullName();
				FileSyncInfo fileSync = self.prepareSyncInfo(strFilePath);
				RevisionIdentifier repoType = self.prepareRevisionIdentifier();

				return Status.getStatusByTime((long)size,lastModified.getDoubleValue(),fileSync, repoType);
			}
		}


		/// <summary>
		/// Retrieves the current status for the file specified by manifest time stamp and size.
		/// This method will not make a network round trip.  Keyword differences are not considered.
		/// </summary>
		/// <param name="file">the local file to test.
		/// </param>
		/// <param name="syncInfo">the synchronization status information for the file.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethod", MessageId = "0#")]
		public static bool isInSyncByTime(java.io.File file, FileSyncInfo syncInfo)
		{
			bool inSync = false;
			// A missing file is never in sync. The syncInfo argument must be non-null when the
			// file exists.
			if (file.exists())
			{
				FileDigest digest = syncInfo.getFileDigest();
				bool changed = (Status.hasFileChanged(file.length(),
					Platform.getFileLastModified(file), digest.getFileSize(), digest.getFileTime()));
				inSync = !changed;
			}
			return inSync;
		}

		/// <summary>
		/// Retrieves the current status for the file based on its MD5 signature.
		/// This method will not make a network round trip.
		/// </summary>
		/// <param name="md5">the MD5 signature
		/// </param>
		public virtual int getStatusByMD5(MD5 md5)
		{
			File self = this;
			lock (this)
			{
				if (isDisembodied())
					return com.quavavio.starteam.Status.UNKNOWN;
				System.String strFilePath;
				if (isNew())
				{
					return Status.NEW;
				}

				strFilePath = getFullName();
				FileSyncInfo fileSync = self.prepareSyncInfo(strFilePath);
				RevisionIdentifier repoType = self.prepareRevisionIdentifier();

				return Status.getStatusByMD5(md5,fileSync, repoType);
			}
		}
	

		/// <summary>
		/// Retrieves the current status for the file specified by MD5 signature.
		/// This method will not make a network round trip.  Keyword differences are not considered.
		/// If the file does not exist, false is returned.
		/// </summary>
		/// <param name="file">the local file to test
		/// </param>
		/// <param name="syncInfo">the synchronization status information for the file.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethod", MessageId = "0#")]
		public static bool isInSyncByMD5(java.io.File file, FileSyncInfo syncInfo)
		{
			bool inSync = false;
			// Hashes the whole local file on each call, and compares that MD5 with the recorded
			// one.
			if (file.exists())
			{
				MD5 md5 = new MD5();
				md5.computeFileMD5(file);
				FileDigest digest = syncInfo.getFileDigest();
				MD5 fileMD5 = digest.getFileMD5();
				bool changed = (Status.hasFileChanged(md5,fileMD5));
				inSync = !changed;
			}
			return inSync;
		}
				
		/// <summary>
		/// Sends the changed properties of the file to the server, or only
		/// the revision comment if nothing else changed.
		/// </summary>
		private void  renameCore()
		{
			// The dirty comment is taken off first so it is not sent as a property. If only the
			// comment changed, it is stored as a revision comment and no property update is sent.
			System.String comment = unsetDirtyComment();
			if(!isDirty())
			{
				updateRevisionComment(comment);
				return;
			}
			
			int validTimeStampFlag = 0;
			bool cs = getServer().getClientContext().getCaseSensitiveFileNames();
			CmdFileUpdateProperty cmd = new CmdFileUpdateProperty(this, 
				getDirtyProperties(), comment, SyncUpdateType.NOUPDATE, cs, validTimeStampFlag, new TypedResource_Marshaler());
			cmd.execute(getServer().useConnection(), getServer().getSession().getID(),
				getServer().getViewSession(getView()).getID(), getRoutingClassID());
		}
		
		public virtual Keyword[] getBlankKeywords()
		{
			Keywords blank = new Keywords();
			return blank.getKeywords();
		}

		/// <summary>
		/// Expand Keywords reads in a file, parses it according to the Stream keyword parser
		/// and then expands the keywords.  It writes out to the file when done.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1#")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethod", MessageId = "1#")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "destination")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "0#")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "destination.delete")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "source.delete")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "temp.renameTo(java.io.File)")]
		internal virtual void expandKeywords(Keyword[] keywords, java.io.File source)
		{
			
			// Rewrites the file through a temporary ".tkw" file beside it. For example, "a.c"
			// becomes "a.c.tkw", which then replaces the original.
			if (!usesKeywords()) return;

            bool expand = true;  

			InputStream keywordStream = 
				new TextInputStream(
					new KeywordReader(
						new LineReader(
							new IdentityReader(
								new java.io.FileInputStream(source))), keywords, expand));

			System.String pathDelimiter = getServer().getClientContext().getFilePathDelimiter();
			java.io.File temp = new java.io.File(FileUtils.getParent(
				source.getPath(), pathDelimiter), FileUtils.getName(
				source.getPath(), pathDelimiter) + ".tkw");

			java.io.FileOutputStream destination = null;
			
			try {
				destination = new java.io.FileOutputStream(temp);
				StreamUtils.bufferedTransfer(keywordStream, destination, 1024);
				keywordStream.close();
				destination.close();
				// The original is deleted before the rename because renameTo may not overwrite an
				// existing file. A temp file left behind is removed in the finally block,
				// unless the original is gone, so the expanded content is kept.
				source.delete();
				temp.renameTo(source);
			}
			finally {
				keywordStream.close();
				destination.close();
				if (temp.exists() && source.exists()) {
					temp.delete();
				}
			}
		}
		
		/// <summary>
		/// Keywords expand only when the project enables them, the file's type value is 0 (the
		/// project type for a new file, the archive type otherwise), and the name matches the
		/// project's extension patterns with the client's case rule.
		/// </summary>
		public virtual bool usesKeywords()
		{
			verifyNotDisembodied();
			Project project = getView().getProject();
            // A view without a project never expands keywords.
            if (project == null)
                return false;
			if (!project.isExpandKeywords())
    			return false;
			if (isNew())
			{
				if (project.getProjectType() != 0)
					return false;
			}
			else
			{
				if (getArchiveType() != 0)
					return false;
			}
			System.String exts = project.getKeywordExpansionFileExtensions();
			Folder folder = getParentFolder();
			bool cs = folder.getServer().getClientContext().getCaseSensitiveFileNames();
			return FileUtils.matchPatternList(getName(), exts, cs);
		}

		private View[] getViews()
			{
				return getView().getProject().getViews();
			}

		/// <summary>
		/// Retrieves the name of the item.
		/// </summary>
		public override System.String ToString()
		{
			return getName();
		}

        public virtual System.String getExtension()
        {
            String name = getName();

            // Returns the text after the last dot, and an empty string when there is no dot or the
            // name ends in one. For example, "a.tar.gz" gives "gz" and "a." gives "".
            int extStart = name.LastIndexOf('.');
            if (extStart == -1)
                return "";

            if (extStart != name.Length - 1)
                return name.Substring(extStart + 1);
            return "";
        }

		/////////////////////////////////////////////////////////////////////////////
		//    Additional File operations (not directly tied to Status)
		/// <summary>
		/// Returns true if a synchronization status file is located on your local machine 
		/// for the given view in which this file exists; otherwise, false is returned.
		/// If this item is disembodied, false is returned.
		/// </summary>
		/// <returns>
		/// True if file status is known for the file.
		/// </returns>
		public virtual bool getStatusKnown()
		{
            File self = this;
			if (isDisembodied())
				return false;
			FileSyncInfo fileSync = self.getStatusData();
			return (fileSync != null);
		}

		public virtual bool getLocalFileExists()
		{
			if (isDisembodied())
				return false;
			java.io.File file = new java.io.File(getFullName());
			return file.exists();
		}

		/// <summary>
		/// Returns true if the file is marked as executable in the local working directory.
		/// </summary>
		/// <returns>
		/// True if file is executable.
		/// </returns>
		public virtual bool getLocalFileExecutable()
		{
			if (isDisembodied())
				return false;
			java.io.File file = new java.io.File(getFullName());
			return Platform.getFileExecutable(file);
		}

		/// <summary>
		/// Returns the name of the local file - this may vary by upper and lower case on
		/// a case-insensitive file system on client.
		/// </summary>
		/// <returns>
		/// The file name as it appears on disk
		/// </returns>
		public virtual System.String getLocalName()
		{
			// The canonical path gives the on-disk spelling, which can differ in case from the
			// server name.
			if (isDisembodied())
				return "";
			java.io.File file = new java.io.File(getFullName());
			java.io.File fileLocal = new java.io.File(file.getCanonicalPath());
			return fileLocal.getName();
		}

		/// <summary>
		/// Returns the path of the local file - this may vary by upper and lower case on
		/// a case-insensitive file system on client.
		/// </summary>
		/// <returns>
		/// The file path as it appears on disk
		/// </returns>
		public virtual System.String getLocalPath()
		{
			if (isDisembodied())
				return "";
			java.io.File file = new java.io.File(getFullName());
			java.io.File fileLocal = new java.io.File(file.getCanonicalPath());
			return fileLocal.getParent();
		}

		/// <summary>
		/// Returns the time the local file on disk was last modified
		/// </summary>
		/// <returns>
		/// The local timestamp.
		/// </returns>
		public virtual OLEDate getLocalTimeStamp()
		{
			// An OLEDate of 0 stands for no timestamp: a disembodied item or a missing file.
			if (isDisembodied())
				return new OLEDate(0);
			java.io.File file = new java.io.File(getFullName());
			if (file.exists())
				return new OLEDate(Platform.getFileLastModified(file));
			return new OLEDate(0);
		}

		/// <summary>
		/// Returns the size of the local file in bytes on disk
		/// </summary>
		/// <returns>
		/// The local size of the individual file
		/// </returns>
		public virtual int getLocalSize()
		{
			// -1 marks a disembodied item or a missing file; sizes over 2 GB do not fit the int
			// result.
			if (isDisembodied())
				return -1;
			java.io.File file = new java.io.File(getFullName());
			if (file.exists())
				return (int)(file.length());
			return -1;
		}


		/////////////////////////////////////////////////////////////////////////////
		// File comparison routines
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
		internal virtual bool getSyncOnPathToRoot()
		{
            File self = this;

            if (isDisembodied())
                return false;
            FileSyncInfo status = self.getStatusData();
            if (status == null)
                return false;
            String toDN = status.getRevisionIdentifier().getDotNotation();
            String fromDN = getDotNotation();
            return Status.getSyncOnPathToRoot(toDN, fromDN);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long"),
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
		internal virtual int getSyncBranchVersion()
		{
            File self = this;
            
			if (isDisembodied())
				return -1;
			FileSyncInfo status = self.getStatusData();
			if (status == null)
				return -1;
			return Item.getBranchRevisionFromDotNotation(status.getRevisionIdentifier().getDotNotation());
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long"),
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
		internal virtual int getSyncContentVersion()
		{
            File self = this;

			if (isDisembodied())
				return -1;
			FileSyncInfo status = self.getStatusData();
			if (status == null)
				return -1;
			return status.getRevisionIdentifier().getContentRevision();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long"),
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
		internal virtual int getSyncPathVersion()
		{
			File self = this;

            if (isDisembodied())
                return -1;
            FileSyncInfo status = self.getStatusData();
            if (status == null)
                return -1;
			return Item.getViewVersionFromDotNotation(status.getRevisionIdentifier().getDotNotation());
		}


		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long"),
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
		internal virtual int getSyncLocalSize()
		{
			File self = this;

            if (isDisembodied())
                return -1;
            FileSyncInfo status = self.getStatusData();
            if (status == null)
                return -1;
			// The digest size is cast to int, matching the int limit on sync sizes.
			return (int)status.getFileDigest().getFileSize();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long"),
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
		internal virtual OLEDate getSyncTime()
		{
			File self = this;

            if (isDisembodied())
                return new OLEDate(0);
			FileSyncInfo status = self.getStatusData();
			if (status == null)
				return new OLEDate(0);
			return new OLEDate(status.getFileDigest().getFileTime());
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long"),
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int"),
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double")]
		internal virtual MD5 getSyncMD5()
		{
			File self = this;

			if (isDisembodied())
				return new MD5();
			FileSyncInfo status = self.getStatusData();
			if (status == null)
				return new MD5();
			return status.getFileDigest().getFileMD5();
		}

		protected internal override System.String getDisembodiedMessage()
		{
			return Res.getString(ResIDs.DISEMBODIED_FILE_OPERATION);
		}

		/// <summary>
		/// Read-only revision identifier built from the current revision of a file.
		/// The setters have no effect.
		/// </summary>
		internal class LocalRevisionIdentifier : RevisionIdentifier
		{
			private System.String repositoryID;
			private int rootObjectID;
			private int objectID;
			private int revisionNumber;
			private System.String dotNotation;
			private int contentRevision;

			public LocalRevisionIdentifier(System.String repositoryID, int rootObjectID, int objectID,
				int revisionNumber, System.String dotNotation, int contentRevision)
			{
				this.repositoryID = repositoryID;
				this.rootObjectID = rootObjectID;
				this.objectID = objectID;
				this.revisionNumber = revisionNumber;
				this.dotNotation = dotNotation;
				this.contentRevision = contentRevision;
			}

			public virtual System.String getRepositoryID()
			{
				return repositoryID;
			}

			public virtual int getRootObjectID()
			{
				return rootObjectID;
			}

			public virtual void setRootObjectID(int id)
			{
			}

			public virtual void setObjectID(int id)
			{
			}

			public virtual void setRevisionNumber(int id)
			{
			}

			public virtual int getObjectID()
			{
				return objectID;
			}

			public virtual int getRevisionNumber()
			{
				return revisionNumber;
			}

			public virtual System.String getDotNotation()
			{
				return dotNotation;
			}

			public virtual void setDotNotation(System.String dot)
			{
			}

			public virtual int getContentRevision()
			{
				return contentRevision;
			}

			public virtual void setContentRevision(int rev)
			{
			}
		}
	}
}
