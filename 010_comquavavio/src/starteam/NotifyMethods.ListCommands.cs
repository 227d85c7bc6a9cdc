/*
 * Defines three commands for the notification channel. Each one is a NotifyCommand that identifies
 * itself by a command ID and name, writes its request arguments in push and reads the reply in
 * pop. ListSetReadCommand sends a list of item IDs and a read flag and reads nothing back.
 * ListAnyNewItemsCommand sends nothing and reads one boolean. ListGetNewItemsCommand sends nothing
 * and turns three parallel integer arrays into NotificationItem objects. Because push and pop
 * return nothing, results come back through one-element arrays that the caller passes in and reads
 * after the command has run.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.commands;

namespace com.quavavio.starteam
{
	internal partial class NotifyMethods
	{
		 ////////////////////////////////////////////////
		// inner class NotifyMethods.ListSetReadCommand
		////////////////////////////////////////////////
		[Inner, JavaFlags(32)]
		internal class ListSetReadCommand : NotifyCommand
		{
			private NotifyMethods m_outer;
			/// <summary>
			/// Item IDs sent as one int array, in the caller's order and before m_isRead.
			/// </summary>
			private int[] m_ids;
			private bool m_isRead;

			[JavaFlags(4)]
			protected internal override bool isRetrySupported()
			{
				return true;
			}

			[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
			protected internal override void push(Command cmd)
			{
				// The IDs are written before the flag, and the receiving side must read them in
				// this same order.
				cmd.writeIntArray(this.m_ids);
				cmd.writeBoolean(this.m_isRead);
			}

			/// <summary>
			/// Reads nothing, because this command has no reply payload.
			/// </summary>
			[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
			protected internal override void pop(Command cmd)
			{
			}

			public override int getCommandID()
			{
				return NotifyCommands.PROJ_CMD_LIST_SET_READ;
			}

			public override string getCommandName()
			{
				return "PROJ_CMD_LIST_SET_READ";
			}

			public ListSetReadCommand(NotifyMethods outer, Type type, int[] ids, bool isRead) : base(outer, type)
			{
				this.m_outer = outer;
				ObjectImpl.getClass(outer);
				this.m_ids = ids;
				this.m_isRead = isRead;
			}
		}
		////////////////////////////////////////////////
		// inner class NotifyMethods.ListAnyNewItemsCommand
		////////////////////////////////////////////////
		[Inner, JavaFlags(32)]
		internal class ListAnyNewItemsCommand : NotifyCommand
		{
			private NotifyMethods m_outer;
			/// <summary>
			/// Output slot owned by the caller. pop stores the reply in element 0, so the array
			/// must have at least one element.
			/// </summary>
			private bool[] m_result;

			[JavaFlags(4)]
			protected internal override bool isRetrySupported()
			{
				return true;
			}

			[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
			protected internal override void push(Command cmd)
			{
			}

			[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
			protected internal override void pop(Command cmd)
			{
				this.m_result[0] = cmd.readBoolean();
			}

			public override int getCommandID()
			{
				return NotifyCommands.PROJ_CMD_LIST_ANY_NEWITEMS;
			}

			public override string getCommandName()
			{
				return "PROJ_CMD_LIST_ANY_NEWITEMS";
			}

			public ListAnyNewItemsCommand(NotifyMethods outer, Type type, bool[] result) : base(outer, type)
			{
				this.m_outer = outer;
				ObjectImpl.getClass(outer);
				this.m_result = result;
			}
		}
		////////////////////////////////////////////////
		// inner class NotifyMethods.ListGetNewItemsCommand
		////////////////////////////////////////////////
		[Inner, JavaFlags(32)]
		internal class ListGetNewItemsCommand : NotifyCommand
		{
			private NotifyMethods m_outer;
			/// <summary>
			/// Output slot owned by the caller. pop puts the newly built item array into element 0
			/// and replaces whatever was there.
			/// </summary>
			private NotificationItem[][] m_result;

			[JavaFlags(4)]
			protected internal override bool isRetrySupported()
			{
				// Unlike the other two list commands, whether this one can be retried depends on
				// the base class rule for edit commands.
				return this.isRetrySupportedForEditCommand();
			}

			[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
			protected internal override void push(Command cmd)
			{
			}

			[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
			protected internal override void pop(Command cmd)
			{
				// The reply holds three parallel arrays read in this fixed order, and index i of
				// each array describes the same item.
				int[] allIDs = cmd.readIntArray();
				int[] crLatest = cmd.readIntArray();
				int[] action = cmd.readIntArray();
				// Only allIDs sets the item count, so crLatest and action must be at least as
				// long. Example: allIDs {7, 9}, crLatest {3, 4} and action {0, 1} give two items
				// built from (7, 3, 0) and (9, 4, 1). An empty allIDs gives an empty array.
				int length = allIDs.Length;
			    NotificationItem[] items = new NotificationItem[length];
			
				for (int i = 0; i < items.Length; i++)
				{
                    // Each item is bound to the outer instance's m_view and to this command's
                    // type.
                    NotificationItem newItem = new NotificationItem(this.m_outer.m_view, getType(), allIDs[i], crLatest[i], action[i]);
			        items[i] = newItem;
				}
				this.m_result[0] = items;
			}

			public override int getCommandID()
			{
				return NotifyCommands.PROJ_CMD_LIST_GET_NEWITEMS;
			}

			  public override string getCommandName()
			  {
				return "PROJ_CMD_LIST_GET_NEWITEMS";
			  }
			  /// <summary>
			  /// result must be an array of at least one element that the caller keeps and reads
			  /// after the command runs.
			  /// </summary>
			  public ListGetNewItemsCommand(NotifyMethods outer, Type type, NotificationItem[][] result) : base(outer, type)
			  {
				this.m_outer = outer;
				ObjectImpl.getClass(outer);
				this.m_result = result;
			  }
		}
	}
}
