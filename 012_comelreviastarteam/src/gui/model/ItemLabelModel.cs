using System;
using System.Resources;
using System.Runtime.CompilerServices;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.elrevia.starteam.gui.model;

using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model {
	/// <summary> The main idea behind this is to provide a mechanism for less
	/// error prone "attach/detach" operations without requiring a FR/FW
	/// in between the operations.
	/// 
	/// You can currently only make one change without transitioning back
	/// to and from RO (FR/FW) before operations start failing server
	/// side.  I didn't know if I could rely on SDK to do the transition.
	/// (i.e. From RO -> Make Changes 2 -> RO seem to work but From
	/// RO-> Make changes -> Make changes 2 -> RO fails server side.
	/// If that's not true the following API could be completely server side aggregated
	/// to onlu work "server side".
	/// 
	/// </summary>
	public class ItemLabelModel {
		/// <summary>
		/// With null, empty or all-new items, nothing is attached.
		/// </summary>
		public static void  attachItems(com.quavavio.starteam.Label label, com.quavavio.starteam.Items items, com.quavavio.starteam.ViewConfiguration cfg) {
			int[] ids = getItemIDs(items);
			
			if (ids != null)
				label.attachToItems(ids, cfg);
		}
		
		/// <summary>
		/// A new label is created unlocked and locked only after the attach. Locking first would
		/// come before the items are attached.
		/// </summary>
		public static void  attachItemsToNewLabel(com.quavavio.starteam.View view, com.quavavio.starteam.Items items, com.quavavio.starteam.ViewConfiguration cfg, System.String labelName, System.String labelDescription, bool frozen) {
			com.quavavio.starteam.Label label = createLabel(view, labelName, labelDescription);
			attachItems(label, items, cfg);
			
			if (frozen) {
				label.setLocked(true);
				label.update();
			}
		}
		
		public static void  attachItemToNewLabel(com.quavavio.starteam.View view, com.quavavio.starteam.Item item, System.String labelName, System.String labelDescription, bool frozen) {
			com.quavavio.starteam.Label label = createLabel(view, labelName, labelDescription);
			attachItem(label, item);
			
			if (frozen) {
				label.setLocked(true);
				label.update();
			}
		}
		
		public static void  attachFolderToNewLabel(com.quavavio.starteam.View view, com.quavavio.starteam.Folder folder, int scope, System.String labelName, System.String labelDescription, bool frozen) {
			com.quavavio.starteam.Label label = createLabel(view, labelName, labelDescription);
			attachFolder(label, folder, scope);
			
			if (frozen) {
				label.setLocked(true);
				label.update();
			}
		}
		
		public static void  attachItem(com.quavavio.starteam.Label label, com.quavavio.starteam.Item item) {
			label.attachToItem(item);
		}
		
		public static void  detachItems(com.quavavio.starteam.Label label, com.quavavio.starteam.Items items) {
			int[] ids = getItemIDs(items);
			
			if (ids != null)
				label.detachFromItems(ids);
		}
		
		public static void  detachItem(com.quavavio.starteam.Label label, com.quavavio.starteam.Item item) {
			label.detachItem(item);
		}
		
		public static void  attachFolder(com.quavavio.starteam.Label label, com.quavavio.starteam.Folder folder, int scope) {
			label.attachToFolder(folder, scope);
		}
		
		public static void  detachFolder(com.quavavio.starteam.Label label, com.quavavio.starteam.Folder folder, int scope) {
			label.detachFromFolder(folder, scope);
		}
		
		private static int[] getItemIDs(com.quavavio.starteam.Items items) {
			// Null means there is nothing to act on. Callers skip the server call in that case.
			if (items == null || items.size() <= 0)
				return null;
			
			// Ignore new any all items.  Permit "Anonymous Items".
			java.util.Vector collection = new java.util.Vector();
			for (int n = 0; n < items.size(); n++) {
				com.quavavio.starteam.Item item = items.getAt(n);
				// New items have no server item ID, so they are left out.
				if (!(item.isNew())) {
					collection.addElement(item);
				}
			}
			int[] ids = new int[collection.size()];
			for (int i = 0; i < collection.size(); i++) {
				ids[i] = ((com.quavavio.starteam.Item) collection.elementAt(i)).getItemID();
			}
			return ids;
		}
		
		private static com.quavavio.starteam.Label createLabel(com.quavavio.starteam.View view, System.String name, System.String description) {
			// The false is passed to createRevisionLabel as its third argument.
			return view.createRevisionLabel(name, description, false);
		}
	}
}
