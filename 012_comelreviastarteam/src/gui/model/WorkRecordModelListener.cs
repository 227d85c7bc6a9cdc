/*
 * Receives an updated remaining-work figure as a double value.
 */
namespace com.elrevia.starteam.gui.model {
	public interface WorkRecordModelListener {
		void updateRemainingWork(double value);
	}
}
