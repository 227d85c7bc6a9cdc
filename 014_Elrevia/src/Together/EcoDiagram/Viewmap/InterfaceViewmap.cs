/*
 * Builds an InterfaceShape for an interface node and keeps its caption and stereotype current. The
 * top shape is shown when interfaces are switched on in the diagram options; the inner shape also
 * needs members switched on. A hidden shape keeps its earlier caption.
 */
namespace Elrevia.Together.EcoDiagram.Viewmap {
	using Elrevia.Together.DiagramBasics.Viewmap;
	using Elrevia.Together.OpenAPI3.Diagram.Element;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;
	using Elrevia.Together.OpenAPI3.Diagram;
	using System.Text;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.EcoDiagram.Shapes;
    using Elrevia.Together.DiagramBasics.Shapes.Node;

	public class InterfaceViewmap : MutableNodeViewmap { 
		public InterfaceViewmap() : base() {
		}

		protected override IElementShape createTopShape(IDiagramElement diagel) {
			return new InterfaceShape();
		}

		protected override void updateTopProperties(IElementShape shape, IDiagramElement diagel) {
			shape.Visible = ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowInterfaces"));
			if (shape.Visible) {
				shape.setPropertyValue("$name", getCaption(diagel, false));
			}

			// The stereotype is written whether or not the shape is visible, but only when the
			// element has one.
			string stereotype = diagel.getEntityProperty("@stereotype");

			if (stereotype != null) {
				shape.setPropertyValue("@stereotype", stereotype);
			}
		}

		protected override void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel) {
			shape.Visible = ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowInterfaces")) 
				&& ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowMembers"));
			if (shape.Visible) {
				shape.setPropertyValue("$name", getCaption(diagel, true));
			}
		}

		/// <summary>
		/// The caption is the alias, or the name when the alias is null or empty. The inner flag
		/// does not change it, so inner captions carry no visibility sign, unlike ClassViewmap's.
		/// </summary>
		private string getCaption(IDiagramElement diagramElement, bool inner) {
			StringBuilder buffer = new StringBuilder();
			string alias = diagramElement.getEntityProperty("Alias");
			if (alias == null || alias.Length == 0) {
				alias = diagramElement.getEntityProperty("$name");
			}
			buffer.Append(alias);

			return buffer.ToString();
		}
	}
}
