/*
 * Two callbacks, one taking a ViewConfiguration and one taking a View, on change.
 */
namespace com.elrevia.starteam.gui.model {
	using ViewConfiguration = com.quavavio.starteam.ViewConfiguration;
	using View = com.quavavio.starteam.View;
	public interface ViewConfigModelListener {
		void configChanged(ViewConfiguration vc);
		void viewChanged(View v);
	}
}
