/*
 * Adds files that are new, meaning not yet in the repository, as one multi-item operation.
 * actionStarted counts the selection and chooses the add options, either from a dialog component
 * or from a NoPromptAddContext built from client and project settings, and stores them in
 * m_context. performSingleItemAction hands each file to FileUtils.add with that context and a
 * shared reason context. actionEnded updates the process item from the successes and refreshes the
 * container. m_context must be set by a successful actionStarted before either of the later
 * methods runs.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.action;

public class FileAddOp : MultiItemsOperation
{
	/// <summary>
	/// Fixed answers to the add options for the no-dialog path: empty description and reason, lock
	/// status 0, no label or process item, working files kept and status updated. Only EOL
	/// conversion and read-only marking vary, and both come from the constructor.
	/// </summary>
	[InnerAttribute]
	[JavaInterfaces("1;com/elrevia/starteam/gui/model/action/AddFileContext;")]
	[JavaFlags(32)]
	public class NoPromptAddContext : AddFileContext
	{
		[JavaFlags(16)]
		public readonly bool convertEOL;

		[JavaFlags(16)]
		public readonly bool markReadOnly;

		private FileAddOp owner;

		public virtual string getDescription()
		{
			return "";
		}

		public virtual string getReason()
		{
			return "";
		}

		public virtual int getLockStatus()
		{
			return 0;
		}

		public virtual bool getDeleteWorkingFiles()
		{
			return false;
		}

		public virtual Label getRevisionLabel()
		{
			return null;
		}

		public virtual bool getConvertEOL()
		{
			return convertEOL;
		}

		public virtual bool getUpdateStatus()
		{
			return true;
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

		public NoPromptAddContext(FileAddOp op, bool convertEOL, bool markReadOnly)
		{
			owner = op;
			this.convertEOL = convertEOL;
			this.markReadOnly = markReadOnly;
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

	private const string EMPTY_STRING = "";

	private AddFileContext m_context;

	[JavaFlags(4)]
	public bool m_prompt;

	[JavaFlags(4)]
	public int m_lockType;

	[JavaFlags(4)]
	public bool m_unlock;

	/// <summary>
	/// Created on the first item that is processed and shared by every later item of the same run.
	/// actionEnded and cleanup set it back to null, so the next run builds a fresh one.
	/// </summary>
	private StarTeamReasonContext m_reasonContext;

	/// <summary>
	/// Size of the selection when the operation starts; actionEnded passes it to
	/// FileUtils.updateProcessItem together with the items that succeeded.
	/// </summary>
	private int m_selectionCount;

	public FileAddOp()
	{
		m_context = null;
		m_prompt = true;
		m_lockType = 3;
		m_unlock = false;
		m_reasonContext = null;
		m_selectionCount = 0;
	}

	/// <summary>
	/// Sets the same defaults as the parameterless constructor, then applies prompt; false makes
	/// actionStarted skip the dialog.
	/// </summary>
	public FileAddOp(bool prompt)
	{
		m_context = null;
		m_prompt = true;
		m_lockType = 3;
		m_unlock = false;
		m_reasonContext = null;
		m_selectionCount = 0;
		m_prompt = prompt;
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
		return "starteam.file.add";
	}

	[JavaFlags(4)]
	public override string getSkippedMessage()
	{
		return Res.getString(ResIDs.ADD_FILE_SKIPPED_MESSAGE);
	}

	public override string getOperationDisplayName()
	{
		return Res.getString(ResIDs.ADD_FILE_OPERATION_NAME);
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

	/// <summary>
	/// Only items that are both new and Files qualify, so files already in the repository are not
	/// offered for adding.
	/// </summary>
	[JavaFlags(4)]
	public override bool isItemEnabled(Item item)
	{
		if (item.isNew() && item is File)
		{
			return true;
		}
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
		m_reasonContext = null;
		Items success = @event.getSuccess();
		FileUtils.updateProcessItem(m_context.getProcessItem(), m_selectionCount, success, m_context.getMarkProcessItemFixed(), m_context.getLinkProcessItem());
		c.refreshProperties(success);
	}

	[JavaFlags(4)]
	public override int performSingleItemAction(Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
	{
		// Return codes: 1 for a null or non-File item, 2 when the item is no longer new or
		// FileUtils.add reports failure, and 0 on success.
		bool succeeded = false;
		if (item == null || !(item is File))
		{
			return 1;
		}
		if (!item.isNew())
		{
			return 2;
		}
		try
		{
			if (m_reasonContext == null)
			{
				m_reasonContext = new StarTeamReasonContext(getProgressMeter());
			}
			File info = (File)item;
			succeeded = FileUtils.add(m_context, info, m_reasonContext, getProgressMeter());
			return (!succeeded) ? 2 : 0;
		}
		catch (java.io.IOException nested)
		{
			// The IOException is wrapped in NestedException because this override declares no
			// IOException.
			throw new NestedException(nested);
		}
	}

	/// <summary>
	/// Asks for the add options (description, lock, EOL, process item) unless the operation was
	/// made without a prompt; a cancelled dialog stops the operation.
	/// </summary>
	[JavaFlags(4)]
	public override bool actionStarted(ItemContainer c, ErrorHandler h)
	{
		Items items = c.getSelectedItems();
		m_selectionCount = items.size();
		if (m_selectionCount == 0)
			return false;
		// The view, and with it the project whose read-only setting applies, is taken from the
		// first selected item only.
		View view = items.getAt(0).getView();
		if (m_prompt)
		{
			AddFileComponent comp = new AddFileComponent(view);
			comp.setItems(items);
			m_context = comp;
			// The dialog component is itself the AddFileContext, so the choices made in it are
			// read through m_context during the run; the OK/Cancel result decides whether the run
			// goes on.
			return DialogUtils.showOKCancel(comp, c, getOperationDisplayName(), comp);
		}
		// Unlocked files are marked read-only when either the project option or the client option
		// asks for it.
		bool markReadOnly = FileUtils.getProjectMarkUnlockedFilesReadOnly(view.getProject()) || FileUtils.getClientMarkUnlockedFilesReadOnly();
		m_context = new NoPromptAddContext(this, StarTeamClientOptions.getDefault().getFilePerformEOLConversion(), markReadOnly);
		return true;
	}
}
