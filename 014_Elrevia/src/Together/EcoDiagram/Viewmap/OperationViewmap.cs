/*
 * Builds and refreshes an operation's shape. createShape wraps an inner member shape with an
 * OperationInplace editor. updateInnerProperties shows the shape only when operations and members
 * are both switched on. The caption is the UML form without parameters, such as the sign plus
 * "run():bool". Abstract operations are drawn italic and static ones underlined.
 */
namespace Elrevia.Together.EcoDiagram.Viewmap {
	using Elrevia.Together.DiagramBasics.Viewmap;
	using Elrevia.Together.OpenAPI3.Diagram.Element;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;
	using Elrevia.Together.OpenAPI3.Diagram;
	using System.Drawing;
	using Elrevia.Together.DiagramBasics.Shapes.Node;
	using Elrevia.Together.DiagramBasics.InplaceEditor;
    using Elrevia.Together.OpenAPI3.Model.Elements;

	public class OperationViewmap : InplaceViewmap {
		public OperationViewmap() : base() {
		}

		protected override IElementShape createShape(IDiagramElement diagel) {
			InnerMemberShape innerShape = createInnerShape(diagel, false) as InnerMemberShape;
			IShapeInplace inplace = new OperationInplace(innerShape);
			innerShape.addShapeInplace(inplace);
			return innerShape;
		}

		protected override void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel) {
			shape.Visible = ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowOperations")) 
				&& ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowMembers"));
			if (shape.Visible) {
				shape.setPropertyValue("$name", OperationTranslator.getDisplayString(diagel.ElementEntity, false, true));
				bool setAbstract = ViewmapUtil.convertFromString(diagel.getEntityProperty("$abstract"));
				shape.Style.updateStyle(FontStyle.Italic, setAbstract);
				setAbstract = ViewmapUtil.convertFromString(diagel.getEntityProperty("Static"));
				shape.Style.updateStyle(FontStyle.Underline, setAbstract);
			}
		}
	}
}
