using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	using MPXUtils = com.quavavio.kernel.mpx.MPXUtils;
	
	internal partial class LabelEvent_Marshaler:MPXEventMarshalerImpl, MPXLabelEvent_Marshaler
	{
		
		/// <summary>
		/// Forwards label cache changes of one view to the listeners registered here.
		/// </summary>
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
			// Duplicates are allowed. Each registration needs its own removeListener call.
			m_listeners.addElement(listener);
			if (m_listeners.size() == 1)
			{
				// The label cache is hooked and the queue started only when the first listener
				// arrives.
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
			
			// A null listener removes nothing, but the zero-count teardown below still runs.
			// removeAll relies on this.
			if (listener != null)
			{
				m_listeners.removeElement(listener);
			}
			
			size = m_listeners.size();
			
			if (size == 0)
			{
				getEventQueue().stop();
				m_source.removeMPXLabelEventMarshaler(this);
			}
		}

        [MethodImpl(MethodImplOptions.Synchronized)]
		private void  removeAll()
		{
			// Empties the list first, so the call that follows performs the teardown.
			m_listeners.setSize(0);
			removeListener(null);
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
				parentInstance_Renamed.removeAll();
			}
			private LabelEvent_Marshaler parentInstance_Renamed;
		}
	}
}
