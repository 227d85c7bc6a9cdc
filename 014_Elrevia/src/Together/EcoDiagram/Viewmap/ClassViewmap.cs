/*
 * Builds and refreshes class shapes: a ClassShape for the top form, and an inner member shape with
 * the nested ClassInplace editor for the inner form. The nested ClassTranslator turns the class
 * entity into a caption and parses an edited caption back into name and visibility. ClassInplace
 * calls that parser after an edit whose text has changed.
 */
namespace Elrevia.Together.EcoDiagram.Viewmap {
	using Elrevia.Together.DiagramBasics.Viewmap;
	using Elrevia.Together.OpenAPI3.Diagram.Element;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;
	using Elrevia.Together.OpenAPI3.Diagram;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.DiagramBasics.Shapes.Node;
	using Elrevia.Together.EcoDiagram.Shapes;
	using Elrevia.Together.DiagramBasics.InplaceEditor;

	public class ClassViewmap : InplaceViewmap {
		public ClassViewmap() : base() {
		}

		protected override IElementShape createTopShape(IDiagramElement diagel) {
			return new ClassShape();
		}

		protected override IElementShape createInnerShape(IDiagramElement diagel) {
			InnerMemberShape innerShape = createInnerShape(diagel, false) as InnerMemberShape;
			IShapeInplace inplace = new ClassInplace(innerShape);
			innerShape.addShapeInplace(inplace);
			return innerShape;
		}

		protected override void updateTopProperties(IElementShape shape, IDiagramElement diagel) {
			// The caption is written only while classes are shown, but the abstract flag and
			// stereotype are applied either way. A null stereotype writes nothing.
			shape.Visible = ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowClasses"));
			if (shape.Visible) {
				shape.setPropertyValue("$name", ClassViewmap.ClassTranslator.getDisplayString(diagel.ElementEntity, diagel.Diagram.Options, false));
			}
			bool isAbstract = ViewmapUtil.convertFromString(diagel.getEntityProperty("$abstract"));
			((ClassShape)shape).setAbstract(isAbstract);

			string stereotype = diagel.getEntityProperty("@stereotype");
			if (stereotype != null) {
				shape.setPropertyValue("@stereotype", stereotype);
			}
		}

		protected override void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel) {
			// Inner shapes need both ShowClasses and ShowMembers.
			shape.Visible = ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowClasses")) 
				&& ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowMembers"));
			if (shape.Visible) {
				shape.setPropertyValue("$name", ClassViewmap.ClassTranslator.getDisplayString(diagel.ElementEntity, diagel.Diagram.Options, true));
			}
		}

		private class ClassTranslator {
			public static string getDisplayString(Entity reference, IDiagramOptions options, bool isInner) {
				// Detail level defaults to 2 when the option is unset. Only inner captions get a
				// visibility sign, and level 1 suppresses it, so a top shape shows just the alias
				// or name.
				int detailLevel = 2;
				object level = options.getOption("Diagram.DetailLevel");
				if (level != null) {
					detailLevel = (int)level;
				}

				string result = reference.getPropertyValue("Alias");
				if (result == null || result.Length == 0) {
					result = reference.getPropertyValue("$name");
				}
				if (isInner && detailLevel != 1) {
					string visibilitySign = ViewmapUtil.getVisibilitySign(reference.getPropertyValue("Visibility"));
					result = result.Insert(0, visibilitySign);
				}
				return result;
			}

			public static void parseDisplayString(string display, Reference reference) {
				// Empty text leaves the entity untouched. Spaces become underscores, so "My Class"
				// is stored as "My_Class". A leading recognized visibility sign sets Visibility
				// and is removed from the name.
				if (display.Length == 0) return;
				display = display.Replace(' ', '_');
				string visibility = ViewmapUtil.getVisibilityValue(display[0]);
				if (visibility != null) {
					reference.getEntity().setPropertyValue("Visibility", visibility);
					display = display.Substring(1);
				}
				reference.getEntity().setPropertyValue("$name", display);
			}
		}

		private class ClassInplace : PropertyShapeInplace {
			public ClassInplace(InnerMemberShape shape) : base(shape, null) {
			}

			public override void OnEditFinished(string newValue) {
				string text = Text;
				if (text == null || text.Length == 0 || !text.Equals(newValue)) {
					ClassViewmap.ClassTranslator.parseDisplayString(
						newValue, 
						Reference);			
				}
			}
	
			public override string Text {
				get {
					// The current text comes from the shape itself, so OnEditFinished compares the
					// edit against what is displayed.
					return ((TextShape)((InnerMemberShape)Shape)).Text;
				}
			}
		}
	}
}
