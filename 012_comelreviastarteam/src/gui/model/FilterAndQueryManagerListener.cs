/*
 * Single callback, changed, which is handed the FilterAndQueryManager it concerns.
 */
namespace com.elrevia.starteam.gui.model {
	public interface FilterAndQueryManagerListener {
		void changed(FilterAndQueryManager manager);
	}
}
