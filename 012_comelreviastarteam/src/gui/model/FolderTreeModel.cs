/*
 * Builds a display tree of a folder and its subfolders through a caller-supplied TreeBuilder,
 * which creates the node objects and links them together. The traversal is depth first: each node
 * is created before its children, and children are added in name order. FolderNameView supplies
 * each Folder's name as the text to sort by.
 */
namespace com.elrevia.starteam.gui.model {
	using System;
	using com.ms.vjsharp.lang;
	using com.quavavio.starteam;

	public class FolderTreeModel {
		
		public FolderTreeModel() {
		}
		
		/// <summary> Recursive method to build a tree structure from a root folder using the TreeBuilder passed in.
		/// The Node returned by the TreeBuilder will be the root of the tree of objects created.
		/// </summary>
		public virtual System.Object buildTree(com.quavavio.starteam.Folder folder, com.elrevia.starteam.gui.model.TreeBuilder builder) {
			// The parent node exists before any child is built, so addChild always receives a node
			// that has already been created.
			System.Object node = builder.createNode(folder);
			
			com.quavavio.starteam.Folder[] subFolders = folder.getSubFolders();
			
			// Sort
			com.elrevia.starteam.gui.model.L10N.sort(subFolders, new FolderTreeModel.FolderNameView(this));
			
			for (int j = 0; j < subFolders.Length; j++) {
				System.Object child = this.buildTree(subFolders[j], builder);
				builder.addChild(node, child);
			}
			
			return node;
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/starteam/gui/model/StringView;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class FolderNameView : StringView {
			private FolderTreeModel m_model;
			
			public  FolderNameView(FolderTreeModel enclInst) {
				m_model = enclInst;
				com.ms.vjsharp.lang.ObjectImpl.getClass(enclInst);
			}
			
			/// <summary>
			/// Casts without checking, so it must only be used to sort Folder arrays.
			/// </summary>
			public virtual System.String getText(System.Object o) {
				return ((com.quavavio.starteam.Folder) o).getName();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
