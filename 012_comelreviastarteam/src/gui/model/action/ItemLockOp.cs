/*
 * Sets the current user's lock on each selected item as a per-item operation with a progress
 * dialog. actionStarted runs first for the batch: it resets the lock choices, reads the
 * mark-read-only setting from the first item, and, when prompting is on, lets the user pick the
 * lock type and whether to break a lock. performSingleItemAction then applies those choices to
 * each item, and actionEnded refreshes the items that succeeded.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.action
{
	public class ItemLockOp : MultiItemsOperation
	{
		public ItemLockOp():this(true, 1)
		{
		}
		/// <summary>
		/// defaultLockType is both the preset shown in the prompt and the type used when promptUser
		/// is false.
		/// </summary>
		public ItemLockOp(bool promptUser, int defaultLockType)
		{
			m_prompt = promptUser;
			m_defaultLockType = defaultLockType;
			m_lockType = m_defaultLockType;
		}
		
		public override System.String getID()
		{
			return "starteam.item.lock";
		}
		public override bool useProgressDialog()
		{
			return true;
		}
		public override System.String getSkippedMessage()
		{
			return Res.getString(ResIDs.LOCK_SKIPPED_MESSAGE);
		}
		public override bool isItemEnabled(Item item)
		{
			if (item == null)
				return false;
			if (item.isNew())
				return false;
			return SDKTypeUtils.hasLock(item.getType());
		}
		public override bool isEnabledForROView()
		{
			return false;
		}
		public override bool actionStarted(ItemContainer c, ErrorHandler h)
		{
			Items items = c.getSelectedItems();
			if (items.size() <= 0)
			{
				return false;
			}
			
			// Reset on every run so a previous prompt's choices do not carry into a run without
			// prompting.
			m_breakLock = false;
			m_lockType = m_defaultLockType;
			Item item = items.getAt(0);
			try
			{
				// The read-only setting is read once per run from the first item's project or
				// the client settings, with or without prompting.
				m_markRO = FileUtils.getProjectMarkUnlockedFilesReadOnly(item.getView().getProject()) || FileUtils.getClientMarkUnlockedFilesReadOnly();
			}
			catch (java.io.IOException e)
			{
				// An IOException while reading the settings is rethrown wrapped in
				// NestedException.
				throw new NestedException(e);
			}
			if (m_prompt)
			{
				LockOptionsComponent lockOptions = new LockOptionsComponent();
				lockOptions.setLockType(m_defaultLockType);
				lockOptions.setBreakLock(false);
				lockOptions.setItemType(item.getType());
				// The user's choices are kept only on OK; cancel returns false.
				if (DialogUtils.showOKCancel(lockOptions, c, getOperationDisplayName()))
				{
					m_breakLock = lockOptions.getBreakLock();
					m_lockType = lockOptions.getLockType();
				}
				else
				{
					return false;
				}
			}
			
			return true;
		}
		public override void  actionEnded(ItemContainer c, PostItemsOpEvent event_Renamed, ErrorHandler h)
		{
			Items items = event_Renamed.getSuccess();
			//	we need to refresh the locker property cause some lock changes don't cause an item status change where the locker is read from.
			if (items.size() > 0)
				c.refreshProperties(event_Renamed.getSuccess());
		}
		public override System.String getItemDisplayName(Item item)
		{
			return SDKDisplayNames.getItemPrimaryDisplay(item);
		}
		public override System.String getOperationDisplayName()
		{
			return Res.getString(ResIDs.SET_MY_LOCK_STATUS_OPERATION_NAME);
		}
		
		public override int performSingleItemAction(Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
			// Null items, new items and items whose type has no lock return 2 and are left
			// untouched; a locked item returns 0.
			if (item == null)
				return 2;
			if (item.isNew())
				return 2;
			if (!SDKTypeUtils.hasLock(item.getType()))
				return 2;
			if (m_breakLock)
				item.putLock(m_lockType, true);
			else
				item.putLock(m_lockType, false);
			
			if (item is File)
			{
				// For files, the local read-only state is adjusted to the lock type only when
				// m_markRO was set in actionStarted.
				if (m_markRO)
				{
					try
					{
						FileUtils.fixReadOnly((File) item, m_lockType);
					}
					catch (java.io.IOException e)
					{
						throw new NestedException(e);
					}
				}
			}
			
			return 0;
		}
		/// <summary>
		/// The constructor overwrites these initial values, and actionStarted sets m_lockType and
		/// m_breakLock again on every run.
		/// </summary>
		private bool m_prompt = true;
		private int m_defaultLockType = 1;
		private int m_lockType = 3;
		private bool m_breakLock = false;
		private bool m_markRO = false;
	}
}
