/*
 * Draws an implementation link as a teal dashed line ending in a triangle arrow, on every update,
 * whatever the element's properties.
 */
namespace Elrevia.Together.EcoDiagram.Viewmap {
	using Elrevia.Together.DiagramBasics.Viewmap;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using System.Drawing;

	public class ImplementationLinkViewmap : LinkViewmap {
		public ImplementationLinkViewmap() : base() {
		}

		protected override void updateCustomProperties(IElementShape shape, Elrevia.Together.OpenAPI3.Diagram.Element.IDiagramElement diagel) {
			shape.setPropertyValue("linkprops_linecolor", Color.Teal.Name);
			shape.setPropertyValue("linkprops_linestyle", "linestyle_dashed");
			shape.setPropertyValue("linkprops_end_arrow", "pointer_triangle");
		}
	}
}
