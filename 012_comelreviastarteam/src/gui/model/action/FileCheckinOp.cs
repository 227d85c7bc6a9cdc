/*
 * Checks in the selected files; a file that is still new is added instead, through an adapter over
 * the same check-in options. actionStarted counts the selection and fills m_context, either from a
 * dialog component or from a NoPromptCheckinContext that carries this operation's lock type.
 * performSingleItemAction uses that context and a reason context that is created once and shared.
 * actionEnded updates the process item, marks change requests fixed, clears the context and
 * refreshes the container.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.action;

public class FileCheckinOp : MultiItemsOperation
{
	/// <summary>
	/// Fixed check-in options for the no-dialog path: no reason, no force, no label, no change
	/// requests to mark fixed and no process item. The lock status, EOL conversion and read-only
	/// marking come from the constructor, and the lock status is the operation's m_lockType.
	/// </summary>
	[JavaFlags(32)]
	[JavaInterfaces("1;com/elrevia/starteam/gui/model/action/CheckinContext;")]
	[InnerAttribute]
	public class NoPromptCheckinContext : CheckinContext
	{
		[JavaFlags(16)]
		public readonly int lockStatus;

		[JavaFlags(16)]
		public readonly bool convertEOL;

		[JavaFlags(16)]
		public readonly bool markReadOnly;

		private FileCheckinOp owner;

		public virtual string getReason()
		{
			return "";
		}

		public virtual int getLockStatus()
		{
			return lockStatus;
		}

		public virtual bool getForceCheckin()
		{
			return false;
		}

		public virtual bool getDeleteWorkingFiles()
		{
			return false;
		}

		public virtual Label getRevisionLabel()
		{
			return null;
		}

		public virtual bool getMoveLabelIfAssigned()
		{
			return false;
		}

		public virtual bool getConvertEOL()
		{
			return convertEOL;
		}

		public virtual bool getUpdateStatus()
		{
			return true;
		}

		public virtual ChangeRequest[] getMarkAsFixed()
		{
			return null;
		}

		public virtual Item getProcessItem()
		{
			return null;
		}

		public virtual bool getLinkProcessItem()
		{
			return false;
		}

		public virtual bool getMarkProcessItemFixed()
		{
			return false;
		}

		public virtual bool getMarkUnlockedFilesReadOnly()
		{
			return markReadOnly;
		}

		public virtual string getFileEncoding()
		{
			return null;
		}

		public NoPromptCheckinContext(FileCheckinOp op, int lockStatus, bool convertEOL, bool markReadOnly)
		{
			owner = op;
			this.lockStatus = lockStatus;
			this.convertEOL = convertEOL;
			this.markReadOnly = markReadOnly;
		}

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

	private const string EMPTY_STRING = "";

	private CheckinContext m_context;

	[JavaFlags(4)]
	public bool m_prompt;

	/// <summary>
	/// Defaults to 3. It is read only on the no-dialog path, where it becomes the lock status of
	/// the NoPromptCheckinContext.
	/// </summary>
	[JavaFlags(4)]
	public int m_lockType;

	private StarTeamReasonContext m_reasonContext;

	private int m_selectionCount;

	public FileCheckinOp()
	{
		m_context = null;
		m_prompt = true;
		m_lockType = 3;
		m_reasonContext = null;
		m_selectionCount = 0;
	}

	/// <summary>
	/// Sets the defaults first, then overrides them with prompt and lockType.
	/// </summary>
	public FileCheckinOp(bool prompt, int lockType)
	{
		m_context = null;
		m_prompt = true;
		m_lockType = 3;
		m_reasonContext = null;
		m_selectionCount = 0;
		m_prompt = prompt;
		m_lockType = lockType;
	}

	[JavaFlags(4)]
	public override void cleanup()
	{
		base.cleanup();
		m_context = null;
		m_reasonContext = null;
	}

	public override string getID()
	{
		return "starteam.file.checkin";
	}

	[JavaFlags(4)]
	public override string getSkippedMessage()
	{
		return null;
	}

	public override string getOperationDisplayName()
	{
		return Res.getString(ResIDs.CHECK_IN_OPERATION_NAME);
	}

	public override string getItemDisplayName(Item item)
	{
		return ((File)item).getName();
	}

	[JavaFlags(4)]
	public override bool isEnabledForROView()
	{
		return false;
	}

	[JavaFlags(4)]
	public override bool useProgressDialog()
	{
		return true;
	}

	[JavaFlags(4)]
	public override void actionEnded(ItemContainer c, PostItemsOpEvent @event, ErrorHandler h)
	{
		// Order matters here. The process-item update and the change-request marking both read
		// m_context, so m_context is cleared only after them; clearing it earlier would make those
		// calls fail.
		m_reasonContext = null;
		Items success = @event.getSuccess();
		FileUtils.updateProcessItem(m_context.getProcessItem(), m_selectionCount, success, m_context.getMarkProcessItemFixed(), m_context.getLinkProcessItem());
		FileUtils.markCRsFixed(m_context.getMarkAsFixed(), m_selectionCount, success);
		m_context = null;
		c.refreshProperties(success);
	}

	[JavaFlags(4)]
	public override int performSingleItemAction(Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
	{
		bool succeeded = false;
		// Returns 1 for a null or non-File item. Unlike the add operation, new files are not
		// rejected here.
		if (item == null || !(item is File))
		{
			return 1;
		}
		try
		{
			if (m_reasonContext == null)
			{
				m_reasonContext = new StarTeamReasonContext(getProgressMeter());
			}
			File file = (File)item;
			// A new file goes through FileUtils.add, with AddContextAdapter wrapping the check-in
			// context, while any other file goes through FileUtils.checkin. For example, a
			// selection of one new and one edited file gives one add and one check-in in the same
			// run. The result is 2 on failure and 0 on success.
			succeeded = ((!item.isNew()) ? FileUtils.checkin(m_context, file, m_reasonContext, getProgressMeter()) : FileUtils.add(new AddContextAdapter(m_context), file, m_reasonContext, getProgressMeter()));
			return (!succeeded) ? 2 : 0;
		}
		catch (java.io.IOException nested)
		{
			throw new NestedException(nested);
		}
	}

	/// <summary>
	/// Files can be checked in, new ones too (they are added).
	/// </summary>
	[JavaFlags(4)]
	public override bool isItemEnabled(Item item)
	{
		return item is File;
	}

	/// <summary>
	/// Asks for the check-in options (comment, lock, force, EOL) unless the operation was made
	/// without a prompt; a cancelled dialog stops the operation.
	/// </summary>
	[JavaFlags(4)]
	public override bool actionStarted(ItemContainer c, ErrorHandler h)
	{
		Items items = c.getSelectedItems();
		m_selectionCount = items.size();
		if (m_selectionCount == 0)
			return false;
		View view = items.getAt(0).getView();
		if (m_prompt)
		{
			CheckinFileComponent comp = new CheckinFileComponent(view);
			comp.setItems(items);
			m_context = comp;
			return DialogUtils.showOKCancel(comp, c, getOperationDisplayName(), comp);
		}
		// Unlocked files are marked read-only when either the project option or the client option
		// asks for it.
		bool markReadOnly = FileUtils.getProjectMarkUnlockedFilesReadOnly(view.getProject()) || FileUtils.getClientMarkUnlockedFilesReadOnly();
		m_context = new NoPromptCheckinContext(this, m_lockType, StarTeamClientOptions.getDefault().getFilePerformEOLConversion(), markReadOnly);
		return true;
	}
}
