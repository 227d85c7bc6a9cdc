/*
 * Forwards folder-content events for one item type, coming from the view's folder cache manager,
 * to registered ItemListListeners as ItemListEvents. Each event is filtered by class ID and by
 * each listener's scope. The cache is hooked, the folder tree marshaler subscribed to and the
 * event queue started only when the first listener registers. They are undone when the last
 * listener is removed or the view is deleted. The folder tree marshaler turns folder IDs from
 * events into Folder objects, and its change callback does nothing here.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	using Command = com.quavavio.starteam.vts.comm.Command;
	
	internal partial class ItemListEvent_Marshaler:MPXEventMarshalerImpl, MPXFolderContentEvent_Marshaler, FolderTreeListener
	{
		
		public ItemListEvent_Marshaler(View view, Type type):base(view.getServer())
		{
			
			__WMWinit();
			
			m_view = view;
			m_type = type;
			
			// The folder cache manager supplies the folder-content events.
			m_source = m_view.getViewConfigCacheManager().getFolderCacheManager();
			
			// The folder tree marshaler resolves folder IDs, and the root folder, for this
			// marshaler.
			m_folders = m_view.getFolderTreeEventMarshaler();
			
			m_view.addViewListener(new ItemListEvent_Marshaler.CoreViewListener(this));
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  addListener(ItemListListener listener, ItemEventScope scope)
		{
			// Duplicate registrations are kept as separate entries.
			m_listeners.addElement(new MyListener(this, listener, scope));
			// Only the first registration hooks the sources and starts the queue.
			if (m_listeners.size() == 1)
			{
				m_source.addMPXFolderContentEventMarshaler(this);
				m_folders.addListener(this, null);
				getEventQueue().start();
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  removeListener(ItemListListener listener, ItemEventScope scope)
		{
			// An empty list returns at once, so a call after removeAll does not stop the queue or
			// unhook twice.
			int size = m_listeners.size();
			
			if (size == 0)
			{
				return ;
			}
			
			java.util.Enumeration enum_Renamed = m_listeners.elements();
			while (enum_Renamed.hasMoreElements())
			{
				ItemListEvent_Marshaler.MyListener ml = (MyListener) enum_Renamed.nextElement();
				// Listeners are matched by reference. Scopes must both be null, or both non-null
				// and isEqualTo each other, and only the first match is removed.
				if (ml.m_listener == listener)
				{
					if ((scope == null) == (ml.m_scope == null))
					{
						if (scope == null || scope.isEqualTo(ml.m_scope))
						{
							m_listeners.removeElement(ml);
							break;
						}
					}
				}
			}
			
			size = m_listeners.size();
			
			// Removing the last listener stops the queue before unhooking both sources.
			if (size == 0)
			{
				getEventQueue().stop();
				m_source.removeMPXFolderContentEventMarshaler(this);
				m_folders.removeListener(this, null);
			}
		}
		
		/// <summary>
		/// Empties the list and runs the last-listener teardown if any listeners were registered.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void  removeAll()
		{
			if (m_listeners.size() == 0)
			{
				return ;
			}
			m_listeners.setSize(0);
			getEventQueue().stop();
			m_source.removeMPXFolderContentEventMarshaler(this);
			m_folders.removeListener(this, null);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  folderTreeChanged(FolderTreeEvent e)
		{
		}
		
		/// <summary>
		/// Runs on this marshaler's queue: a content change of this item type in a folder of the
		/// view's tree is reported to each listener whose scope holds that folder.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  handleMPXFolderContentEvent(MPXFolderContentEvent event_Renamed)
		{
			// Events for other item types are ignored.
			if (event_Renamed.getClassID() != m_type.getClassID())
			{
				return ;
			}
			// A folder ID that the tree marshaler cannot resolve produces no event.
			Folder folder = findFolder(event_Renamed.getFolderID());
			if (folder == null)
			{
				return ;
			}
			// One event object is shared by every listener that is called.
			ItemListEvent listEvent = new ItemListEvent(folder, m_type);
			java.util.Enumeration enum_Renamed = m_listeners.elements();
			while (enum_Renamed.hasMoreElements())
			{
				MyListener ml = (MyListener) enum_Renamed.nextElement();
				if (!ml.isListener(listEvent))
				{
					continue;
				}
				try
				{
					ml.m_listener.itemsChanged(listEvent);
				}
				catch (java.lang.Throwable ex)
				{
					// A throwing listener is reported, and the remaining listeners are still
					// called.
					onUncaughtEventHandlerException(ex);
				}
				catch (System.Exception ex)
				{
					onUncaughtEventHandlerException(ex);
				}
			}
		}
		
		public virtual Folder getRootFolder()
		{
			return m_folders.getRootFolder();
		}
		
		/// <summary>
		/// Delegates to the folder tree marshaler, which may return null for an unknown ID.
		/// </summary>
		public virtual Folder findFolder(int folderID)
		{
			return m_folders.findFolder(folderID);
		}
 
		
        
        private void  __WMWinit()
		{
			m_view = null;
			m_type = null;
			m_source = null;
			m_folders = null;
			m_listeners = new java.util.Vector();
		}
		
		
		[com.ms.vjsharp.cor.InnerAttribute]
		private class MyListener
		{
			internal MyListener(ItemListEvent_Marshaler parentInstance, ItemListListener listener, ItemEventScope scope)
			{
				__WMWinit();
				m_listener = listener;
				m_scope = scope;
			}
			
			public virtual bool isListener(ItemListEvent event_Renamed)
			{
				ItemEventScope scope = m_scope;
				
				// A null scope accepts every folder; otherwise the event's folder must satisfy
				// scope.isMyEvent.
				if (scope != null)
				{
					if (!scope.isMyEvent(event_Renamed.getFolder(), null))
					{
						return false;
					}
				}
				
				return true;
			}
			
			private void  __WMWinit()
			{
				m_listener = null;
				m_scope = null;
			}

			internal ItemListListener m_listener;
			internal ItemEventScope m_scope;
		}

		[com.ms.vjsharp.cor.InnerAttribute]
		internal class CoreViewListener : com.quavavio.starteam.ViewAdapter
		{
			internal CoreViewListener(ItemListEvent_Marshaler parentInstance)
			{
				parentInstance_Renamed = parentInstance;
			}
			
            /// <summary> Reset when view is deleted.</summary>
			public override void  viewDeleted(com.quavavio.starteam.ViewEvent event_Renamed)
			{
				// Clears all registrations and unhooks, so a deleted view sends no further events.
				parentInstance_Renamed.removeAll();
			}
			private ItemListEvent_Marshaler parentInstance_Renamed;
		}
	}
}
