/*
 * Checks out every file under the selected folder and its subfolders, not just the selected items.
 * actionStarted walks the folder tree, keeps the files that the pane's filter query accepts in
 * m_items, and builds a default checkout context. performItemsAction runs doItemAction either as a
 * CheckoutTask under a progress meter or directly. doItemAction checks out each gathered file
 * through FileUtils.checkout, passes the successes and failures to actionEnded, and always calls
 * cleanup. As a CacheClientCallback, the class can also build cache requests keyed by MD5; for
 * each request startRequest returns a RequestFile, which writes the file content to a temporary
 * file next to the target and then renames it into place.
 */
using com.elrevia.starteam.cacheagent;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam;
using com.quavavio.util;

namespace com.elrevia.starteam.gui.model.action;

[JavaInterfaces("1;com/elrevia/starteam/cacheagent/CacheClientCallback;")]
public class FileCheckoutAllOp : MultiItemsOperation, CacheClientCallback
{
	/// <summary>
	/// Runnable given to the progress meter. run calls back into doItemAction, passing the meter as
	/// the session and the per-item handler from getValidHandler.
	/// </summary>
	[JavaFlags(32)]
	[JavaInterfaces("1;java/lang/Runnable;")]
	[InnerAttribute]
	public class CheckoutTask : java.lang.Runnable
	{
		[JavaFlags(16)]
		public readonly ItemContainer itemContainer;

		[JavaFlags(16)]
		public readonly OperationControl session;

		[JavaFlags(16)]
		public readonly ErrorHandler errorHandler;

		private FileCheckoutAllOp owner;

		public CheckoutTask(FileCheckoutAllOp op, OperationControl progress, ItemContainer container, ErrorHandler handler)
		{
			owner = op;
			session = progress;
			itemContainer = container;
			errorHandler = handler;
		}

		public virtual void run()
		{
			owner.doItemAction(session, itemContainer, errorHandler, owner.getValidHandler(session, errorHandler));
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}

	/// <summary>
	/// Receives the content of one file from the cache client and stores it as the working file,
	/// going through a temporary file.
	/// </summary>
	[JavaInterfaces("1;com/elrevia/starteam/cacheagent/CacheClientReceiver;")]
	[JavaFlags(34)]
	[InnerAttribute]
	private class RequestFile : CacheClientReceiver
	{
		[JavaFlags(0)]
		public File m_sdkFile;

		[JavaFlags(0)]
		public java.io.File m_file;


		[JavaFlags(0)]
		public java.io.OutputStream m_outStream;

		[JavaFlags(0)]
		public java.io.File tempFile;

		private FileCheckoutAllOp owner;

		/// <summary>
		/// Picks the target file, creates missing parent directories, and opens a buffered stream
		/// to a temporary file in the target's directory. Text files are wrapped in EOLOutputStream
		/// when the context gives an EOL. If an IOException occurs, it is reported and m_outStream
		/// stays null, so write then returns false and finish does nothing.
		/// </summary>
		[JavaFlags(0)]
		public RequestFile(FileCheckoutAllOp op, File file)
		{
			m_sdkFile = null;
			m_file = null;
			m_outStream = null;
			tempFile = null;
			owner = op;
			m_sdkFile = file;
			java.io.File alternateLocation = op.m_context.getAlternateLocation();
			bool useAlternateLocation = alternateLocation != null;
			if (useAlternateLocation)
			{
				// With an alternate location, files go straight into that one directory by name
				// only; files with the same name from different folders map to the same path
				// there.
				m_file = new java.io.File(op.m_context.getAlternateLocation(), m_sdkFile.getName());
			}
			else
			{
				m_file = new java.io.File(m_sdkFile.getFullName());
			}
			try
			{
				if (!m_file.exists())
				{
					if (useAlternateLocation)
					{
						java.io.File alternateLocation2 = op.m_context.getAlternateLocation();
						if (!alternateLocation2.exists())
						{
							alternateLocation2.mkdirs();
						}
					}
					else
					{
						Folder parentFolder = m_sdkFile.getParentFolder();
						java.io.File file2 = new java.io.File(parentFolder.getPath());
						if (!file2.exists())
						{
							file2.mkdirs();
						}
					}
				}
				tempFile = createTempFile(m_file);
				if (!m_sdkFile.isBinary() && op.m_context.getEOL() != null)
				{
					m_outStream = new EOLOutputStream(new java.io.BufferedOutputStream(new java.io.FileOutputStream(tempFile)), op.m_context.getEOL());
				}
				else
				{
					m_outStream = new java.io.BufferedOutputStream(new java.io.FileOutputStream(tempFile));
				}
			}
			catch (java.io.IOException ex)
			{
				op.m_control.getErrorHandler().handleError(null, null, ex, this, null, 0, 0, ErrorHandler.ERROR);
				m_outStream = null;
			}
		}

