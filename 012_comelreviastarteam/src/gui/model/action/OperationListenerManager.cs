using vjsharp = System;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
namespace com.elrevia.starteam.gui.model.action
{
	using starteam = com.quavavio.starteam;
	public class OperationListenerManager
	{
		/// <summary>
		/// Double-checked creation under a lock so concurrent first calls build only one manager.
		/// </summary>
		public static OperationListenerManager getManager()
		{
			if (m_singleton == null)
			{
				System.Object lockObject = OperationListenerManager.sync;
				System.Threading.Monitor.Enter(lockObject);
				try
				{
					if (m_singleton == null)
						m_singleton = new OperationListenerManager();
				}
				finally
				{
					System.Threading.Monitor.Exit(lockObject);
				}
			}
			return m_singleton;
		}
		
		/// <summary> Adds a listener to hear pre/post events on item operations.
		/// It is recommended that these listeners be associated with
		/// a GUI component and removed using the removeItemsListener()
		/// method in those cases.
		/// </summary>
		public virtual void  addItemsOperationListener(ItemsOperationListener listen)
		{
			// The listener list is created lazily on the first registration.
			if (m_itemListeners == null)
				m_itemListeners = new java.util.Vector();
			
			// Duplicates are not filtered; the same listener added twice stays in the list twice.
			m_itemListeners.addElement(listen);
		}
		
		/// <summary> Removes a listener to hear pre/post events on item operations.</summary>
		public virtual void  removeItemsOperationListener(ItemsOperationListener listen)
		{
			// Removing before any listener was added does nothing.
			if (m_itemListeners == null)
				return ;
			
			m_itemListeners.removeElement(listen);
		}
		
		/// <summary> Tells each listener, in the order added, that an operation is about to run.</summary>
		public virtual void  preHookItems(PreItemsOpEvent ev)
		{
			if (m_itemListeners == null)
				return ;
			for (int i = 0; i < m_itemListeners.size(); i++)
				((ItemsOperationListener) m_itemListeners.elementAt(i)).preHook(ev);
		}
		
		/// <summary> Tells each listener that an operation has ended.</summary>
		public virtual void  postHookItems(PostItemsOpEvent ev)
		{
			if (m_itemListeners == null)
				return ;
			for (int i = 0; i < m_itemListeners.size(); i++)
				((ItemsOperationListener) m_itemListeners.elementAt(i)).postHook(ev);
		}
		
		/// <summary> Tells each listener that an operation is about to act on a chunk of items.</summary>
		public virtual void  preSubHookItems(PreItemsOpEvent ev)
		{
			if (m_itemListeners == null)
				return ;
			for (int i = 0; i < m_itemListeners.size(); i++)
				((ItemsOperationListener) m_itemListeners.elementAt(i)).preSubHook(ev);
		}
		
		/// <summary> Tells each listener that an operation has acted on a chunk of items.</summary>
		public virtual void  postSubHookItems(PostItemsOpEvent ev)
		{
			if (m_itemListeners == null)
				return ;
			for (int i = 0; i < m_itemListeners.size(); i++)
				((ItemsOperationListener) m_itemListeners.elementAt(i)).postSubHook(ev);
		}
		
		private OperationListenerManager()
		{
			m_itemListeners = null;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		private static OperationListenerManager m_singleton;
		private static readonly System.Object sync = new System.Object();
		private java.util.Vector m_itemListeners;
	}
}
