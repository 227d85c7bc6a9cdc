/*
 * Builds a tree by creating a node per user object and attaching children.
 */
namespace com.elrevia.starteam.gui.model {
	public interface TreeBuilder {
		object createNode(object userObject);
		void addChild(object parentNode, object childNode);
	}
}
