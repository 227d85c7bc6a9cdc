/*
 * Sends one edit of a task to the server and applies the reply to that task. push writes a leading
 * code (102 when the task has dirty work records, otherwise 1), the task ID and the parent folder
 * ID, the unsaved properties, the reason and the snapshot time. It then writes either the work
 * record block or a trailing 1. pop must follow push on the same instance, because it parses the
 * reply using m_updatingWorkRecs and the three record arrays that push stored.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class CmdUpdateTask : CommandMacro
	{
		private Task m_task;
		private Property[] m_unsavedProperties;
		/// <summary>
		/// Item ID returned by the server in pop; it stays zero until pop runs.
		/// </summary>
		private int m_newVMID;
		private string m_reason;
		/// <summary>
		/// Filled in push and read back in pop, so their lengths and order must not change between
		/// the two calls.
		/// </summary>
		private WorkRecord[] m_newRecs;
		private WorkRecord[] m_modifiedRecs;
		private WorkRecord[] m_deletedRecs;
		/// <summary>
		/// Set by push and tells pop whether the reply carries a work record section.
		/// </summary>
		private bool m_updatingWorkRecs;
		private TypedResource_Marshaler m_marshaler;
		
		[JavaFlags(26)]
		private static CommandRoute m_route;
		
		public CmdUpdateTask(Task task, Property[] unsavedProperties, string reason, TypedResource_Marshaler marshaler)
		{
			initFields();
			this.m_task = task;
			this.m_unsavedProperties = unsavedProperties;
			this.m_reason = reason;
			this.m_marshaler = marshaler;
		}
		
		public virtual int getItemID()
		{
			return this.m_newVMID;
		}
		
		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(Command cmd)
		{
			if (this.m_task.hasDirtyWorkRecords())
			{
				cmd.writeInt(102);
				this.m_updatingWorkRecs = true;
			}
			else
			{
				cmd.writeInt(1);
				this.m_updatingWorkRecs = false;
			}
			cmd.writeInt(this.m_task.getItemID());

			// A disembodied task has no parent folder, so -1 is sent in place of a folder ID.
			if (this.m_task.isDisembodied())
			{
				cmd.writeInt(- 1);
			}
			else
			{
				cmd.writeInt(this.m_task.getParentFolder().getItemID());
			}
			this.m_marshaler.writeItemProperties(this.m_task, this.m_unsavedProperties, cmd);
			cmd.writeString(this.m_reason);
			OLEDate snapshotTime = this.m_task.getSnapshotTime();
			cmd.writeTime(snapshotTime.getDoubleValue());
			if (this.m_task.hasDirtyWorkRecords())
			{
				cmd.writeInt(102);
				this.m_newRecs = this.m_task.getNewWorkRecords();
				this.m_modifiedRecs = this.m_task.getModifiedWorkRecords();
				this.m_deletedRecs = this.m_task.getDeletedWorkRecords();
				// Records are sent grouped as new, then modified, then deleted; for example 2 new,
				// 1 modified and 0 deleted give a count of 3 followed by three records.
				cmd.writeInt(this.m_newRecs.Length + this.m_modifiedRecs.Length + this.m_deletedRecs.Length);
				
				int i;
				for (i = 0; i < this.m_newRecs.Length; i++)
				{
					this.m_newRecs[i].writeGuts(cmd);
				}
				for (i = 0; i < this.m_modifiedRecs.Length; i++)
				{
					this.m_modifiedRecs[i].writeGuts(cmd);
				}
				for (i = 0; i < this.m_deletedRecs.Length; i++)
				{
					this.m_deletedRecs[i].writeGuts(cmd);
				}
				
				// A second list of the same length tags each record with its kind, in the same
				// order: 0 per new, 1 per modified and 2 per deleted record, so 2 new and 1
				// modified send 3, 0, 0, 1.
				cmd.writeInt(this.m_newRecs.Length + this.m_modifiedRecs.Length + this.m_deletedRecs.Length);
				for (i = 0; i < this.m_newRecs.Length; i++)
				{
					cmd.writeInt(0);
				}
				for (i = 0; i < this.m_modifiedRecs.Length; i++)
				{
					cmd.writeInt(1);
				}
				for (i = 0; i < this.m_deletedRecs.Length; i++)
				{
					cmd.writeInt(2);
				}
			}
			else
			{
				cmd.writeInt(1);
			}
		}
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(Command cmd)
		{
			// The returned ID is always kept for getItemID, but it is copied onto the task only
			// when the task is new.
			this.m_newVMID = cmd.readInt();
			if (this.m_task.isNew())
			{
				this.m_task.setItemID(this.m_newVMID);
			}
			double d = cmd.readTime();
			this.m_task.setSnapshotTime(new OLEDate(d));
			// Properties come back only when SystemRevisionNumbers counts the reply's revision
			// level as client-managed status, so readItem runs only then.
			short revLevel = cmd.getRevisionLevel();
			if (SystemRevisionNumbers.isClientManagedStatus(revLevel))
			{
				this.m_marshaler.readItem(this.m_task, cmd);
			}
			if (this.m_updatingWorkRecs)
			{
				int count = cmd.readInt();
				// The reply must hold one entry per record sent; a mismatch reports an internal
				// error listing all four counts.
				if (count != this.m_newRecs.Length + this.m_modifiedRecs.Length + this.m_deletedRecs.Length)
				{
					Assert.internalError("CmdUpdateTask.pop(), count=" + count + ", m_newRecs.length=" + this.m_newRecs.Length + ", m_modifiedRecs.length=" + this.m_modifiedRecs.Length + ", m_deletedRecs.length=" + this.m_deletedRecs.Length + ".");
				}
				// Entries come back in the order they were sent: each new record receives its
				// server ID, and the entries for modified and deleted records are read only to
				// move past them.
				for (int i = 0; i < this.m_newRecs.Length; i++)
				{
					int val = cmd.readInt();
					this.m_newRecs[i].pokeID(val);
				}
				for (int i = 0; i < this.m_modifiedRecs.Length; i++)
				{
					cmd.readInt();
				}
				for (int i = 0; i < this.m_deletedRecs.Length; i++)
				{
					cmd.readInt();
				}
			}
		}
		[JavaFlags(4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			// The reason defaults to empty, though the constructor then overwrites it with its
			// argument.
			this.m_reason = "";
			this.m_updatingWorkRecs = false;
		}
	}
}
