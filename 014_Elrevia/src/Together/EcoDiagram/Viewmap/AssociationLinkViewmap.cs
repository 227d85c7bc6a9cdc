/*
 * Sets how an association link looks from its diagram element's properties: the arrow at each end,
 * the line color and the text labels around the link. updateCustomProperties applies the client
 * link type to the start arrow and the supplier link type to the end arrow. It then lets each
 * navigability flag override its arrow, and finally calls updateLabels, which re-attaches every
 * label under a fixed key on each update.
 */
namespace Elrevia.Together.EcoDiagram.Viewmap {
	using Elrevia.Together.DiagramBasics.Viewmap;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using System.Drawing;
	using Elrevia.Together.EcoPerformers.ModelBasic;
	using Elrevia.Together.DiagramBasics.InplaceEditor;

	public class AssociationLinkViewmap : LinkViewmap {
        /// <summary>
        /// default ctror.
        /// </summary>
        public AssociationLinkViewmap() : base() {
        }

	  /// <summary>
	  /// Both arrows are reset to none first, so an earlier arrow does not survive a missing or
	  /// unrecognized link type. Types "0", "1" and "2" give no arrow with a blue line,
	  /// pointer_rhomb with navy, and pointer_filledrhomb with navy. A missing value counts as "0",
	  /// and any other value keeps the reset arrow and sets no color.
	  /// </summary>
	  protected override void updateCustomProperties(IElementShape shape, Elrevia.Together.OpenAPI3.Diagram.Element.IDiagramElement diagel) {
			shape.setPropertyValue("linkprops_end_arrow",	"pointer_none");
			shape.setPropertyValue("linkprops_start_arrow",	"pointer_none");
			string value = diagel.getEntityProperty("ClientLinkType");
			if (value == null) value = "0";
			switch (value) {
				case "0" : 
					shape.setPropertyValue("linkprops_linecolor", Color.Blue.Name);
					shape.setPropertyValue("linkprops_start_arrow", "pointer_none" );
					break;
				case "1" :
					shape.setPropertyValue("linkprops_linecolor", Color.Navy.Name);
					shape.setPropertyValue("linkprops_start_arrow", "pointer_rhomb" );
					break;
				case "2" :
					shape.setPropertyValue("linkprops_linecolor", Color.Navy.Name);
					shape.setPropertyValue("linkprops_start_arrow", "pointer_filledrhomb" );
					break;
			}
			// This switch runs second, so a recognized supplier type decides the final color:
			// client "2" with supplier "0" sets navy and then blue, leaving a blue line.
			value = diagel.getEntityProperty("SupplierLinkType");
			if (value == null) value = "0";
			switch (value) {
				case "0" : 
					shape.setPropertyValue("linkprops_linecolor", Color.Blue.Name);
					shape.setPropertyValue("linkprops_end_arrow", "pointer_none" );
					break;
				case "1" :
					shape.setPropertyValue("linkprops_linecolor", Color.Navy.Name);
					shape.setPropertyValue("linkprops_end_arrow", "pointer_rhomb" );
					break;
				case "2" :
					shape.setPropertyValue("linkprops_linecolor", Color.Navy.Name);
					shape.setPropertyValue("linkprops_end_arrow", "pointer_filledrhomb" );
					break;
			}
			string navigable = diagel.getEntityProperty("SupplierNavigable");
			// Only the exact, case-sensitive text "False" matches. It replaces whatever end arrow
			// the link type chose, so supplier type "1" with SupplierNavigable "False" ends with
			// pointer_arrow.
			if (bool.FalseString.Equals(navigable)) {
				shape.setPropertyValue("linkprops_end_arrow", "pointer_arrow" );
			}

			navigable = diagel.getEntityProperty("ClientNavigable");
			if (bool.FalseString.Equals(navigable)) {
				shape.setPropertyValue("linkprops_start_arrow", "pointer_arrow" );
			}

			// labels
			this.updateLabels(diagel, shape as ILinkShape);
	  }

	  // <summary>
	  //   Update labels of link shape
	  // </summary>
	  // <param name="d">Diagram element</param>
	  // <param name="linkShape">Link shape</param>
	  private void updateLabels(Elrevia.Together.OpenAPI3.Diagram.Element.IDiagramElement d, ILinkShape linkShape) {
		  // updating relation name.
		  string displayString = AssocationLinkTranslator.getDisplayString(d.ElementReference);
		  // The name label uses position 2, the same position as the association-class label.
		  linkShape.attachLabel("@label", displayString, 2, new AssociationNameInplace());

		  // updating association class
		  string associationAsClass = d.getEntityProperty("@associationAsClass");
		  if (associationAsClass != null && associationAsClass.Length > 0) {
			  // A non-empty association class is drawn as its own text shape: a rectangle that
			  // takes the link's style as its default, with a border and a white background.
			  Elrevia.Together.DiagramBasics.Shapes.Common.ITextShapeEx textShape = new Elrevia.Together.DiagramBasics.Shapes.Node.TextShape();
			  textShape.GeomFigure = new Elrevia.Together.DiagramBasics.Shapes.Node.Figure.RectangleFigure(true, false);
			  ((IShape)textShape).Style.setDefaultStyle(((IShape)linkShape).Style, true);
			  ((IShape)textShape).Style.NeedDrawBorder = true;
			  ((IShape)textShape).Style.BackgroundColor = Color.White;
			  linkShape.attachLabel("@associationAsClass", associationAsClass, 2, 
				  (ITextShape)textShape,new PropertyShapeInplace("@associationAsClass"));
		  } else {
			  // With no association class, the key is attached with null text and no shape or
			  // editor.
			  linkShape.attachLabel("@associationAsClass", null, 2); 
		  }

		  // updating client cardinality
		  string clientCardinality = d.getEntityProperty("@clientCardinality");

		  // Client labels use positions 4 and 5, supplier labels 0 and 1, and a side's role and
		  // qualifier share one position. Each editor is bound to the same key the value was read
		  // from.
		  linkShape.attachLabel("@clientCardinality", clientCardinality, 4, 
			  new PropertyShapeInplace("@clientCardinality"));

		  // updating supplier cardinality
		  string supplierCardinality = d.getEntityProperty("@supplierCardinality");
		  linkShape.attachLabel("@supplierCardinality", supplierCardinality, 0, 
			  new PropertyShapeInplace("@supplierCardinality"));

		  // update client role of association
		  string clientRole = d.getEntityProperty("@clientRole");
		  linkShape.attachLabel("@clientRole", clientRole, 5, 
			  new PropertyShapeInplace("@clientRole"));
	
		  // update client qualifier of association
		  string clientQualifier = d.getEntityProperty("@clientQualifier");
		  linkShape.attachLabel("@clientQualifier", clientQualifier, 5, 
			  new PropertyShapeInplace("@clientQualifier"));

		  // update supplier role of association
		  string supplierRole = d.getEntityProperty("@supplierRole");
		  linkShape.attachLabel("@supplierRole", supplierRole, 1, 
			  new PropertyShapeInplace("@supplierRole"));

		  // update supplier qualifier of association
		  string supplierQualifier = d.getEntityProperty("@supplierQualifier");
		  linkShape.attachLabel("@supplierQualifier", supplierQualifier, 1, 
			  new PropertyShapeInplace("@supplierQualifier"));
	  }
	}
}
