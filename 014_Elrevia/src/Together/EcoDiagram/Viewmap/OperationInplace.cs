/*
 * Edits an operation in place. Text rebuilds the entity's UML display string including parameters.
 * OnEditFinished passes the typed text to OperationTranslator.parseDisplayString when it differs
 * from that string or the current text is empty. The comparison uses the parameter form even
 * though OperationViewmap's caption omits parameters.
 */
namespace Elrevia.Together.EcoDiagram.Viewmap {
	using Elrevia.Together.DiagramBasics.InplaceEditor;
	using Elrevia.Together.DiagramBasics.Shapes.Node;
	using Elrevia.Together.OpenAPI3.Diagram;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;
	using System;

	public class OperationInplace : PropertyShapeInplace {
		public OperationInplace(InnerMemberShape shape) : base(shape, null) {
		}

		public override void OnEditFinished(string newValue) {
			string text = Text;
			if (text == null || text.Length == 0 || !text.Equals(newValue)) {
				OperationTranslator.parseDisplayString(
					newValue, 
					Reference, 
					getOptions());			
			}
		}

		public override string Text {
			get {
				return OperationTranslator.getDisplayString(Reference.getEntity(), true, true);
			}
		}

	}
}
