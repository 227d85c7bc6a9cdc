/*
 * Supplies the fixed list of link stereotype names, headed by an empty entry and sorted in ordinal
 * order, with no conversion overrides, unlike the visibility converter.
 */
using System;


namespace Elrevia.Studio.Together
{
  public class LinkStereotypeTypeConverter : StringListTypeConverter
  {
    public override String[] GetValues()
    {
      return new String[]
      {
        "",
        "access",
        "becomes",
        "bind",
        "call",
        "compilation",
        "derive",
        "friend",
        "import",
        "include",
        "information",
        "instanceOf",
        "instantiate",
        "powertype",
        "refine",
        "run-time",
        "send",
        "supports",
        "trace",
        "use",
      };
    }
  }
}
