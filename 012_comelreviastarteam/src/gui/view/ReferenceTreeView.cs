/*
 * Labels and classifies item-reference tree nodes relative to one context item. References to the
 * context's own item id are CURRENT_REF and others are OTHER_REF. Related references are drawn
 * bold.
 */
namespace com.elrevia.starteam.gui.view {
	using System;
	using Item = com.quavavio.starteam.Item;
	using ItemReference = com.quavavio.starteam.ItemReference;
	using Type = com.quavavio.starteam.Type;
	using SDKDisplayNames = com.elrevia.starteam.gui.model.SDKDisplayNames;
	public class ReferenceTreeView : TreeNodeView {
		private const string EMPTY_STRING = "";
		private const string PROJECT_DELIM = "::";
		private const string FOLDER_DELIM = "\\";
		private const string COMMA_SPACE = ", ";
		public static readonly string CURRENT_REF = "current reference";
		public static readonly string OTHER_REF = "other reference";
		/// <summary>
		/// The item whose references are shown; its type and item id drive labelling and
		/// classification.
		/// </summary>
		private Item m_itemContext;

		public ReferenceTreeView(Item context) : base() {
			m_itemContext = null;
			m_itemContext = context;
		}

		/// <summary>
		/// This method needs a non-null context item, since it reads that item's type. Example:
		/// project "P", view path "V", folder "src" gives "P::V::src\" followed by the catalog
		/// text, ", " and the dot notation. An empty or null folder drops the "src\" part.
		/// </summary>
		public virtual string getText(object userObject) {
			if (userObject != null && userObject is ItemReference) {
				ItemReference itemRef = (ItemReference)userObject;
				java.lang.StringBuffer buf = new java.lang.StringBuffer();
				buf.append(itemRef.getProjectName());
				buf.append(PROJECT_DELIM);
				buf.append(itemRef.getViewPath());
				buf.append(PROJECT_DELIM);
				string folderPath = itemRef.getFolderPath();
				if (folderPath != null && !folderPath.Equals("")) {
					buf.append(folderPath);
					buf.append("\\");
				}
				buf.append(SDKDisplayNames.getFromCatalog(itemRef.getObjectID(), m_itemContext.getType(), false));
				buf.append(COMMA_SPACE);
				buf.append(itemRef.getDotNotation());
				/*
				 * Add a "(deleted)" indication for deleted items
				 */
				if (itemRef.isDeleted()) {
					// For deleted references, the whole label becomes argument {0} of
					// ITEM_REFERENCE_DELETED.
					return Res.formatKey(ResIDs.ITEM_REFERENCE_DELETED, new object[]{buf.ToString()});
				}
				return buf.ToString();
			}
			return "";
		}

		public virtual bool isBold(object userObject) {
			if (userObject != null && userObject is ItemReference) {
				ItemReference itemRef = (ItemReference)userObject;
				return itemRef.isRelated();
			}
			return false;
		}

		/// <summary>
		/// Without a context item or an ItemReference the result is null. Otherwise the item ids
		/// alone decide the marker.
		/// </summary>
		public virtual object getNodeType(object userObject) {
			if (userObject != null && m_itemContext != null && userObject is ItemReference) {
				ItemReference itemRef = (ItemReference)userObject;
				if (itemRef.getItemID() != m_itemContext.getItemID()) {
					return OTHER_REF;
				}
				return CURRENT_REF;
			}
			return null;
		}
	}
}
