/*
 * Lets a component hand out its LinkSupport object through one getter.
 */
namespace com.elrevia.starteam.gui.model {
	public interface ILinkSupport {
		LinkSupport getLinkSupport();
	}
}
