using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
namespace com.elrevia.starteam.gui.model
{
	using Item = com.quavavio.starteam.Item;
	using Property = com.quavavio.starteam.Property;
	using PropertyEnums = com.quavavio.starteam.PropertyEnums;
	using PropertyNames = com.quavavio.starteam.PropertyNames;
	using Vector = java.util.Vector;

	/// <summary>
	/// Classes that implement the WorkflowHandler API are designed
	/// to effect property form controls that implement the ItemModelListener API;
	/// the core design behind this concept is that WorkflowHandlers
	/// control the discriptions of properties, and dealegate the
	/// control of controls that represent them to ItemModelListeners.
	/// Note that the WorkflowHandler class may implement ItemModelListener, but
	/// it is usually a bad idea to surface ItemModelListener capabilities along
	/// the interface of the form.  In general: WorkflowHandlers communicate
	/// structure between a model and a project, ItemModelListeners communicate
	/// content from the WorkflowHandler (behind closed doors) to a form.
	/// </summary>
	
	public abstract class WorkflowHandler
	{
		/// <summary>
		/// List of ItemModelListeners that have been registered with
		/// this WorkflowHandler.
		/// </summary>
		
		public Vector m_listeners;
		
		/// <summary>
		/// Reference to the PropertyNames instance that was used
		/// to create the properties being handled.
		/// </summary>
		
		public PropertyNames m_pn;
		
		/// <summary>
		/// Reference to the PropertyEnums instance that was used
		/// to create the properties being handled.
		/// </summary>
		
		public PropertyEnums m_pe;
		
		/// <summary>
		/// Reference to the Item for which this
		/// WorkflowHandler was created.
		/// </summary>
		
		public Item m_item;
		
		/// <summary>
		/// Called when a property value changes on the form; subclasses update other properties in
		/// response.
		/// </summary>
		public abstract void  processPropertyChange(Property prop, System.Object value);
		
		public abstract bool isRequired(Property prop);
		
		public abstract void  initializeProperties();
		
		/// <summary>
		/// Listeners start empty; m_item, m_pn and m_pe stay null until setItem is called.
		/// </summary>
		public WorkflowHandler() : base()
		{
			m_listeners = new Vector();
		}
		
		/// <summary>
		/// Adds an ItemModelListener as a recipient of the events
		/// that this WorkflowHandler will be broadcasting.
		/// </summary>
		
		public virtual void  addItemModelListener(ItemModelListener listener)
		{
			m_listeners.addElement(listener);
		}
		
		/// <summary>
		/// Removes an ItemModelListener as a recipient of the events
		/// that this WorkflowHandler will be broadcasting.
		/// </summary>
		
		public virtual void  removeItemModelListener(ItemModelListener listener)
		{
			m_listeners.removeElement(listener);
		}
		
		/// <summary>
		/// Removes all listeners from this WorkflowHandler.
		/// </summary>

		public virtual void  removeAllItemModelListeners()
		{
			m_listeners.removeAllElements();
		}
		
		/// <summary>
		/// Mirrors the PropertyChangeListener method of the same
		/// name.
		/// </summary>
		
		public virtual void  propertyChanged(Property prop, System.Object value)
		{
			// Passes the change to every registered listener in the order they were added.
			for (int x = 0; x < m_listeners.size(); x++)
			{
				ItemModelListener l = (ItemModelListener) m_listeners.elementAt(x);
				l.propertyChanged(prop, value);
			}
		}
		
		/// <summary>
		/// Mirrors the PropertyChangeListener method of the same
		/// name.
		/// </summary>
		
		public virtual void  limitValues(Property prop, System.Object[] values)
		{
			// Narrows the values a listener may offer for the property.
			for (int x = 0; x < m_listeners.size(); x++)
			{
				ItemModelListener l = (ItemModelListener) m_listeners.elementAt(x);
				l.limitValues(prop, values);
			}
		}
		
		/// <summary>
		/// Tells listeners to enable or disable the control for the property.
		/// </summary>
		public virtual void  enableProperty(Property prop, bool enable)
		{
			for (int x = 0; x < m_listeners.size(); x++)
			{
				ItemModelListener l = (ItemModelListener) m_listeners.elementAt(x);
				l.enableProperty(prop, enable);
			}
		}
		
		/// <summary>
		/// Initializes this WorkflowHandler using the provided item.  This
		/// step is critical in the WorkflowHandler's usage.  This will
		/// also initialize the propertyNames/propertyEnums instances
		/// internally.
		/// </summary>
		
		public virtual void  setItem(Item item)
		{
			// Null is rejected because the property names and enums both come from the item's
			// server.
			if (item == null)
				throw new java.lang.RuntimeException("Item cannot be null");
			
			m_item = item;
			// Both are read from the same server as the item, so property IDs match the item.
			m_pn = item.getServer().getPropertyNames();
			m_pe = item.getServer().getPropertyEnums();
		}
	} // WorkflowHandler
} // com.elrevia.starteam.gui.model
