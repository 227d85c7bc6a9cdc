using System;
using System.Resources;
using System.Runtime.CompilerServices;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui.model {
	/// <summary> This class is used to build tree representations resulting
	/// from the history and labels of an item.
	/// </summary>
	public class ItemLabelTreeModel {
		/// <summary>
		/// Returns a bare root for a null or new item, since such an item has no history or labels.
		/// </summary>
		public virtual System.Object buildTree(com.quavavio.starteam.Item item, TreeBuilder builder) {
			if (item == null || item.isNew()) {
				return builder.createNode(null);
			}
			else {
				return buildTree(item.getHistory(), item.getAttachedLabels(), builder);
			}
		}
		
		/// <summary> Build a tree from the item, history & labels.</summary>
		private System.Object buildTree(com.quavavio.starteam.Item[] history, com.quavavio.starteam.Label[] labels, TreeBuilder builder) {
			// Add the root node.
			System.Object trunk = builder.createNode(null);
			
			// Works on a copy so that labels can be nulled out without changing the array returned
			// by getAttachedLabels.
			com.quavavio.starteam.Label[] copyOflabels = new com.quavavio.starteam.Label[labels.Length];
			java.lang.System.arraycopy(labels, 0, copyOflabels, 0, labels.Length);
			
			// Add each item and its labels.
			for (int i = 0; i < history.Length; i++) {
				com.quavavio.starteam.Item item = history[i];
				System.Object node = builder.createNode(item);
				double itemTime = item.getModifiedTime().getDoubleValue();
				
				builder.addChild(trunk, node);
				
				for (int l = 0; l < copyOflabels.Length; l++) {
					com.quavavio.starteam.Label label = copyOflabels[l];
					// A label goes under the first revision in history order whose modified time
					// is at or before the label's revision time. Nulling it keeps it from
					// appearing twice. The result depends on the order of the history array.
					if (label != null && itemTime <= label.getRevisionTime().getDoubleValue()) {
						// if we find a match then we null out the label
						// so we don't reattach it. We "own" the label
						// after we detach it from the label.
						copyOflabels[l] = null;
						System.Object child = builder.createNode(label);
						builder.addChild(node, child);
					}
				}
			}
			
			return trunk;
		}
	}
}
