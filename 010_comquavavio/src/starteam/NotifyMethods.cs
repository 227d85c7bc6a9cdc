/*
 * Answers notification queries for one View: mark items read or unread, check whether any new
 * items exist, and list new items. Each method builds a NotifyCommand subclass tied back to this
 * object, passing a one-element array when a result is expected, calls invokeCommand, and then
 * reads the answer from that array. invokeCommand runs the command on the view's server
 * connection, with the server session, the view's session and the item type's class ID, and routes
 * it to the notify service.
 */
using System;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	
	/// <summary> Internal use.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal partial class NotifyMethods
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal NotifyMethods(View context)
		{
			m_view = context;
		}
		
        	private NotifyMethods()
		{
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual void  listSetRead(int[] itemIDs, bool readStatus, Type type)
		{
            // A null ID list is reported as an internal error before any command is built.
            if (itemIDs == null)
                com.quavavio.util.Assert.internalError("NotifyMethods.listSetRead()");

            NotifyCommand cmd = new ListSetReadCommand(this, type, itemIDs, readStatus);

			cmd.invokeCommand();

        }
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual bool listAnyNewItems(Type type)
		{
			// The one-element array is the slot the command writes its answer into; it stays false
			// if nothing is written.
			bool[] anyNew = new bool[]{false};

            NotifyCommand cmd = new ListAnyNewItemsCommand(this, type, anyNew);

			cmd.invokeCommand();
			
			return anyNew[0];

        }
		
		/// <summary>
		/// The new items of this type for the logged-in user, one NotificationItem each; an empty
		/// array when there are none.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual NotificationItem[] listGetNewItems(Type type)
		{
			NotificationItem[][] result = new NotificationItem[1][];

            NotifyCommand cmd = new ListGetNewItemsCommand(this, type, result);

			cmd.invokeCommand();

			// A slot left null becomes an empty array, so callers never receive null.
			return result[0] != null ? result[0] : new NotificationItem[0];
		}
		
        [com.ms.vjsharp.cor.JavaFlags(1058)]
		internal abstract partial class NotifyCommand : CommandMacro
		{
			private NotifyMethods outerInstance;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			internal NotifyCommand(NotifyMethods outer, Type type)
			{
				initFields();
				outerInstance = outer;
				m_type = type;
			}

            [com.ms.vjsharp.cor.JavaFlags(1028)]
			public abstract int getCommandID();
            [com.ms.vjsharp.cor.JavaFlags(1028)]
			public abstract System.String getCommandName();
			[com.ms.vjsharp.cor.JavaFlags(4)]
			protected internal virtual Type getType()
			{
				return m_type;
			}
			
			public virtual void  invokeCommand()
			{
				// The view's own session and the type's class ID scope the request to this view
				// and item type.
				this.execute(outerInstance.m_view.getServer().useConnection(), outerInstance.m_view.getServer().getSession().getID(), outerInstance.m_view.getServer().getViewSession(outerInstance.m_view).getID(), m_type.getClassID());
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			protected internal override void  push(Command cmd)
			{
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			protected internal override void  pop(Command cmd)
			{
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			internal override CommandRoute getCommandRoute()
			{
				// Every notify command shares this secure-project flag and service, differing only
				// by ID and name.
				return new CommandRoute(Command.CMDFLAG_SECURE_PROJECT_COMMAND, com.quavavio.starteam.vts.commands.ServiceID.NOTIFY, this.getCommandID(), this.getCommandName());
			}
			
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private void  initFields()
			{
				m_type = null;
			}
		}
		
	}
}
