/*
 * Edits an attribute in place. Text always rebuilds the full display string from the entity, with
 * type and initial value. OnEditFinished hands the typed text to
 * AttributeTranslator.parseDisplayString only when it differs from that string or the current text
 * is empty.
 */
namespace Elrevia.Together.EcoDiagram.Viewmap {
	using Elrevia.Together.DiagramBasics.InplaceEditor;
	using Elrevia.Together.DiagramBasics.Shapes.Node;
	using Elrevia.Together.OpenAPI3.Diagram;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;

	public class AttributeInplace : PropertyShapeInplace {
		public AttributeInplace(InnerMemberShape shape) : base(shape, null) {
		}

		public override void OnEditFinished(string newValue) {
			string text = Text;
			if (text == null || text.Length == 0 || !text.Equals(newValue)) {
				AttributeTranslator.parseDisplayString(
					newValue, 
					Reference, 
					getOptions());			
			}
		}
	
		public override string Text {
			get {
				return AttributeTranslator.getDisplayString(Reference.getEntity(), true, true, true);
			}
		}
	}
}
