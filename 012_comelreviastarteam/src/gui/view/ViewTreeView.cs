/*
 * Labels view tree nodes and marks each View as normal or blocked. Nulls give an empty label and
 * no node type, and non-View objects use ToString with no node type.
 */
namespace com.elrevia.starteam.gui.view {
	using View = com.quavavio.starteam.View;
	public class ViewTreeView : TreeNodeView {
		private const string EMPTY_STRING = "";
		public const string VIEW_NODE = "view";
		public const string BLOCKED_VIEW_NODE = "blocked view";

		public virtual string getText(object userObject) {
			if (userObject == null) {
				return "";
			} else {
				if (userObject is View) {
					return ((View)userObject).getName();
				}
			}
			return userObject.ToString();
		}

		public virtual bool isBold(object userObject) {
			return false;
		}

		public virtual object getNodeType(object userObject) {
			if (userObject == null) {
				return null;
			} else {
				if (userObject is View) {
					View view = (View)userObject;
					// A view with id -1 or without access rights is blocked. Either condition
					// alone is enough.
					if (view.getID() == -1 || !view.getHaveAccessRights()) {
						return BLOCKED_VIEW_NODE;
					}
					return VIEW_NODE;
				}
			}
			return null;
		}
	}
}
