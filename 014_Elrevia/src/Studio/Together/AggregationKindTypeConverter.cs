/*
 * Converts an aggregation kind between the codes kept as values ("0", "1", "2") and the words
 * shown for editing ("none", "aggregate", "composite"). ConvertTo turns a code into its word, and
 * ConvertFrom turns an entered word back into its code, so "aggregate" becomes "1" and back again.
 */
using System;
using System.Globalization;

namespace Elrevia.Studio.Together
{
  public class AggregationKindTypeConverter : StringListTypeConverter
  {
    public override String[] GetValues()
    {
      return new String[] { "0", "1", "2" };
    }

    /// <summary>
    /// Returning true marks the listed codes as the only allowed values, so free text outside them
    /// is not offered.
    /// </summary>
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
        // string.IsInterned yields the pooled literal for text equal to a case, so matching is
        // exact and case-sensitive; "Composite" or unknown text falls through to the base
        // converter.
        switch (string.IsInterned(visibility))
        {
          case "none":
            return "0";
          case "aggregate":
            return "1";
          case "composite":
            return "2";
        }
      }
      return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      String aggregationKind = value as String;
      if (aggregationKind != null && destinationType == typeof(String))
      {
        switch (string.IsInterned(aggregationKind))
        {
          case "0":
            return "none";
          case "1":
            return "aggregate";
          case "2":
            return "composite";
        }
      }

      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
