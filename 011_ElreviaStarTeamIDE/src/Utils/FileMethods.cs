namespace Elrevia.StarTeam.IDE.Utils
{
	using System;
	using com.quavavio.starteam;
	using com.quavavio.util;
	using java.io;
	using System.Collections;

	/// <summary>
	/// Static helpers over the StarTeam SDK. Every option getter reloads the default client options
	/// first, so a setting changed while the add-in is running is picked up on the next read.
	/// </summary>
	public class FileMethods 
	{
		// Add new Workflow options here
		public const string FILE_PERFORM_CHECKIN_EOL_CONVERSION = "File Component::Perform Check-in EOL Conversion";
		public const string CHANGE_LOCK_ITEM_ON_EDIT = "Change Component::Lock Item On Edit";
		public const string CHANGE_CLEAR_ITEM_LOCK_AFTER_EDIT = "Change Component::Clear Item Lock After Edit";
		public const string TASK_LOCK_ITEM_ON_EDIT = "Task Component::Lock Item On Edit";
		public const string TASK_CLEAR_ITEM_LOCK_AFTER_EDIT = "Task Component::Clear Item Lock After Edit";
		public const string TOPIC_LOCK_ITEM_ON_EDIT = "Topic Component::Lock Item On Edit";
		public const string TOPIC_CLEAR_ITEM_LOCK_AFTER_EDIT = "Topic Component::Clear Item Lock After Edit";

		/// <summary>
		/// These lock codes are passed straight to the SDK's checkin, checkout and getMyLock, so
		/// their values have to match the SDK's lock numbering.
		/// </summary>
		private const int LOCK_UNLOCKED = 0;
		private const int LOCK_EXCLUSIVE = 1;
		private const int LOCK_NON_EXCLUSIVE = 2;
		private const int LOCK_UNCHANGED = 3;

		/// <summary>
		/// These status codes are compared with File.getStatus and getStatusByMD5, so their values
		/// have to match the SDK's status numbering.
		/// </summary>
		private const int STATUS_CURRENT = Status.CURRENT;
		private const int STATUS_MODIFIED = Status.MODIFIED;
		private const int STATUS_OUT_OF_DATE = Status.OUTOFDATE;
		private const int STATUS_UNKNOWN = Status.UNKNOWN;

		/// <summary>
		/// The statuses getStatus returns, as the operations name them: OUT_OF_DATE is a modified
		/// file that needs a merge, OUT_OF_DATE_NOT_LATEST an unmodified one that a check-out
		/// brings up to date, and a NEW_FILE is missing from the working folder.
		/// </summary>
		public const int GET_STATUS_CURRENT = Status.CURRENT;
		public const int GET_MODIFIED_FILE = Status.MODIFIED;
		public const int GET_OUT_OF_DATE = Status.MERGE;
		public const int GET_OUT_OF_DATE_NOT_LATEST = Status.OUTOFDATE;
		public const int GET_NEW_FILE = Status.MISSING;
		public const int GET_UNKNOWN_FILE_STATUS = Status.UNKNOWN;

		public sealed class StatusStyle
		{
			public const int WORKING_FOLDER_CURRENT = Status.CURRENT;
		}

		public static bool WorkspaceRestoreSelectedFolderOnTabChange
		{
			get
			{
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				return stco.getWorkspaceFolderContext();
			}
		}

		public static bool WorkspaceMaintainGroupState
		{
			get
			{
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				return stco.getWorkspaceMaintainGroupState();
			}
		}

		public static bool WorkspaceAlwaysPopUpMerge
		{
			get
			{
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				return stco.getFilePopupVisMergeAlways();
			}
		}
        
		public static bool WorkspaceResetScopeOnFolderSelection
		{
			get
			{
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				return stco.getWorkspaceChangeScopeFolder();
			}
		}

		/// <summary>
		/// This maps the clear-locks-on-check-in option to a lock code: true gives LOCK_UNLOCKED,
		/// false gives LOCK_UNCHANGED, which keeps whatever lock is already held.
		/// </summary>
		public static int DefaultCheckinLock
		{
			get
			{
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				bool cl = stco.getFileClearLocksOnCheckIn();
				if(cl)
				{
					return LOCK_UNLOCKED;
				}
				else
				{
					return LOCK_UNCHANGED;
				}
			}
		}

		public static bool ClientCheckinEOL
		{
			get
			{
				//Getting the Options
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				// The option defaults to "1", so conversion is on when the option was never saved,
				// and any value other than "1" turns it off.
				string s = stco.getOption(FILE_PERFORM_CHECKIN_EOL_CONVERSION, "1");
				return s.Equals("1");
			}
		}

		public static bool ClientMarkUnlockedFilesReadOnly
		{
			get
			{
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				return stco.getFileMarkUnlockedFilesReadOnly();
			}
		}

		public static bool ClientUseModifiedTimeStamp
		{
			get
			{
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				return stco.getFileUseModifiedTimeStamp();
			}
		}

		/// <summary>
		/// This returns null whenever the alternate compare tool is turned off, even if a path is
		/// stored, so callers can test for null to decide which tool to use.
		/// </summary>
		public static string ClientAlternateComparePath
		{
			get
			{
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				if(stco.getFileUseAlternateCompare())
				{
					return stco.getFileComparePath();
				}
				else
				{
					return null;
				}
			}
		}

		public static string ClientAlternateCompareOptions
		{
			get
			{
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				if(stco.getFileUseAlternateCompare())
				{
					return stco.getFileCompareOptions();
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// This returns null when EOL conversion is off. The checkout methods treat null as "leave
		/// the client context EOL alone".
		/// </summary>
		public static string ClientAutoEOL
		{
			get
			{
				StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
				stco.reloadIfNeeded();
				bool tmp = (stco.getFilePerformEOLConversion());
				if(tmp)
				{
					return getEOLValue(stco.getFileDefaultEOL());
				}
				else
				{
					return null;
				}
			}
		}

		/*
		  Works just like StarTeam.Type.hasPropertyForName() except that it it won't throw a RuntimeException.
		 */
		public static bool hasProperty(com.quavavio.starteam.Type type, string name)
		{
			// Any failure while looking up the property, not just a missing property, is reported
			// as false.
			try
			{
				type.propertyForName(name);
				return true;
			}
			catch(System.Exception ex)
			{
				System.Console.WriteLine(ex.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// This returns null when no process item is configured (an id or class id of -1), when the
		/// server has no type for the class id, or when the lookup throws. In the last case the
		/// error is also shown to the user.
		/// </summary>
		public static Item getProcessItem(View view)
		{
			try
			{
				int itemID = getProcessItemID(view);
				int classID = getProcessClassID(view);
				Item processItem = null;
				if( (itemID != -1 )&& (classID != -1) )
				{
					com.quavavio.starteam.Type t = view.getServer().typeForClassID(classID);
					if(t != null)
					{
                                   
						processItem = view.findItem(t, itemID);
					}
				}

				return processItem;
			}
			catch(System.Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
				return null;
			}
		}

		private static int getProcessItemID(View view)
		{
			StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
			stco.reloadIfNeeded();
			return stco.getProcessItemID(view);
		}

		private static int getProcessClassID(View view)
		{
			StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
			stco.reloadIfNeeded();
			return stco.getProcessItemClassID(view);
		}


		/*
		 * this is used as a workaround for a failing com.quavavio.starteam.File.checkin() 
		 */
		public static bool getClientCheckinEOL()
		{
			//Getting the Options
			StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
			stco.reloadIfNeeded();
			string s = stco.getOption(FILE_PERFORM_CHECKIN_EOL_CONVERSION, "1");
			return s.Equals("1");	
		}

		/*
		 * Calculates if a project's associated locations are to be marked unlocked.
		 * Type: Integer
		 * Each Integer represents one of the following:
		 * 0  — False: cannot convert unlocked files to read-only files.	 
		 * 1  — True: can convert unlocked files to read-only files.
		 */ 
		public static bool getProjectMarkUnlockedFilesReadOnly(Project project)
		{
			// This checks that the property exists before reading it, because the property may be
			// absent on this project's type. A value that is missing or not an Integer reads as
			// false.
			if(hasProperty(project.getType(), project.getPropertyNames().PROJECT_MARK_UNLOCKED_FILES_READ_ONLY))
			{
				object value_Renamed = project.get(project.getPropertyNames().PROJECT_MARK_UNLOCKED_FILES_READ_ONLY);
				if(value_Renamed is java.lang.Integer)
				{
					return !(((java.lang.Number) value_Renamed).intValue() == 0);
				}
			}
			return false;
		}

		/*
		* Calculates a project's "Force check-in reason" property.
		* Possible values for this property are "True" or "False"
		*/
		public static bool requiresCheckinComment(Project project)
		{
			PropertyNames pn = project.getServer().getPropertyNames();
			string key = pn.PROJECT_FORCE_CHECKIN_REASON;
			
			return (project.getType().hasPropertyForName(key) && project.getInt(key) != 0);
		}

		/*
		* Calculates a project's "Force lock before checkin" property.
		* Possible values for this property are "True" or "False"
		*/
		public static bool checkinRequiresLock(Project project)
		{
			PropertyNames pn = project.getServer().getPropertyNames();
			string key = pn.PROJECT_REQUIRE_LOCK_FOR_CHECKIN;
			
			return (project.getType().hasPropertyForName(key) && project.getInt(key) != 0);
		}
		
		/*
		 * Determine if the item is locked by another user.
		 */
		public static bool isLockedByAnotherUser(Item item)
		{
			
			// A locker id of -1 means the item is not locked at all.
			int lockedByUserID = item.getLocker();
			
			//If the item is not locked then return that it is not locked by another user
			if (lockedByUserID == -1)
				return false;

			int currentUserID = item.getServer().getSession().getUserID();

			return !(lockedByUserID == currentUserID);
		}
		
		public static void updateProcessItem(Item processItem, ItemList items, bool success, bool markProcessItemFixed, bool linkProcessItem)
		{
			if( processItem != null )
			{
				if( markProcessItemFixed )
				{
					if( success )
					{
						isLockedByAnotherUser(processItem);
					}
				}
			}  // if processItem != null

			if(linkProcessItem)
			{
				for( int i = 0; i < items.size(); i++ )
				{
					Item item = items.getAt(i);
				}
			}
		} // updateProcessItem

		/*
		 * Change Request to Change Request 'fixed' method
		 */
		public static void markCRsFixed(ChangeRequest[] crs, ItemList items)
		{
			if( crs != null && crs.Length > 0 )
			{
				PropertyNames pn = crs[0].getPropertyNames();
				PropertyEnums pe = crs[0].getServer().getPropertyEnums();
                
				for( int i = 0; i < crs.Length; i++ )
				{
					crs[i].put(pn.CR_STATUS,System.Convert.ToInt32(pe.CR_STATUS_FIXED));
					crs[i].update();
				}
			}
		} // markCRsFixed

		/// <summary>
		/// Matching ignores case and surrounding spaces, so " LF " gives EOL_LF. An unrecognised
		/// name falls back to CRLF, and a null name throws.
		/// </summary>
		private static string getEOLValue(string name)
		{
			string value1 = name.ToLower().Trim();
			if(value1.Equals("crlf"))
			{
				return Folder.EOL_CRLF;
			}
			else if (value1.Equals("cr"))
			{
				return Folder.EOL_CR;
			}
			else if (value1.Equals("lf"))
			{
				return Folder.EOL_LF;
			}
			else
			{
				// default to CRLF
				return Folder.EOL_CRLF;
			}
		}  // getEOLValue

		public static void makeFileWritable(com.quavavio.starteam.File stFile)
		{
			try
			{
				java.io.File localFile = new java.io.File(stFile.getFullName());
				com.quavavio.util.Platform.setFileWritable(localFile, true);
			} 
			catch(java.io.IOException ioex)
			{
				ioex.printStackTrace();
			}
		} // makeFileWritable

		public static void makeFileWritable(java.io.File localFile)
		{
			try
			{
				com.quavavio.util.Platform.setFileWritable(localFile, true);
			}
			catch(java.io.IOException ioex)
			{
				ioex.printStackTrace();
			}
		} // makeFileWritable

		/// <summary>
		/// A missing local file is left alone. UNLOCKED makes the file read-only, EXCLUSIVE and
		/// NON_EXCLUSIVE make it writable, and UNCHANGED sets it from the lock the current user
		/// actually holds. Any other code changes nothing.
		/// </summary>
		public static void fixReadOnly(com.quavavio.starteam.File stFile, int lockType)
		{
			java.io.File localFile = new java.io.File(stFile.getFullName());
			if(!localFile.exists())
			{
				// If the local file does not exist,
				// there is no need to mark it as read only.
				return;
			}
			if(lockType == LOCK_UNLOCKED)
			{
				com.quavavio.util.Platform.setFileWritable(localFile, false);
			}
			else if(lockType == LOCK_EXCLUSIVE)
			{
				com.quavavio.util.Platform.setFileWritable(localFile, true);
			}
			else if(lockType == LOCK_NON_EXCLUSIVE)
			{
				com.quavavio.util.Platform.setFileWritable(localFile, true);
			}
			else if(lockType == LOCK_UNCHANGED)
			{
				int status = stFile.getMyLock();
				bool ifWritable = ( (status == LOCK_EXCLUSIVE) || (status == LOCK_NON_EXCLUSIVE));
				com.quavavio.util.Platform.setFileWritable(localFile, ifWritable);
			}
		}
        
		public static void checkin(com.quavavio.starteam.File stFile, string reason)
		{
			Folder f = stFile.getParentFolder();
			try
			{
				bool forceOverwrite = true;
				// Checking in with LOCK_UNLOCKED releases this user's lock, whatever the
				// DefaultCheckinLock option says.
				int lockStatus = LOCK_UNLOCKED;
				bool doUpdateStatus = true;
				bool doStatusEOL = getClientCheckinEOL();;

				stFile.checkin(reason, lockStatus, doUpdateStatus, doStatusEOL, forceOverwrite);
				// The status is read again after check-in, and the UI is notified only when the
				// working file did not come back as current.
				if(getStatus(stFile) != STATUS_CURRENT)
				{
					VcsProject.UIUpdater.WorkingFileChanged(stFile);
				}
			}
			catch(System.Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
		} // checkin

		public static void checkout(com.quavavio.starteam.File stFile, int lockStatus)
		{
			bool autoEOL = false;
			Folder f = stFile.getParentFolder();
			// The client context EOL is shared by the whole server connection. It is saved here
			// and put back in the finally block, so the temporary override cannot leak into later
			// operations, even when checkout throws.
			string originalEOL = f.getServer().getClientContext().getEOL();
			try
			{
				bool applyTranslator = true;
				string autoEOLValue = ClientAutoEOL;
				autoEOL = (autoEOLValue != null);
				if(autoEOL)
				{
					f.getServer().getClientContext().setEOL(autoEOLValue);
				}
				// When the modified-timestamp option is on, checkout does not overwrite the
				// working file.
				bool overwrite = !ClientUseModifiedTimeStamp;
				stFile.checkout(lockStatus, overwrite, autoEOL, applyTranslator);
				VcsProject.UIUpdater.WorkingFileChanged(stFile);

				// The file is marked read-only if either the client option or the project setting
				// asks for it.
				bool markReadOnly = (ClientMarkUnlockedFilesReadOnly || getProjectMarkUnlockedFilesReadOnly(stFile.getView().getProject()));
				if(markReadOnly)
				{
					fixReadOnly(stFile, lockStatus);
				}
			}
			catch(System.Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
			finally
			{
				if(autoEOL)
				{
					f.getServer().getClientContext().setEOL(originalEOL);
				}
			}
		} // checkout

		public static void checkoutToStream(com.quavavio.starteam.File stFile, java.io.OutputStream stream)
		{
			bool autoEOL = false;
			Folder f = stFile.getParentFolder();
			string originalEOL = f.getServer().getClientContext().getEOL();
			try
			{
				int lockStatus = LOCK_UNCHANGED;
				string autoEOLValue = ClientAutoEOL;
				autoEOL = (autoEOLValue != null);
				if(autoEOL)
				{
					f.getServer().getClientContext().setEOL(autoEOLValue);
				}
				bool overwrite = !ClientUseModifiedTimeStamp;
				// Only CommandException is caught here, so other exceptions reach the caller after
				// the EOL has been restored. When checkout throws, the stream is not closed here.
				stFile.checkoutToStream(stream, lockStatus, autoEOL);
				stream.close();
			}
			catch(com.quavavio.starteam.vts.comm.CommandException ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
			finally
			{
				if(autoEOL)
				{
					f.getServer().getClientContext().setEOL(originalEOL);
				}
			}
		} // checkoutToStream

		public static void updateStatus(com.quavavio.starteam.File stFile)
		{
			try
			{
				bool doStatusEOL = ClientCheckinEOL;
				// Digests are forced so the status is computed from file content and not only from
				// timestamps.
				bool forceDigests = true; // need to have the digests
				stFile.updateStatus(doStatusEOL, forceDigests);
			}
			catch (com.quavavio.starteam.vts.comm.CommandException ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
		}

		/*
		 * merges the local working file with the server's version of the file
		 * into a temp file, which is then copied over the local working file
		 * and the file's status is updated
		 * 
		 * returns true if the merge produced conflicts
		 */
		public static bool hasConflicts(com.quavavio.starteam.File stFile)
		{
			// doCheckOutMerge returns true for a clean merge, so it is negated here to mean "has
			// conflicts".
			return !doCheckOutMerge(stFile);
		}

		private static bool doCheckOutMerge(com.quavavio.starteam.File stFile)
		{
			string componentName = "LocalFile"; // add gui component classname
			string baseFileTitle = "CommonAncestorFile";
			string forcedBranchTitle = "ServerFile";
			com.quavavio.starteam.File f = stFile;
			// Every temp file is added to this list right after it is created, so the finally
			// block can delete it even when a later step throws.
			ArrayList filesToDelete = ArrayList.Synchronized(new ArrayList(10));

			try
			{
				// If the SDK finds no merge base, the first historical version is used as the
				// common ancestor.
				com.quavavio.starteam.File livefile = f.findMergeVersion();
				if(livefile == null)
				{
					livefile = (com.quavavio.starteam.File) f.getFromHistoryByVersion(1);
				}

				java.io.File localWorkingFile = new java.io.File(stFile.getFullName());
				
				// create the base file
				java.io.File baseFile = createTempFileFor(livefile.getName());
				filesToDelete.Add(baseFile);

				// create the user's tip
				java.io.File userTip = createTempFileFor(f.getName());  
				filesToDelete.Add(userTip);
				// and it's expanded version
				java.io.File expandedUserTip = createTempFileFor(localWorkingFile.getPath());  
				filesToDelete.Add(expandedUserTip);
    
				// create the file which will hold the result of the merge
				java.io.File resultFile = createTempFileFor(stFile.getName());
				filesToDelete.Add(resultFile);
    
				/*
				   SEE IF THIS FILE USES KEYWORDS. IF IT DOES EXPAND THE USER WORKING VERSION AND
				   THE BASE AS STARTEAM WOULD. THIS ENSURES ONLY CONTENT CONFLICTS WILL BE DISPLAYED
				   AS CONFLICTS NOT ALSO THINGS LIKE THE CHECK IN DATE TIME WHEN EXPANDED BY
				   STARTEAM ITSELF
				*/
				bool usesKeywords = stFile.usesKeywords();

				// set the EOL to that of the native platform or the EOL of the client
				bool forceEOLChange = ( ( ((com.quavavio.starteam.Item)stFile).getServer().getClientContext().getEOL()) != null);
				// This uses the client context EOL when one is set, and otherwise the platform
				// EOL. The same choice also decides whether checkoutTo forces EOL conversion.
				string eol =  (forceEOLChange) ? ((com.quavavio.starteam.Item)stFile).getServer().getClientContext().getEOL() :  com.quavavio.util.Platform.getEOL(); 

				// checkout all versions
				livefile.checkoutTo(baseFile,       LOCK_UNCHANGED, true, forceEOLChange, false);
				f.checkoutTo(userTip,               LOCK_UNCHANGED, true, forceEOLChange, false);

				if( usesKeywords )
				{
					Keyword[] keywords = stFile.getBlankKeywords();
					expandKeywords(localWorkingFile, expandedUserTip, keywords, false);

					// expand the base file
					java.io.File tempExpandedBaseFile = createTempFileFor(baseFile.getName());
					filesToDelete.Add(tempExpandedBaseFile);
					expandKeywords(baseFile, tempExpandedBaseFile, keywords, false);
					// The merge below must use the expanded copies, so baseFile and userTip are
					// pointed at them. The unexpanded originals are still in filesToDelete.
					baseFile = tempExpandedBaseFile;

					// expand the user tip
					java.io.File expandedUserTipTemp = createTempFileFor(userTip.getName());
					filesToDelete.Add(expandedUserTipTemp);
					expandKeywords(userTip, expandedUserTipTemp, keywords, false);
					userTip = expandedUserTipTemp;
				}
				else
				{
					// if the file did not use keywords just set the reference to the
					// localWorkingFile (unexpanded) for use in the merge below
					expandedUserTip = localWorkingFile;
				}

				stFile.getFullName();
    
				// The merged or conflicting result always overwrites the local working file. The
				// status is then refreshed so a conflict shows up on the file's icon.
				if( merge( stFile.getName(),
					expandedUserTip,
					componentName,
					userTip,
					forcedBranchTitle,
					f.getDotNotation(),
					baseFile,
					baseFileTitle,
					livefile.getDotNotation(),
					resultFile,
					eol))
				{
					// move the final version to the real user's tip
					if(usesKeywords)
					{
						copy(resultFile, localWorkingFile);
					}
					else
					{
						copy(resultFile, localWorkingFile);
					}

					stFile.updateStatusAfterMerge();
					return true;
				}
				else
				{
					// move the result holding the conflicts to the user's work area
					// and update the status so the conflict icon will show
					copy(resultFile, localWorkingFile);
					stFile.updateStatusAfterMerge();
					return false;
				}

			}
			finally
			{
				deleteTempFiles(filesToDelete);

			}
		} // doCheckOutMerge

		/*
		  Create a randomly named file
		  @return
		*/
		public static java.io.File createTempFile(string suffix, string extension)
		{
			string temp = com.elrevia.starteam.gui.util.RuntimeEnvironment.createTempFile(suffix, extension);
			return new java.io.File(temp);
		}
        
		/**
		* Creates a randomly named file that has the extension of the given name
		*
		* @param name the name of the file
		* @return
		*/
		private static java.io.File createTempFileFor(string name)
		{
			// The extension of the original name is kept, so tools that pick behaviour by file
			// type treat the temp file the same way.
			string temp = com.elrevia.starteam.gui.util.RuntimeEnvironment.createTempFile("star", getExtension(name));
			return new java.io.File(temp);
		}

		/// <summary>
		/// This returns an empty string when there is no period or the name ends with one, for
		/// example "a." gives "". For "x.tar.gz" only "gz" is returned.
		/// </summary>
		public static string getExtension(string name)
		{
			/* Extract the extension from the file name.
			 * ex. "file_name.tmp" -> "tmp"
			 */
			int indexOfLastPeriod = name.LastIndexOf('.');
			if(indexOfLastPeriod == -1 || indexOfLastPeriod == name.Length -1)
			{
				return string.Empty;
			}
			else
			{
				return name.Substring(indexOfLastPeriod + 1);
			}
		}

		public static void expandKeywords(java.io.File source, java.io.File target, Keyword[] keywords, bool expand)
		{
			java.io.InputStream isource= null;
			java.io.FileOutputStream fout = null;

			try
			{
				isource = new TextInputStream(new KeywordReader(new LineReader(new IdentityReader(new java.io.FileInputStream(source))), keywords, expand));
				fout = new FileOutputStream(target);
				StreamUtils.bufferedTransfer(isource, fout, 1024);
			}
			finally
			{
				if (isource != null) isource.close();
				if (fout != null) fout.close();
			}
		} // expandKeywords

		private static void deleteTempFiles(ArrayList v)
		{
			System.Collections.IEnumerator it = v.GetEnumerator();
			while(it.MoveNext())
			{
				if (it.Current is java.io.File)
				{
					try 
					{
						java.io.File f = (java.io.File) it.Current;
						f.delete(); 
					}
					catch (System.Exception ex)
					{
						System.Console.WriteLine(ex.StackTrace);
					}
				}
			}
		}

		public static void copy(java.io.File source, java.io.File target)
		{
			java.io.InputStream isource = null;
			java.io.OutputStream ftarget = null;

			try
			{
				isource = new java.io.FileInputStream(source);
				ftarget =   new FileOutputStream(target);
				// The SDK's java.io streams take sbyte buffers. The file is copied 4096 bytes at a
				// time until read returns -1.
				sbyte[] buffer = new sbyte[4096];
				int read;
				while((read = isource.read(buffer)) != -1)
				{
					ftarget.write(buffer, 0, read);
				}
			}
			finally
			{
				if ( isource != null ) 
				{ 
					isource.close();
				}
				if ( ftarget != null ) 
				{ 
					ftarget.close();
				}
			}
		} // copy

		/*
		 * Calls diff merge
		 * Called by methods that can perform merges that can handle the result
		 * to any extent necessary
		 */ 
		public static bool merge(string fileName, java.io.File userTip, string userTipTitle, java.io.File branchTip, string branchTipTitle, string branchTipRevision, java.io.File baseFile, string baseFileTitle, string baseFileRevision, java.io.File resultFile, string eol)
		{
			StarTeamClientOptions stco = StarTeamClientOptions.getDefault();
			stco.reloadIfNeeded();
			string altMergePath = null;
			if(stco.getFileUseAlternateMerge())
			{
				altMergePath = stco.getFileMergePath();
			}
			return internalMerge(userTip,userTipTitle, branchTip, branchTipTitle, baseFile, baseFileTitle, resultFile, eol);
		}

		public static bool internalMerge(java.io.File userTip, string userTipTitle, java.io.File branchTip, string branchTipTitle, java.io.File baseFile, string baseFileTitle, java.io.File resultFile, string eol)
		{
			try
			{

				// All three inputs and the result use the JVM default file encoding.
				string encoding = java.lang.System.getProperty("file.encoding");
				// mergeToFile reports true when there are conflicts, so the result is inverted:
				// this method returns true for a clean merge. Any exception also returns false and
				// is therefore treated as a conflict.
				bool hasConflict = com.quavavio.diff.StarTeamMerge.mergeToFile(userTip, encoding,
					baseFile, encoding, branchTip, encoding, 
					new com.quavavio.diff.BasicCompare(), resultFile, 
					encoding, userTipTitle, baseFileTitle, branchTipTitle, false, false, eol);

				//Conflicts Present Signal in Version Control Software will be positive.
				return !hasConflict;
			}
			catch(System.Exception ex)
			{
				System.Console.WriteLine(ex.StackTrace);
				return false;
			}
		}
        
		public static Item[] getFiles(Folder folder)
		{
			return folder.getItems(folder.getTypeNames().FILE);
		}

		/*
		 * returns the last known version of the file on disk.  However, if the
		 * item is not sync'd to the path in the client, it returns -1, since we do
		 * not know whether the version is on disk or not.
		 */
		public static int GetLastKnownVersionOnDisk(com.quavavio.starteam.File stFile)
		{
			// A SyncOnPathToRoot value of 0 means the recorded on-disk version cannot be relied
			// on, so -1 is returned.
			int lastVersionOnDisk = stFile.getLastKnownVersionOnDisk();
			int syncPath = stFile.getInt("SyncOnPathToRoot");
			if (syncPath == 0)
				return -1;      // we don't know whether or not the file on disk is good.
			return lastVersionOnDisk;
		}

		/// <summary>
		/// This returns the first file whose name matches, or null if none matches. Files with a
		/// null name are skipped. When matchCase is false, both sides are lower-cased before
		/// comparing.
		/// </summary>
		public static com.quavavio.starteam.File findFile(Folder source, string name, bool matchCase)
		{
			com.quavavio.starteam.File file = null;
			java.util.Enumeration e = source.enumerateItems(source.getTypeNames().FILE);
			string userValue = name;
			if( !matchCase)
			{
				userValue = userValue.ToLower();
			}

			while(e.hasMoreElements())
			{
				com.quavavio.starteam.File f = (com.quavavio.starteam.File) e.nextElement();
				string value = f.getName();
				if(value != null)
				{
					if(!matchCase)
					{
						value = value.ToLower();
					}

					if(value.Equals(userValue))
					{
						file = f;
						break;
					}
				}
			}

			return file;        
		}

		public static int getStatusIgnoringWS(com.quavavio.starteam.File stFile)
		{
			// Only MODIFIED and OUT_OF_DATE are worth a whitespace-insensitive second look. Every
			// other status is returned unchanged.
			int status = getStatus(stFile);
			if (status == STATUS_MODIFIED || status == STATUS_OUT_OF_DATE)
			{
				com.quavavio.starteam.File tempFile = stFile;
				if (status == STATUS_MODIFIED)
				{
					// We need a file that has a viewVersion.
					// We actually want the version that is on disk, which may not be the tip.
					int version = GetLastKnownVersionOnDisk(stFile);
					if (version == -1)
						return status;
					// The history entry for that version is looked up by its version number.
					tempFile = (com.quavavio.starteam.File)stFile.getFromHistoryByVersion(version);
				}
				// When the two copies differ only in whitespace, the server version is checked out
				// unlocked over the working file, and the status is then computed again.
				if (Diff(tempFile, true, false) == true) //simulating ignore whitespace status
				{
					//grab file, compare with getStatus()
					checkout(tempFile, LOCK_UNLOCKED);
					VcsProject.UIUpdater.WorkingFileChanged(stFile);
					status = getStatus(stFile);
				}
			}
			return status;
		} // End getStatusIgnoringWS

		public static int getStatus(com.quavavio.starteam.File file)
		{
			java.io.File localFile = new java.io.File(file.getFullName());
			int status = file.getStatus();
			// double check with the MD5 if the file has been modified:
                
			if(status == STATUS_MODIFIED || status == STATUS_OUT_OF_DATE)
			{
				View view = file.getView();

				FileBasedStatusManager fbsm = view.getFileStatusManager();
        
				// Get the item's sync info
				FileSyncInfo fileSyncInfo = fbsm.getFileSyncInfo( localFile, file.getServer().getClientContext().getCaseSensitiveFileNames() );
        
				// The local MD5 is computed only when the file size matches the recorded digest
				// size, because a different size already proves the file is modified.
				if( localFile.length() == ( fileSyncInfo.getFileDigest().getFileSize() ) )
				{
					MD5 localDigest = new MD5();
					localDigest.computeFileMD5( localFile );

					// otherwise see if it really is modified:
					int temp_status = file.getStatusByMD5(localDigest);
					com.quavavio.starteam.File versionFile = file;
					// UNKNOWN means the server cannot match the digest. The history entry for the
					// version last synced to disk is used instead, and its status information is
					// refreshed.
					if(temp_status == STATUS_UNKNOWN)
					{
						// if unknown, it means that STar cannot compare the checked in version
						//  with your file since you don't have the corresponding rev locally.
						// Instead of doing a getFromRepository, we can get the file in the history that is
						//  syncd with locally
						versionFile = (com.quavavio.starteam.File) file.getFromHistoryByVersion(file.getLastKnownVersionOnDisk());
				    }
					if(temp_status == STATUS_UNKNOWN || temp_status == STATUS_CURRENT)
	
					{
						OLEDate lastModified = new OLEDate(Platform.getFileLastModified(localFile));
						versionFile.updateStatusInformation((int)localFile.length(),
							lastModified, localDigest);
						status = temp_status;
					}
				}
			}
			return status;
		}

		/// <summary>
		/// This recurses depth-first. A failed checkout is reported and the rest of the files and
		/// folders continue.
		/// </summary>
		public static void checkoutAll(Folder folder)
		{
			Item[] files = getFiles(folder);
			for(int i = 0; i < files.Length; i++)
			{    
				com.quavavio.starteam.File f = (com.quavavio.starteam.File) files[i];
				string filePath = f.getFullName();

				try
				{
					checkout(f, LOCK_UNCHANGED);
				}
				catch(System.Exception ex)
				{
					StarTeamUtils.showErrorMessage(ex);
				}
			}

			Folder[] subFolders = folder.getSubFolders();
			if(subFolders == null)
			{
				return;
			}

			for(int i = 0; i < subFolders.Length; i++)
			{
				checkoutAll(subFolders[i]);
			}
		}


		public static bool Diff(com.quavavio.starteam.File stFile, bool ignoreWhiteSpace, bool ignoreSpaceLine)
		{
			java.io.File tempFile = null;
			try
			{
				//Create the temporary file
				tempFile = createTempFile("diff","tmp");
				string tempFileName = tempFile.getCanonicalPath();
                
				//Create the outputstream
				java.io.OutputStream out1 =  new FileOutputStream(tempFile);
                
				//Checkout the temporary file to the outputstream
				checkoutToStream(stFile, out1);
				out1.close();
                    
				//get the string content of the temp file
				//This is a workaround.
				System.IO.StreamReader sr = new System.IO.StreamReader(tempFileName);
				string tempFileContent = sr.ReadToEnd();
				sr.Close();

				//This is another workaround to use the diff API.
				//The diff API cannot seem to diff a java.io.File object to a string. So, we're cheating.
				com.quavavio.diff.Sequence tempSeq = new MySequence(new com.quavavio.diff.StringCharSequence(tempFileContent));

				//Create the local WF
				string fileNameString = stFile.getFullName();
				new java.io.File(fileNameString);
				System.IO.StreamReader sr1 = new System.IO.StreamReader(fileNameString);
				string localFileContent = sr1.ReadToEnd();
				sr1.Close();
                
				//Let the diff API know how to handle the local working file
				com.quavavio.diff.Sequence localSeq = new MySequence(new com.quavavio.diff.StringCharSequence(localFileContent));

				//Set the diff option.
				com.quavavio.diff.BasicCompare compare;
				if (ignoreWhiteSpace)
				{
					// The mask value 63 is passed to BasicCompare when whitespace should be
					// ignored.
					int ignoreMask = 63;
                    
					compare = new com.quavavio.diff.BasicCompare(ignoreMask, null);
				}
				else
				{
					compare = new com.quavavio.diff.BasicCompare();
				}
                
				//Create an "edit" result.
				//If this return null or has the length of 0, then no change was found. Otherwise, a change was found.
				com.quavavio.diff.EditList ret = new com.quavavio.diff.StarTeamDiff().diff(localSeq,tempSeq,compare);
 
				// A null or empty edit list means the two copies are the same, and Diff returns
				// true. Note that true means "no difference".
				if ( (ret == null) || ( ret.length() == 0 ) )
					return true;
				else
				    return false;
			}
			finally
			{
				//Kill the temporary file.
				if (tempFile != null && tempFile.exists())
				{
					tempFile.delete();
				}
			}
		}// Diff End
	}

	/// <summary>
	/// This wraps a whole file's text as a single element, so the diff compares the two texts as
	/// one unit instead of line by line. add ignores its argument, and get returns that same
	/// element for any index.
	/// </summary>
	class MySequence : com.quavavio.diff.Sequence
	{
		private com.quavavio.diff.StringCharSequence charSequence;

		public MySequence(com.quavavio.diff.StringCharSequence charSeq)
		{
			this.charSequence = charSeq;
		} // MySequence

		public int size()
		{
			return(1);
		}

		public bool add(object o)
		{
			return true;
		}

		public object get(int index)
		{
			return charSequence;
		} // get
	} // MySequence
}
