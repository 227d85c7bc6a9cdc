// Stand-in for the `Elrevia.Together` host's diagram framework (Elrevia.Together.OpenAPI3.Diagram.*, .Config and
// Elrevia.Together.DiagramBasics.*): diagram elements and options, shapes with their styles, labels and
// compartments, in-place editors, and the viewmap bases that make and update a shape for a model element.
// Nothing is drawn here (the host's renderer is not rebuilt): shapes keep their properties, children and style.
using System;
using System.Collections;
using System.Drawing;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.DiagramBasics.Shapes.Node;

namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>How a member is written on a class diagram.</summary>
	public enum ClassDgrMemberFormat
	{
		FULL,
		OBJECT_CENTRIC,
	}
}

namespace Elrevia.Together.OpenAPI3.Diagram
{
	/// <summary>The options of a diagram ("ViewManag.ShowClasses", "Diagram.DetailLevel", ...).</summary>
	public interface IDiagramOptions
	{
		object getOption(string name);
	}

	public interface IDiagram
	{
		IDiagramOptions Options { get; }
	}
}

namespace Elrevia.Together.OpenAPI3.Diagram.Element
{
	/// <summary>A model element shown on a diagram.</summary>
	public interface IDiagramElement
	{
		IDiagram Diagram { get; }

		Entity ElementEntity { get; }

		Reference ElementReference { get; }

		string getEntityProperty(string name);
	}
}

namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	public interface IShape
	{
		ShapeStyle Style { get; set; }
	}

	/// <summary>The shape of a model element.</summary>
	public interface IElementShape
	{
		bool Visible { get; set; }

		void setPropertyValue(string name, string value);
	}

	public interface IElementNodeShape : IElementShape, IShape
	{
	}

	/// <summary>A text label.</summary>
	public interface ITextShape : IShape
	{
		string Text { get; set; }
	}

	/// <summary>An in-place editor of a shape's text.</summary>
	public interface IShapeInplace
	{
		void OnEditFinished(string newValue);
	}

	/// <summary>The shape of a link with its labels.</summary>
	public interface ILinkShape : IElementShape
	{
		void attachLabel(string name, string text, int position);

		void attachLabel(string name, string text, int position, IShapeInplace inplace);

		void attachLabel(string name, string text, int position, ITextShape shape, IShapeInplace inplace);
	}

	/// <summary>Colours, border and font of a shape.</summary>
	public class ShapeStyle
	{
		public Color BackgroundColor { get; set; }

		public bool NeedDrawBorder { get; set; }

		public FontStyle FontStyle { get; set; }

		public void setDefaultStyle(ShapeStyle style, bool copy)
		{
			if (style == null)
				return;
			BackgroundColor = style.BackgroundColor;
			NeedDrawBorder = style.NeedDrawBorder;
			FontStyle = style.FontStyle;
		}

		/// <summary>Sets or clears a font style flag.</summary>
		public void updateStyle(FontStyle flag, bool set)
		{
			FontStyle = set ? FontStyle | flag : FontStyle & ~flag;
		}
	}
}

namespace Elrevia.Together.DiagramBasics.Shapes.Styles
{
	using Elrevia.Together.OpenAPI3.Diagram.Shape;

	public class StyleFactory
	{
		public static StyleFactory Instance { get; } = new StyleFactory();

		public ShapeStyle createCompartmentStyle() { return new ShapeStyle { FontStyle = FontStyle.Bold }; }
	}
}

namespace Elrevia.Together.DiagramBasics.Shapes.Node.Figure
{
	/// <summary>The outline of a shape.</summary>
	public class GeomFigure
	{
	}

	public class RectangleFigure : GeomFigure
	{
		public RectangleFigure(bool rounded, bool shadow)
		{
			Rounded = rounded;
			Shadow = shadow;
		}

		public bool Rounded { get; private set; }

		public bool Shadow { get; private set; }
	}

	/// <summary>The folder outline of a package.</summary>
	public class TabFigure : GeomFigure
	{
	}
}

namespace Elrevia.Together.DiagramBasics.Shapes.Common
{
	using Elrevia.Together.OpenAPI3.Diagram.Shape;

	public interface ITextShapeEx : ITextShape
	{
		Elrevia.Together.DiagramBasics.Shapes.Node.Figure.GeomFigure GeomFigure { get; set; }
	}
}

namespace Elrevia.Together.DiagramBasics.Shapes.Node
{
	using Elrevia.Together.DiagramBasics.Shapes.Common;
	using Elrevia.Together.DiagramBasics.Shapes.Node.Figure;

	/// <summary>A shape that keeps its properties, style, outline and child shapes.</summary>
	public class NodeShape : IElementNodeShape
	{
		private readonly Hashtable mProperties = new Hashtable();

		public bool Visible { get; set; } = true;

		public ShapeStyle Style { get; set; } = new ShapeStyle();

		public GeomFigure GeomFigure { get; set; }

		public ArrayList Children { get; } = new ArrayList();

		public virtual void setPropertyValue(string name, string value) { mProperties[name] = value; }

		public void add(object shape) { Children.Add(shape); }
	}

	public class TextShape : NodeShape, ITextShapeEx
	{
		public string Text { get; set; }

		public override void setPropertyValue(string name, string value)
		{
			base.setPropertyValue(name, value);
			if (name == "$name")
				Text = value;
		}
	}

	/// <summary>A member shown inside its class, edited in place.</summary>
	public class InnerMemberShape : TextShape
	{
		public ArrayList Inplaces { get; } = new ArrayList();

		public void addShapeInplace(IShapeInplace inplace) { Inplaces.Add(inplace); }
	}

	/// <summary>A compartment: a label and the shapes inside it.</summary>
	public class ExpandableShape : NodeShape
	{
		public ExpandableShape()
		{
			LabelShape = new TextShape();
		}

