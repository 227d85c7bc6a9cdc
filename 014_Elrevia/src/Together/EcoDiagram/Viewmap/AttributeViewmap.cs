/*
 * Builds and refreshes an attribute's shape. createShape makes an inner member shape carrying an
 * AttributeInplace editor. updateCustomProperties shows the shape only when attributes and members
 * are both switched on in the diagram options, then writes the UML display string and underlines
 * static attributes.
 */
using System.Drawing;

namespace Elrevia.Together.EcoDiagram.Viewmap {
	using Elrevia.Together.DiagramBasics.Viewmap;
	using Elrevia.Together.OpenAPI3.Diagram.Element;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.DiagramBasics.Shapes.Node;
	using Elrevia.Together.OpenAPI3.Diagram;

	public class AttributeViewmap : InplaceViewmap {
		public AttributeViewmap() : base() {
		}

		protected override IElementShape createShape(IDiagramElement diagel) {
			InnerMemberShape innerShape = createInnerShape(diagel, false) as InnerMemberShape;
			IShapeInplace inplace = new AttributeInplace(innerShape);
			innerShape.addShapeInplace(inplace);
			return innerShape;
		}

		protected override void updateCustomProperties(IElementShape shape, IDiagramElement diagel) {
			// With either option off, the shape is hidden and its text and style are left as they
			// were.
			shape.Visible = ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowAttributes")) 
				&& ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowMembers"));
			if (shape.Visible) {
				string displayString = AttributeTranslator.getDisplayString(diagel.ElementReference.getEntity(), true, true, true);
				shape.setPropertyValue("$name", displayString);
				bool isStatic = ViewmapUtil.convertFromString(diagel.getEntityProperty("Static"));
				((IElementNodeShape)shape).Style.updateStyle(FontStyle.Underline, isStatic);
			}
		}

		/// <summary>
		/// Options and isInner are ignored; the text always includes type and initial value.
		/// </summary>
		public override string getDisplayString(Entity entity, IDiagramOptions options, bool isInner) {
			return AttributeTranslator.getDisplayString(entity, true, true, true);
		}
	}
}
