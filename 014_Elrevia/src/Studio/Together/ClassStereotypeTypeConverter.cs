/*
 * Supplies the fixed list of class stereotype names, headed by an empty entry and sorted in
 * ordinal character order, which is why "IDL" comes before the lowercase names.
 */
using System;


namespace Elrevia.Studio.Together
{
  public class ClassStereotypeTypeConverter : StringListTypeConverter
  {
    public override String[] GetValues()
    {
      return new String[] 
      {
        "",
        "IDL",
        "abstractfactory",
        "actor",
        "boundary",
        "container",
        "control",
        "description",
        "entity",
        "enumeration",
        "exception",
        "factory",
        "implementationClass",
        "interface",
        "metaclass",
        "mi-detail",
        "moment-interval",
        "party",
        "place",
        "plug-in-point",
        "powertype",
        "process",
        "role",
        "stereotype",
        "struct",
        "thing",
        "thread",
        "type",
        "union",
        "utility",
        "visitor",
      };
    }
  }
}
