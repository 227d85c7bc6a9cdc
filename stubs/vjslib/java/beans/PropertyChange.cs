// Stand-in for the `vjslib` runtime's java.beans PropertyChangeListener, PropertyChangeEvent and PropertyChangeSupport.
using System.Collections.Generic;

namespace java.beans
{
	public interface PropertyChangeListener : java.util.EventListener
	{
		void propertyChange(PropertyChangeEvent evt);
	}

	public class PropertyChangeEvent : java.util.EventObject
	{
		private readonly string propertyName;
		private readonly object oldValue;
		private readonly object newValue;

		public PropertyChangeEvent(object source, string propertyName, object oldValue, object newValue) : base(source)
		{
			this.propertyName = propertyName;
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		public virtual string getPropertyName() { return propertyName; }

		public virtual object getOldValue() { return oldValue; }

		public virtual object getNewValue() { return newValue; }
	}

	/// <summary>Keeps listeners (for all properties or one) and tells them of changes made to the source.</summary>
	public class PropertyChangeSupport
	{
		private readonly object source;
		private readonly List<KeyValuePair<string, PropertyChangeListener>> listeners = new List<KeyValuePair<string, PropertyChangeListener>>();

		public PropertyChangeSupport(object sourceBean)
		{
			if (sourceBean == null)
				throw new java.lang.NullPointerException();
			source = sourceBean;
		}

		public virtual void addPropertyChangeListener(PropertyChangeListener listener)
		{
			addPropertyChangeListener(null, listener);
		}

		public virtual void addPropertyChangeListener(string propertyName, PropertyChangeListener listener)
		{
			if (listener != null)
				lock (listeners) listeners.Add(new KeyValuePair<string, PropertyChangeListener>(propertyName, listener));
		}

		public virtual void removePropertyChangeListener(PropertyChangeListener listener)
		{
			removePropertyChangeListener(null, listener);
		}

		public virtual void removePropertyChangeListener(string propertyName, PropertyChangeListener listener)
		{
			lock (listeners)
			{
				int i = listeners.FindIndex(e => e.Key == propertyName && e.Value == listener);
				if (i >= 0)
					listeners.RemoveAt(i);
			}
		}

		/// <summary>Tells the listeners unless old and new values are equal and not null.</summary>
		public virtual void firePropertyChange(string propertyName, object oldValue, object newValue)
		{
			if (oldValue != null && newValue != null && oldValue.Equals(newValue))
				return;
			firePropertyChange(new PropertyChangeEvent(source, propertyName, oldValue, newValue));
		}

		public virtual void firePropertyChange(PropertyChangeEvent evt)
		{
			KeyValuePair<string, PropertyChangeListener>[] targets;
			lock (listeners) targets = listeners.ToArray();
			foreach (KeyValuePair<string, PropertyChangeListener> e in targets)
				if (e.Key == null || e.Key == evt.getPropertyName())
					e.Value.propertyChange(evt);
		}
	}
}