		public TextShape LabelShape { get; private set; }

		public ArrayList Content { get; } = new ArrayList();

		public void addToContent(IElementShape shape) { Content.Add(shape); }

		public void removeFromContent(IElementShape shape) { Content.Remove(shape); }
	}

	/// <summary>A top shape with a stereotype and a name label, holding the shapes of its members by metaclass.</summary>
	public class NamedStereoTopShape : NodeShape
	{
		private readonly Hashtable mContainers = new Hashtable();

		public NamedStereoTopShape()
		{
			StereotypeShape = new TextShape();
			NameLabelShape = new TextShape();
		}

		public TextShape StereotypeShape { get; private set; }

		public TextShape NameLabelShape { get; private set; }

		public override void setPropertyValue(string name, string value)
		{
			base.setPropertyValue(name, value);
			if (name == "$name")
				NameLabelShape.Text = value;
			else if (name == "@stereotype")
				StereotypeShape.Text = value;
		}

		protected void registerElementContainer(ExpandableShape container, string metaclass) { mContainers[metaclass] = container; }

		public virtual void addElementShape(IElementShape shape, string metaclass)
		{
			ExpandableShape c = (ExpandableShape)mContainers[metaclass];
			if (c != null)
				c.addToContent(shape);
		}

		public virtual void removeElementShape(IElementShape shape, string metaclass)
		{
			ExpandableShape c = (ExpandableShape)mContainers[metaclass];
			if (c != null)
				c.removeFromContent(shape);
		}
	}

	/// <summary>The shape of a link with its labels by name.</summary>
	public class LinkShape : NodeShape, ILinkShape
	{
		public Hashtable Labels { get; } = new Hashtable();

		public void attachLabel(string name, string text, int position) { attachLabel(name, text, position, null, null); }

		public void attachLabel(string name, string text, int position, IShapeInplace inplace) { attachLabel(name, text, position, null, inplace); }

		public void attachLabel(string name, string text, int position, ITextShape shape, IShapeInplace inplace)
		{
			if (text == null)
				Labels.Remove(name);
			else
				Labels[name] = text;
		}
	}
}

namespace Elrevia.Together.DiagramBasics.InplaceEditor
{
	/// <summary>Edits one property of the shape's element in place.</summary>
	public class PropertyShapeInplace : IShapeInplace
	{
		public PropertyShapeInplace(string propertyName) : this(null, propertyName)
		{
		}

		public PropertyShapeInplace(InnerMemberShape shape, string propertyName)
		{
			Shape = shape;
			PropertyName = propertyName;
		}

		public InnerMemberShape Shape { get; private set; }

		public string PropertyName { get; private set; }

		/// <summary>The shortcut being edited; set by the host when editing starts.</summary>
		public Reference Reference { get; set; }

		public IDiagramOptions Options { get; set; }

		protected IDiagramOptions getOptions() { return Options; }

		public virtual string Text { get { return Reference == null ? null : Reference.getEntity().getPropertyValue(PropertyName); } }

		public virtual void OnEditFinished(string newValue)
		{
			if (Reference != null && PropertyName != null)
				Reference.getEntity().setPropertyValue(PropertyName, newValue);
		}
	}
}

namespace Elrevia.Together.DiagramBasics.Viewmap
{
	/// <summary>Reading of option and property values for viewmaps.</summary>
	public static class ViewmapUtil
	{
		public static bool getPropertyAsBool(object value)
		{
			return value is bool ? (bool)value : convertFromString(value as string);
		}

		public static bool convertFromString(string value)
		{
			return value != null && (string.Compare(value, "true", true) == 0 || value == "1");
		}

		/// <summary>The UML sign of a visibility: + public, # protected, - private, ~ package.</summary>
		public static string getVisibilitySign(string visibility)
		{
			switch (visibility)
			{
				case "public": case "0": return "+";
				case "protected": case "2": return "#";
				case "private": case "4": return "-";
				case null: case "": return "";
				default: return "~";
			}
		}

		/// <summary>The visibility of a UML sign; null when the character is none.</summary>
		public static string getVisibilityValue(char sign)
		{
			switch (sign)
			{
				case '+': return "public";
				case '#': return "protected";
				case '-': return "private";
				case '~': return "internal";
				default: return null;
			}
		}
	}

	/// <summary>Makes and updates the shape of a node: a top shape on the diagram, an inner shape inside another.</summary>
	public class MutableNodeViewmap
	{
		public MutableNodeViewmap()
		{
		}

		protected virtual IElementShape createTopShape(IDiagramElement diagel) { return new NamedStereoTopShape(); }

		protected virtual IElementShape createInnerShape(IDiagramElement diagel) { return createInnerShape(diagel, true); }

		protected IElementShape createInnerShape(IDiagramElement diagel, bool simple) { return new InnerMemberShape(); }

		protected virtual IElementShape createShape(IDiagramElement diagel) { return createTopShape(diagel); }

		protected virtual void updateTopProperties(IElementShape shape, IDiagramElement diagel) { }

		protected virtual void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel) { }

		protected virtual void updateCustomProperties(IElementShape shape, IDiagramElement diagel) { }
	}

	public class InplaceViewmap : MutableNodeViewmap
	{
		public InplaceViewmap()
		{
		}

		public virtual string getDisplayString(Entity entity, IDiagramOptions options, bool isInner)
		{
			return entity.getPropertyValue("$name");
		}
	}

	/// <summary>Makes and updates the shape of a link.</summary>
	public class LinkViewmap
	{
		public LinkViewmap()
		{
		}

		protected virtual void updateCustomProperties(IElementShape shape, IDiagramElement diagel) { }
	}
}
