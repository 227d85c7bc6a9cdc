/*
 * Builds the diagram node for a class: a stereotype and name header followed by an Attributes
 * compartment and an Operations compartment, each registered for the metaclass names whose element
 * shapes it holds.
 */
using System.Drawing;
using Elrevia.Together.DiagramBasics.Shapes.Common;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Shapes.Styles;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.EcoDiagram.Shapes
{
  /// <summary>
  /// ClassShape provides the functions to display an Eco element on diagram.
  /// </summary>
  public class ClassShape : NamedStereoTopShape
  {
    public ClassShape()
      : base()
    {
      this.add(this.StereotypeShape);
      this.add(this.NameLabelShape);

      mAttrShape = new CompartmentShape("Attributes");
      mAttrShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
      mAttrShape.LabelShape.Text = "Attributes";
      this.add(mAttrShape);

      mOperationShape = new CompartmentShape("Operations");
      mOperationShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
      mOperationShape.LabelShape.Text = "Operations";
      this.add(mOperationShape);

      // Attributes get their own compartment, while operations, operators, constructors and
      // destructors are all registered to the single Operations compartment.
      this.registerElementContainer(mAttrShape, "EcoAttribute");
      this.registerElementContainer(mOperationShape, "EcoOperation");
      this.registerElementContainer(mOperationShape, "Operator");
      this.registerElementContainer(mOperationShape, "Constructor");
      this.registerElementContainer(mOperationShape, "Destructor");
    }

    /// <summary>
    /// Passes the abstract flag together with FontStyle.Italic to the name label's style, so the
    /// italic setting of the class name follows abstr.
    /// </summary>
    internal void setAbstract(bool abstr)
    {
      this.NameLabelShape.Style.updateStyle(FontStyle.Italic, abstr);
    }

    ExpandableShape mAttrShape, mOperationShape;
  } // class ClassShape
}
