/*
 * Converts a member visibility between the codes kept as values and the names shown for editing:
 * "0" public, "1" familyOrAssembly, "2" protected, "3" assembly, "4" private. GetValues lists the
 * codes in the order public, protected, private, familyOrAssembly, assembly rather than in numeric
 * order, and the list is exclusive, so only these five are offered.
 */
using System;
using System.Globalization;

namespace Elrevia.Studio.Together
{
  public class VisibilityTypeConverter : StringListTypeConverter
  {
    public override String[] GetValues()
    {
      return new String[] {"0", "2", "4", "1", "3"};
    }

    public override Boolean GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
    {
      if (sourceType == typeof(String))
      {
        return true;
      }
      else
      {
        return base.CanConvertFrom(context, sourceType);
      }
    }

    public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      String visibility = value as String;
      if (visibility != null)
      {
        // Matching is exact and case-sensitive; text such as "Public" matches no case and goes to
        // the base converter.
        switch (string.IsInterned(visibility))
        {
          case "public":
            return "0";
          case "familyOrAssembly":
            return "1";
          case "protected":
            return "2";
          case "assembly":
            return "3";
          case "private":
            return "4";
        }
      }
      return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      String visibility = value as String;
      // Only string codes bound for a string target are translated; for example "3" becomes
      // "assembly", while any other value or target type is left to the base.
      if (visibility != null && destinationType == typeof(String))
      {
        switch (string.IsInterned(visibility))
        {
          case "0":
            return "public";
          case "1":
            return "familyOrAssembly";
          case "2":
            return "protected";
          case "3":
            return "assembly";
          case "4":
            return "private";
        }
      }

      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
