/*
 * Callbacks for links: started with old and started items, completed, or canceled.
 */
namespace com.elrevia.starteam.gui.model {
	using Items = com.quavavio.starteam.Items;
	public interface LinkSupportListener {
		void linksStarted(Items old, Items started);
		void linksCompleted();
		void linksCanceled();
	}
}
