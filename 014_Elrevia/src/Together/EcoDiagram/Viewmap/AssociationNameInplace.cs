/*
 * In-place editor for an association's name that reads and writes through
 * AssocationLinkTranslator, so the shown text carries the derived slash.
 */
using System;
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.EcoDiagram.Viewmap
{
  public class AssociationNameInplace : PropertyShapeInplace
  {
    public AssociationNameInplace()
      :
      base(null, "@label")
    {
    }

    public override void OnEditFinished(String newValue)
    {
      // An edit is applied only when the shown text was empty or the new value differs from it, so
      // confirming unchanged text writes nothing.
      String oldText = Text;
      if (string.IsNullOrEmpty(oldText) ||
          !oldText.Equals(newValue))
      {
        AssocationLinkTranslator.parseDisplayString(newValue, this.Reference,
                                                   this.getOptions());
      }
    }

    public override String Text
    {
      get
      {
        return AssocationLinkTranslator.getDisplayString(this.Reference);
      }
    }
  }
}
