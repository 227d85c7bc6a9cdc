using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Shapes.Styles;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.EcoDiagram.Shapes
{
	/// <summary>
	/// InterfaceShape provides the functions to display an Eco interface on diagram.
	/// </summary>
	public class InterfaceShape : NamedStereoTopShape
	{
		#region Constructor

        /// <summary>
        /// Creates a InterfaceShape
		/// </summary>
        public InterfaceShape() 
            : base()
        {
            // Stereotype and name are added before the compartments so that they sit at the top of
            // the box.
            this.add(this.StereotypeShape);
            this.add(this.NameLabelShape);

            mOperationShape = new ExpandableShape();
            mOperationShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            mOperationShape.LabelShape.Text = "Operations";
            this.add(mOperationShape);

            mPropertyShape = new ExpandableShape();
            mPropertyShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
            mPropertyShape.LabelShape.Text = "Properties";
            this.add(mPropertyShape);

            // These registrations must agree with the metaclass names in addElementShape and
            // removeElementShape below.
            this.registerElementContainer(mOperationShape, "EcoOperation");
            this.registerElementContainer(mPropertyShape, "Property");
        }

        #endregion Constructor

        #region Interface method(s) of IContainerShape

        /// <summary>
        /// Adds the element shape to the compartment that holds its metaclass.
        /// </summary>
        /// <param name="shape">The element shape to be added to the container.</param>
        /// <param name="metaclass">The metaclass name of the model element.</param>
        public override void addElementShape(OpenAPI3.Diagram.Shape.IElementShape shape, string metaclass)
        {
            // Only "EcoOperation" and "Property" are placed. Any other metaclass is ignored and no
            // shape is added.
            switch (metaclass)
            {
                case "EcoOperation":

                    //added to method content
                    this.mOperationShape.addToContent(shape);
                    break;
                case "Property":
                    this.mPropertyShape.addToContent(shape);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Removes the element shape from the compartment that holds its metaclass.
        /// </summary>
        /// <param name="shape">The element shape to be removed from the container.</param>
        /// <param name="metaclass">The metaclass name of the model element.</param>
        public override void removeElementShape(IElementShape shape, string metaclass)
        {
            // Mirrors addElementShape. Unknown metaclasses are ignored, so nothing is removed for
            // them.
            switch (metaclass)
            {
                case "EcoOperation":

                    // remove from method content
                    this.mOperationShape.removeFromContent(shape);
                    break;
                case "Property":
                    this.mPropertyShape.removeFromContent(shape);
                    break;
                default:
                    break;
            }
        }

        #endregion Interface method(s) of IContainerShape

        private ExpandableShape mOperationShape;
        private ExpandableShape mPropertyShape;
	} // class InterfaceShape
}
