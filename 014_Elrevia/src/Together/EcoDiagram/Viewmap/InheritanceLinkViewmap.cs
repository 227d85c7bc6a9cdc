/*
 * Puts a triangle arrow at the end of an inheritance link; color, line style and start arrow are
 * not set here.
 */
namespace Elrevia.Together.EcoDiagram.Viewmap {
	using Elrevia.Together.DiagramBasics.Viewmap;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class InheritanceLinkViewmap :  LinkViewmap {
		public InheritanceLinkViewmap() : base() {
		}

		protected override void updateCustomProperties(IElementShape shape, Elrevia.Together.OpenAPI3.Diagram.Element.IDiagramElement diagel) {
			shape.setPropertyValue("linkprops_end_arrow", "pointer_triangle");
		}
	}
}
