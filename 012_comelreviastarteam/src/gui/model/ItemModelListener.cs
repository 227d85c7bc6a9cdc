/*
 * Callbacks keyed by Property: a changed value, a restricted value array, or enablement.
 */
namespace com.elrevia.starteam.gui.model {
	using Property = com.quavavio.starteam.Property;
	public interface ItemModelListener {
		void propertyChanged(Property prop, object value);
		void limitValues(Property prop, object[] values);
		void enableProperty(Property prop, bool enable);
	}
}
