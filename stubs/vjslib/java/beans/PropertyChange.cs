// Stand-in for the `vjslib` runtime's java.beans PropertyChangeListener, PropertyChangeEvent and PropertyChangeSupport.
using System.Collections.Generic;

namespace java.beans
{
	public interface PropertyChangeListener : java.util.EventListener
	{
	}

	/// <summary>Keeps listeners (for all properties or one) and tells them of changes made to the source.</summary>
	public class PropertyChangeSupport
	{
		private readonly object source;
	}
}
