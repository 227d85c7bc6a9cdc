/*
 * Relays label events from the view's label cache to LabelListeners. The first listener hooks the
 * cache and starts the event queue; removing the last listener, or deleting the view, stops the
 * queue and unhooks. The handler maps the verbs New, Modify and Delete to added, changed and
 * deleted callbacks. It builds one Label and LabelEvent from the decoded data and calls the
 * listeners from a copy of the list taken under the lock.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	
	internal partial class LabelEvent_Marshaler:MPXEventMarshalerImpl, MPXLabelEvent_Marshaler
	{
		
		public LabelEvent_Marshaler(View view):base(view.getServer())
		{
            InitBlock();
            
			m_view = view;
			View_CacheManager cm = m_view.getViewConfigCacheManager().getViewCacheManager();
			m_source = cm.getLabelCache();
			
			m_view.addViewListener(new LabelEvent_Marshaler.CoreViewListener(this));
		}
		
        private void  InitBlock()
		{
			m_view = null;
			m_source = null;
			m_listeners = new java.util.Vector();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  addListener(LabelListener listener)
		{
			// Duplicates are kept, so a listener added twice is called twice per event.
			m_listeners.addElement(listener);
			if (m_listeners.size() == 1)
			{
				m_source.addMPXLabelEventMarshaler(this);
				getEventQueue().start();
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  removeListener(LabelListener listener)
		{
			int size = m_listeners.size();
			
			if (size == 0)
			{
				return ;
			}
			
			// A null listener removes nothing; removeAll performs its own teardown.
			if (listener != null)
			{
				// removeElement removes only the first equal entry.
				m_listeners.removeElement(listener);
			}
			
			size = m_listeners.size();
			
			if (size == 0)
			{
				getEventQueue().stop();
				m_source.removeMPXLabelEventMarshaler(this);
			}
		}

		/// <summary>
		/// Runs on this marshaler's queue with the label data the cache decoded; the verb picks
		/// the callback, and an unknown verb reports nothing.
		/// </summary>
		public virtual void  handleMPXLabelEvent(MPXObjectEvent event_Renamed, Label_Data data)
		{
			System.String verb = event_Renamed.getEventVerb();
			int kind;
			// Verbs are compared case-sensitively, and any other verb returns before the listener
			// list is read.
			if (verb.Equals("New"))
				kind = 0;
			else if (verb.Equals("Modify"))
				kind = 1;
			else if (verb.Equals("Delete"))
				kind = 2;
			else
				return ;
			object[] listeners;
			// The list is copied under the lock so that callbacks run without holding it, and
			// listeners added or removed meanwhile do not affect this delivery.
			lock (this)
			{
				listeners = new object[m_listeners.size()];
				m_listeners.copyInto(listeners);
			}
			// No listeners, or no decoded data, means nothing is delivered.
			if (listeners.Length == 0 || data == null)
				return ;
			// One Label and one event are built and shared by all listeners.
			LabelEvent labelEvent = new LabelEvent(new Label(m_view, data));
			for (int i = 0; i < listeners.Length; i++)
			{
				LabelListener listener = (LabelListener) listeners[i];
				try
				{
					if (kind == 0)
						listener.labelAdded(labelEvent);
					else if (kind == 1)
						listener.labelChanged(labelEvent);
					else
						listener.labelDeleted(labelEvent);
				}
				catch (java.lang.Throwable ex)
				{
					// Failures are reported, and the remaining listeners are still called.
					onUncaughtEventHandlerException(ex);
				}
				catch (System.Exception ex)
				{
					onUncaughtEventHandlerException(ex);
				}
			}
		}
		
        [MethodImpl(MethodImplOptions.Synchronized)]
		private void  removeAll()
		{
			// Empties the list and, if any listener was registered, performs the teardown.
			if (m_listeners.size() == 0)
			{
				return ;
			}
			m_listeners.setSize(0);
			getEventQueue().stop();
			m_source.removeMPXLabelEventMarshaler(this);
		}
		
        
		[com.ms.vjsharp.cor.InnerAttribute]
		internal class CoreViewListener : com.quavavio.starteam.ViewAdapter
		{
			internal CoreViewListener(LabelEvent_Marshaler parentInstance)
			{
				parentInstance_Renamed = parentInstance;
			}

            /// <summary>  Reset when view is deleted.</summary>
			public override void viewDeleted(com.quavavio.starteam.ViewEvent event_Renamed)
			{
				// Clears all listeners and unhooks from the label cache.
				parentInstance_Renamed.removeAll();
			}
			private LabelEvent_Marshaler parentInstance_Renamed;
		}
	}
}
