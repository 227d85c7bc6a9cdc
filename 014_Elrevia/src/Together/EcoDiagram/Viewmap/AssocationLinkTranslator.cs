/*
 * Translates between an association's @label property and the text shown on the diagram, where a
 * leading slash marks a derived association and is stored as the tagged value "derived".
 */
using System;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.EcoDiagram.Viewmap
{
  public class AssocationLinkTranslator
  {
    public static String getDisplayString(Reference reference)
    {
      String text = reference.getEntity().getPropertyValue("@label");
      if (GetTaggedValue(reference, "derived") == "true")
      {
        text = "/" + text;
      }
      return text;
    }

    public static void parseDisplayString(String display, Reference reference,
                                         IDiagramOptions options)
    {
      // For example, "/owner" sets derived to "true" and stores "owner" as the label, while
      // "owner", an empty string or null sets derived to "false" and stores the text as given.
      bool derived = !string.IsNullOrEmpty(display) && display[0] == '/';
      if (derived)
      {
        display = display.Substring(1);
        SetTaggedValue(reference, "derived", "true");
      }
      else
      {
        SetTaggedValue(reference, "derived", "false");
      }
      reference.getEntity().setPropertyValue("@label", display);
    }

    private static string GetTaggedValue(Reference reference, string name)
    {
      return reference.getPropertyValue("[TV]" + name);
    }

    private static void SetTaggedValue(Reference reference, string name, string value)
    {
      reference.getEntity().setPropertyValue("[TV]" + name, value);
    }
  }
}
