// Stand-in for the VCL.NET ComCtrls, ImgList and Dialogs units and the modal results of Controls (Elrevia.Vcl):
// a tree view with its nodes and an image list, kept as plain objects (nothing is drawn: no comctl32 here),
// plus the unit classes of ComCtrls, ImgList, StdCtrls and Dialogs that other units initialise.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	/// <summary>The results a modal form returns (Delphi's TModalResult is an integer).</summary>
	public static class TModalResult
	{
		public const int mrOk = 1;
		public const int mrCancel = 2;
	}

	/// <summary>The selected node of a tree view changed.</summary>
	public delegate void TTVChangedEvent(object Sender, TTreeNode Node);

	/// <summary>A node of a tree view: its caption, the object it carries, its images and its children.</summary>
	public class TTreeNode
	{
		private readonly TTreeNodes FOwner;
		private readonly TTreeNode FParent;
		internal readonly List<TTreeNode> FChildren = new List<TTreeNode>();

		internal TTreeNode(TTreeNodes AOwner, TTreeNode AParent)
		{
			FOwner = AOwner;
			FParent = AParent;
		}

		public string Text { get; set; }
		public object Data { get; set; }
		public int ImageIndex { get; set; }
		public int SelectedIndex { get; set; }
		public TTreeNode Parent { get { return FParent; } }
		public TTreeNodes Owner { get { return FOwner; } }
		public int Count { get { return FChildren.Count; } }
	}

	/// <summary>The nodes of a tree view.</summary>
	public class TTreeNodes
	{
		private readonly TTreeView FOwner;
		private readonly List<TTreeNode> FRoots = new List<TTreeNode>();
		private int FCount;

		internal TTreeNodes(TTreeView AOwner)
		{
			FOwner = AOwner;
		}

		public TTreeView Owner { get { return FOwner; } }

		/// <summary>The count of all nodes, at every level.</summary>
		public int Count { get { return FCount; } }

		/// <summary>Adds a last child of Parent (a top-level node when Parent is null) with caption S carrying Ptr.</summary>
		public TTreeNode AddChildObject(TTreeNode Parent, string S, object Ptr)
		{
			TTreeNode node = new TTreeNode(this, Parent);
			node.Text = S;
			node.Data = Ptr;
			if (Parent == null)
				FRoots.Add(node);
			else
				Parent.FChildren.Add(node);
			FCount++;
			return node;
		}
	}

	/// <summary>A tree view: its nodes and the selected one. Selecting a node runs OnChange.</summary>
	public class TTreeView : TWinControl
	{
		private readonly TTreeNodes FItems;
		private TTreeNode FSelected;

		public TTVChangedEvent OnChange;

		public TTreeView(Component AOwner) : base(AOwner)
		{
			FItems = new TTreeNodes(this);
		}

		public TTreeNodes Items { get { return FItems; } }

		public TTreeNode Selected
		{
			get { return FSelected; }
			set
			{
				if (FSelected == value)
					return;
				FSelected = value;
				if (OnChange != null)
					OnChange(this, value);
			}
		}
	}

	/// <summary>A list of same-sized images that controls show by index. The images are not kept (nothing is drawn).</summary>
	public class TCustomImageList : TComponent
	{
		public TCustomImageList(Component AOwner) : base(AOwner) { }
	}

	public class TImageList : TCustomImageList
	{
		public TImageList(Component AOwner) : base(AOwner) { }
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>The ComCtrls unit (its classes are in Elrevia.Vcl).</summary>
	public static class ComCtrls
	{
	}

	/// <summary>The ImgList unit (its classes are in Elrevia.Vcl).</summary>
	public static class ImgList
	{
	}

	/// <summary>The StdCtrls unit (its classes are in Elrevia.Vcl).</summary>
	public static class StdCtrls
	{
	}

	/// <summary>The Dialogs unit.</summary>
	public static class Dialogs
	{
	}
}
