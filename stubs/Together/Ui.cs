// Stand-in for the `Elrevia.Together` host's internal UI (Elrevia.Together.InternalAPI.UI.*): the model tree of the element
// chooser dialog, the class diagram module and reference updaters of the host's own class diagrams
// (Elrevia.Together.DiagramClass.*), and the performer that makes diagrams (reference collections). Plain state.
using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.InternalAPI.UI.Trees
{
	/// <summary>Which model elements the tree shows.</summary>
	public class ModelViewTreeModel
	{
		public virtual bool IsElementVisible(Element element) { return true; }
	}

	/// <summary>A tree of the model's elements.</summary>
	public class ModelTreeView : TreeView
	{
		public ModelTreeView(ModelViewTreeModel model)
		{
			Model = model;
		}

		public ModelViewTreeModel Model { get; private set; }
	}
}

namespace Elrevia.Together.InternalAPI.UI.Choosers
{
	using Elrevia.Together.InternalAPI.UI.Trees;

	/// <summary>A dialog choosing one element of the model tree.</summary>
	public class ElementChooser : Form
	{
		public ElementChooser(ModelTreeView tree)
		{
			Tree = tree;
			tree.Dock = DockStyle.Fill;
			Controls.Add(tree);
		}

		public ModelTreeView Tree { get; private set; }

		/// <summary>The chosen element; only one the chooser may select.</summary>
		public Element SelectedElement
		{
			get
			{
				Element e = Tree.SelectedNode == null ? null : Tree.SelectedNode.Tag as Element;
				return e != null && CanSelectElement(e) ? e : null;
			}
		}

		protected virtual bool CanSelectElement(Element element) { return element != null; }
	}
}

namespace Elrevia.Together.DiagramClass
{
	/// <summary>The host's class diagram module.</summary>
	public class DiagramModule
	{
	}
}

namespace Elrevia.Together.DiagramClass.Update
{
	/// <summary>Keeps the shortcuts of a node on the diagrams after the node changed.</summary>
	public class SourceNodeReferenceUpdater
	{
	}

	/// <summary>Keeps the shortcuts of a generalization link on the diagrams.</summary>
	public class GeneralizationLinkReferenceUpdater
	{
	}
}

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	using Elrevia.Together.ModelBasics.BasicPerformers;

	/// <summary>Makes a diagram (reference collection) under an entity.</summary>
	public class CreateRefCollectionPerformer : BasicCreateNodePerformer
	{
	}
}