		/// <summary>
		/// Writes the first dataLen bytes of buffer. Returns false when the stream was never opened
		/// or the write fails.
		/// </summary>
		public virtual bool write(sbyte[] buffer, int dataLen)
		{
			if (m_outStream == null)
			{
				return false;
			}
			try
			{
				m_outStream.write(buffer, 0, dataLen);
			}
			catch (java.io.IOException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// A failed transfer leaves the working file as it was: the temp file goes.
		/// </summary>
		public virtual void abort()
		{
			try
			{
				if (m_outStream != null)
					m_outStream.close();
			}
			catch (java.io.IOException)
			{
			}
			m_outStream = null;
			if (tempFile != null)
				tempFile.delete();
		}

		/// <summary>
		/// Closes the stream, then renames the temporary file onto the target. If the rename fails
		/// and the target exists, the target is made writable and deleted, and the rename is tried
		/// again. A second failure throws an IOException, which the catch below only prints.
		/// </summary>
		public virtual void finish()
		{
			if (m_outStream == null)
			{
				return;
			}
			try
			{
				bool isEOLOuputStream = false;
				if (m_outStream is EOLOutputStream)
				{
					isEOLOuputStream = true;
				}
				m_outStream.close();
				if (!tempFile.renameTo(m_file))
				{
					if (m_file.exists())
					{
						Platform.setFileWritable(m_file, true);
						m_file.delete();
					}
					if (!tempFile.renameTo(m_file))
					{
						throw new java.io.IOException("Cannot rename " + tempFile.getPath() + " to " + m_file.getPath());
					}
				}
				// When EOL conversion changed the bytes, the server's MD5 no longer matches the
				// local file, so the hash is recomputed from disk; otherwise the server's MD5 is
				// used.
				MD5 md5 = new MD5();
				if (isEOLOuputStream)
				{
					md5.computeFileMD5(m_file);
				}
				else
				{
					md5.setData(m_sdkFile.getMD5());
				}
				// Unless the context asks to timestamp files with the current time, the local file
				// gets the server's content modification time. A zero OLE date is skipped, and a
				// failure to set the time is only printed.
				if (!owner.m_context.getTimeStampNow())
				{
					OLEDate contentModificationTime = m_sdkFile.getContentModificationTime();
					double doubleValue = contentModificationTime.getDoubleValue();
					if (doubleValue != 0.0)
					{
						try
						{
							Platform.setFileLastModified(m_file, doubleValue);
						}
						catch (java.io.IOException ex)
						{
							ex.printStackTrace();
						}
					}
				}
				// Records the local size, modification time and MD5 in the SDK file, so its status
				// matches the copy that was just written.
				m_sdkFile.updateStatusInformation((int)m_file.length(), new OLEDate(m_file.lastModified()), md5);
				if (owner.m_context.getMarkUnlockedFilesReadOnly())
				{
					fixReadOnly(m_file, owner.m_context.getLockStatus());
				}
				tempFile.delete();
			}
			catch (java.io.IOException ex2)
			{
				ex2.printStackTrace();
			}
			m_outStream = null;
		}

		/// <summary>
		/// If the file exists, lock type 0 makes it read-only and lock types 1 and 2 make it
		/// writable. Any other value leaves it as it is.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void fixReadOnly(java.io.File localFile, int lockType)
		{
			if (localFile.exists())
			{
				if (lockType == 0)
				{
					Platform.setFileWritable(localFile, false);
				}
				else if (lockType == 1)
				{
					Platform.setFileWritable(localFile, true);
				}
				else if (lockType == 2)
				{
					Platform.setFileWritable(localFile, true);
				}
			}
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}

	private const string EMPTY = "";

	private static string FILE_TYPE;

	/// <summary>
	/// Progress meter created in performItemsAction and returned by getProgressMeter; it stays null
	/// when the operation runs without the dialog.
	/// </summary>
	private OperationControl m_progress;

	private CheckoutContext m_context;

	/// <summary>
	/// Every file gathered from the folder tree in actionStarted; doItemAction iterates over this
	/// list instead of the container's selection.
	/// </summary>
	[JavaFlags(0)]
	public ItemCollection m_items;

	private OperationControl m_control;

	private CacheClient m_cacheClient;

	private Server m_server;

	private string m_serverGUID;

	public FileCheckoutAllOp()
	{
		m_progress = null;
		m_context = null;
		m_items = null;
		m_control = null;
		m_cacheClient = null;
		m_server = null;
		m_serverGUID = null;
	}

	[JavaFlags(4)]
	public override void cleanup()
	{
		base.cleanup();
		m_progress = null;
		m_context = null;
		m_control = null;
		m_cacheClient = null;
		m_server = null;
		m_serverGUID = null;
	}

	public override string getID()
	{
		return "starteam.file.checkoutall";
	}

	[JavaFlags(4)]
	public override bool isEnabled(ItemContainer c, ErrorHandler h)
	{
		// Enabled only for containers that are both IFilteredItems and IFolderSelection, because
		// actionStarted casts the container to both.
		int result = ((!(c is IFilteredItems) || !(c is IFolderSelection)) ? 0 : 1);
		return result != 0;
	}

	[JavaFlags(4)]
	public override bool isItemEnabled(Item item)
	{
		// Every item passes here; performSingleItemAction still returns 1 for anything that is not
		// a File.
		return true;
	}

	[JavaFlags(4)]
	public override bool useProgressDialog()
	{
		return true;
	}

	[JavaFlags(4)]
	public override string getSkippedMessage()
	{
		return Res.getString(ResIDs.CHECKOUT_SKIPPED_MESSAGE);
	}

	[JavaFlags(4)]
	public override bool isEnabledForROView()
	{
		// Unlike the add and check-in operations, this one is allowed in read-only views.
		return true;
	}

	[JavaFlags(4)]
	public override void actionEnded(ItemContainer c, PostItemsOpEvent @event, ErrorHandler h)
	{
		c.refreshProperties(@event.getSuccess());
	}

	[JavaFlags(4)]
	public override string getItemDisplayName(Item item)
	{
		return ((File)item).getName();
	}

	[JavaFlags(4)]
	public override string getOperationDisplayName()
	{
		return Res.getString(ResIDs.CHECKOUT_OPERATION_NAME);
	}

	[JavaFlags(4)]
	public override OperationControl getProgressMeter()
	{
		return m_progress;
	}

	[JavaFlags(4)]
	public override void performItemsAction(ItemContainer container, ErrorHandler h)
	{
		FileCheckoutAllOp fileCheckoutAllOp = this;
		// Does nothing when actionStarted returns false, which happens when no folder is selected
		// or no file was gathered.
		if (actionStarted(container, h))
		{
			if (useProgressDialog())
			{
				m_progress = DialogUtils.createProgressMeter(container);
				OperationControl session = m_progress;
				java.lang.Runnable task = new CheckoutTask(this, session, container, h);
				m_progress.setSubTitle(Res.getString(ResIDs.CHECKOUT_SUBTITLE));
				// The meter's range is the number of gathered files, and it runs the CheckoutTask,
				// which performs doItemAction.
				m_progress.start(getOperationDisplayName(), m_items.size(), task);
			}
			else
			{
				// The direct path passes no progress meter and uses h both as the operation's
				// handler and as the per-item handler.
				fileCheckoutAllOp.doItemAction(null, container, h, h);
			}
		}
	}

	[JavaFlags(4)]
	public override int performSingleItemAction(Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
	{
		if (item == null || !(item is File))
		{
			return 1;
		}
		try
		{
			// Returns 2 when FileUtils.checkout reports failure and 0 on success.
			return (!FileUtils.checkout(m_context, (File)item, getProgressMeter(), h)) ? 2 : 0;
		}
		catch (java.io.IOException nested)
		{
			throw new NestedException(nested);
		}
	}

	/// <summary>
	/// Depth-first: the files of a folder come first, kept only if the query accepts them (a null
	/// query accepts all), then each subfolder is walked in turn. For example, a root holding a.txt
	/// and sub/b.txt gives [a.txt, b.txt].
	/// </summary>
	private void getRecurseItems(Folder root, ItemCollection list, QueryInfo query)
	{
		FileCheckoutAllOp fileCheckoutAllOp = this;
		Item[] items = root.getItems(root.getServer().getTypeNames().FILE);
		for (int i = 0; i < items.Length; i++)
		{
			if (query == null || query.evaluate(items[i]))
			{
				list.add(items[i]);
			}
		}
		Folder[] subFolders = root.getSubFolders();
		for (int i = 0; i < subFolders.Length; i++)
		{
			fileCheckoutAllOp.getRecurseItems(subFolders[i], list, query);
		}
	}

	public override void performAction(object context, ErrorHandler h)
	{
		if (context is ItemContainer)
		{
			ItemContainer container = (ItemContainer)context;
			performItemsAction(container, h);
		}
	}

	/// <summary>
	/// Collects a fixed set of file properties plus the properties used by the query and by the
	/// filter's columns and group-sort settings. The Hashtable removes duplicates by name.
	/// Dependencies are then resolved, and the names of the properties that are not
	/// client-calculated are returned. The order follows the Hashtable's enumeration.
	/// </summary>
	private static string[] getProps(Filter filter, QueryInfo query, Type type)
	{
		java.util.Hashtable hashtable = new java.util.Hashtable();
		PropertyNames propertyNames = type.getServer().getPropertyNames();
		com.quavavio.starteam.Property property = type.propertyForName(propertyNames.FILE_ENCODING);
		hashtable.put(property.getName(), property);
		property = type.propertyForName(propertyNames.ROOT_OBJECT_ID);
		hashtable.put(property.getName(), property);
		property = type.propertyForName(propertyNames.FILE_CONTENT_REVISION);
		hashtable.put(property.getName(), property);
		property = type.propertyForName(propertyNames.OBJECT_ID);
		hashtable.put(property.getName(), property);
		property = type.propertyForName(propertyNames.REVISION_NUMBER);
		hashtable.put(property.getName(), property);
		property = type.propertyForName(propertyNames.DOTNOTATION);
		hashtable.put(property.getName(), property);
		property = type.propertyForName(propertyNames.FILE_NAME);
		hashtable.put(property.getName(), property);
		property = type.propertyForName(FILE_TYPE);
		hashtable.put(property.getName(), property);
		if (query != null)
		{
			int[] propertyIDs = query.getPropertyIDs();
			for (int i = 0; i < propertyIDs.Length; i++)
			{
				property = type.propertyForPID(propertyIDs[i]);
				hashtable.put(property.getName(), property);
			}
		}
		if (filter != null)
		{
			ColumnInfo[] columnInfo = filter.getColumnInfo();
			if (columnInfo != null)
			{
				for (int j = 0; j < columnInfo.Length; j++)
				{
					property = type.propertyForPID(columnInfo[j].getPropertyID());
					hashtable.put(property.getName(), property);
				}
			}
			GroupSortInfo[] groupSortInfo = filter.getGroupSortInfo();
			if (groupSortInfo != null)
			{
				for (int k = 0; k < groupSortInfo.Length; k++)
				{
					property = type.propertyForPID(groupSortInfo[k].getPropertyID());
					hashtable.put(property.getName(), property);
				}
			}
		}
		com.quavavio.starteam.Property[] properties = new com.quavavio.starteam.Property[hashtable.size()];
		java.util.Enumeration enumeration = hashtable.elements();
		int index = 0;
		while (enumeration.hasMoreElements())
		{
			properties[index++] = (com.quavavio.starteam.Property)enumeration.nextElement();
		}
		com.quavavio.starteam.Property[] resolved = com.quavavio.starteam.Property.resolveAllDependencies(properties);
		java.util.Vector vector = new java.util.Vector();
		for (int l = 0; l < resolved.Length; l++)
		{
			property = resolved[l];
			if (!property.isClientCalculated())
			{
				vector.addElement(property.getName());
			}
		}
		string[] names = new string[vector.size()];
		vector.copyInto(names);
		return names;
	}

	/// <summary>
	/// Returns null when no cache client is available for the server. Otherwise it adds one
	/// request, keyed by MD5, for each file whose configured version resolves and is not new.
	/// </summary>
	private CacheRequestList setupCacheAgent(Items items, ErrorHandler handle)
	{
		m_cacheClient = CacheAgentManager.getManager().getCacheClient(m_server, m_serverGUID, handle);
		if (m_cacheClient == null)
		{
			return null;
		}
		CacheRequestList cacheRequestList = new CacheRequestList();
		ViewConfiguration config = m_context.getViewConfiguration();
		for (int i = 0; i < items.size(); i++)
		{
			File @file = (File)items.getAt(i);
			File fileToCheckout = getFileToCheckout(@file, config);
			if (fileToCheckout != null && !fileToCheckout.isNew())
			{
				MD5 md5 = new MD5(fileToCheckout.getMD5());
				cacheRequestList.addRequest(md5, fileToCheckout);
			}
		}
		return cacheRequestList;
	}

	/// <summary>
	/// Resolves the version that the view configuration asks for: by label, by time, the tip, or by
	/// promotion state, where a state label ID of -1 means the tip. With no configuration the file
	/// itself is returned. When no version is found, a warning goes through m_control and the
	/// result is null.
	/// </summary>
	public virtual File getFileToCheckout(File file, ViewConfiguration config)
	{
		File file2 = null;
		if (config != null)
		{
			if (config.isLabelBased())
			{
				file2 = (File)file.getFromHistoryByLabelID(config.getLabelID());
			}
			else if (config.isTimeBased())
			{
				file2 = (File)file.getFromHistoryByDate(config.getTime());
			}
			else if (config.isTip())
			{
				file2 = file;
			}
			else if (config.isPromotionStateBased())
			{
				PromotionState[] promotionStates = file.getView().getPromotionModel().getPromotionStates();
				for (int i = 0; i < promotionStates.Length; i++)
				{
					if (promotionStates[i].getID() == config.getPromotionStateID())
					{
						if (promotionStates[i].getLabelID() == -1)
						{
							file2 = file;
						}
						else
						{
							file2 = (File)file.getFromHistoryByLabelID(promotionStates[i].getLabelID());
						}
						break;
					}
				}
			}
			if (file2 == null)
			{
				m_control.warn(Res.getString(ResIDs.VERSION_NOT_FOUND_MSG), file.getName(), Res.getString(ResIDs.FILE_METHOD_FILE_VERSION_NOT_FOUND_WARNING_MSG));
				return null;
			}
		}
		else
		{
			file2 = file;
		}
		return file2;
	}

	/// <summary>
	/// If the user has cancelled, the whole cache request is cancelled and no receiver is returned.
	/// Otherwise the progress moves to this file and a new receiver is created for it.
	/// </summary>
	public virtual CacheClientReceiver startRequest(CacheRequest req)
	{
		object reqArg = req.getReqArg();
		if (m_control != null)
		{
			if (m_control.isCanceled())
			{
				m_cacheClient.cancelRequest();
				return null;
			}
			m_control.next(getItemDisplayName((File)reqArg));
		}
		return new RequestFile(this, (File)reqArg);
	}

	/// <summary>
	/// Builds a name in the target's directory from "st-", the hash of a fresh object, the current
	/// time in milliseconds and the original name; for example, hash 123 and time 456 with a.txt
	/// give st-123-456a.txt. The file is not created here.
	/// </summary>
	[JavaThrownExceptions("1;java/io/IOException;")]
	public static java.io.File createTempFile(java.io.File file)
	{
		string name = file.getName();
		object obj = new object();
		long now = java.lang.System.currentTimeMillis();
		string parent = file.getParent();
		return new java.io.File(parent, "st-" + obj.GetHashCode() + "-" + now + name);
	}

	/// <summary>
	/// Gathers every file of the selected folder and its subfolders that the pane's filter
	/// query accepts, and checks them out with the default options.
	/// </summary>
	[JavaFlags(4)]
	public override bool actionStarted(ItemContainer c, ErrorHandler h)
	{
		// These casts depend on isEnabled having accepted the container.
		Folder root = ((IFolderSelection)c).getFolder();
		if (root == null)
			return false;
		Filter filter = ((IFilteredItems)c).getFilter();
		QueryInfo query = null;
		// Takes the query of the filter's type whose ID matches the filter's query ID; if none
		// matches, query stays null and every file is included.
		if (filter != null)
			foreach (QueryInfo q in filter.getType().getQueries())
				if (q.getID() == filter.getQueryID())
					query = q;
		m_items = new ItemCollection();
		getRecurseItems(root, m_items, query);
		m_server = root.getServer();
		View view = root.getView();
		bool markReadOnly = FileUtils.getProjectMarkUnlockedFilesReadOnly(view.getProject()) || FileUtils.getClientMarkUnlockedFilesReadOnly();
		// The checkout uses the default lock and the client's timestamp and EOL settings rather
		// than asking the user, and the context is wrapped in CachedCheckoutContext.
		m_context = new CachedCheckoutContext(FileUtils.createDefaultCheckoutContext(FileUtils.getDefaultCheckoutLock(), FileUtils.getClientTimestampNow(), FileUtils.getClientAutoEOL(), markReadOnly));
		// Returning false when nothing was gathered stops performItemsAction before it creates a
		// progress meter.
		return m_items.size() > 0;
	}

	/// <summary>
	/// Checks out each gathered file (not only the selection), then tells the container.
	/// </summary>
	[JavaFlags(4)]
	public override void doItemAction(OperationControl progress, ItemContainer container, ErrorHandler h, ErrorHandler itemHandler)
	{
		ItemCollection successes = new ItemCollection();
		ItemCollection failures = new ItemCollection();
		try
		{
			for (int i = 0; i < m_items.size(); i++)
			{
				// Cancellation is checked before each item; items not reached yet are in neither
				// the success list nor the failure list.
				if (progress != null && progress.isCanceled())
					break;
				Item item = m_items.getAt(i);
				if (progress != null)
					progress.next(getItemDisplayName(item));
				// last is true only for the final gathered item.
				if (performSingleItemAction(item, i == m_items.size() - 1, container, progress, getValidHandler(progress, itemHandler)) == OperationStatus.SUCCEEDED)
					successes.add(item);
				else
					failures.add(item);
			}
			// actionEnded also runs after a cancel, and then refreshes only the items that
			// succeeded before the stop.
			actionEnded(container, new PostItemsOpEvent(container, successes, failures, new ItemCollection(), this), h);
		}
		finally
		{
			// cleanup runs in finally, even when an item throws, and clears the progress meter and
			// the context; m_items is not cleared there.
			cleanup();
		}
	}
}
