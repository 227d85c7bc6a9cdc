/*
 * Builds the diagram node for a package: a tabbed figure with a stereotype and name header over a
 * Packages compartment and a Classes compartment. The constructor registers each compartment for
 * its metaclass, and addElementShape and removeElementShape route a child shape to the compartment
 * for that same name, so nested packages and classes appear in separate lists.
 */
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Shapes.Node.Figure;
using Elrevia.Together.DiagramBasics.Shapes.Styles;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.EcoDiagram.Shapes
{
  /// <summary>
  /// PackageShape provides the functions to display an Eco package on diagram.
  /// </summary>
  public class PackageShape : NamedStereoTopShape
  {
    public PackageShape()
      : base()
    {
      // TabFigure replaces the base outline before any child is added, giving the package its
      // tabbed shape.
      this.GeomFigure = new TabFigure();
      this.add(this.StereotypeShape);
      this.add(this.NameLabelShape);
      mPackageShape = new ExpandableShape();
      mPackageShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
      mPackageShape.LabelShape.Text = "Packages";
      this.add(mPackageShape);

      mClassShape = new ExpandableShape();
      mClassShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
      mClassShape.LabelShape.Text = "Classes";
      this.add(mClassShape);

      this.registerElementContainer(mClassShape, "EcoClass");
      this.registerElementContainer(mPackageShape, "EcoPackage");
    }

    #region IContainerNodeShape Members

    public override void addElementShape(IElementShape shape, string metaclass)
    {
      switch (metaclass)
      {
        case "EcoPackage":
          this.mPackageShape.addToContent(shape);
          break;

        case "EcoClass":
          this.mClassShape.addToContent(shape);
          break;
        // Shapes of any other metaclass are not placed in either compartment.
        default:
          break;
      }
    }

    /// <summary>
    /// Mirrors addElementShape; a metaclass that matches no case leaves both compartments
    /// unchanged.
    /// </summary>
    public override void removeElementShape(IElementShape shape, string metaclass)
    {
      switch (metaclass)
      {
        case "EcoPackage":
          this.mPackageShape.removeFromContent(shape);
          break;

        case "EcoClass":
          this.mClassShape.removeFromContent(shape);
          break;
        default:

          break;
      }
    }

    #endregion

    private ExpandableShape mPackageShape;
    private ExpandableShape mClassShape;
  } // class PackageShape
}
