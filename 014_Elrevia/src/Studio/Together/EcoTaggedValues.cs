using System;
using System.ComponentModel;

namespace Elrevia.Studio.Together
{
  /// <summary>
  /// Exposes the element's tagged values as an expandable node in the property grid.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class EcoTaggedValues : TgElement
  {
    public EcoTaggedValues(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
      : base(element)
    {
    }

    /// <summary>
    /// Returns the named value as a boolean, false when it is not set
    /// </summary>
    public Boolean GetEcoBoolValue(String name)
    {
      return GetEcoBoolValue(name, false);
    }

    /// <summary>
    /// Returns the named value as a boolean, the default when it is not set
    /// </summary>
    public Boolean GetEcoBoolValue(String name, Boolean defaultValue)
    {
      String val = GetStringValue(name);
      if (val != null)
      {
        // Case-insensitive, so "TRUE" reads as true. Any other set text, including "yes", reads as
        // false rather than as the default.
        return String.Compare(val, "true", true) == 0;
      }

      return defaultValue;
    }

    /// <summary>
    /// Stores a boolean as the named value
    /// </summary>
    public void SetEcoBoolValue(String name, Boolean value)
    {
      // Always writes an explicit "false", so a value that was once set never falls back to the
      // default afterwards.
      if (value == true)
      {
        SetStringValue(name, "true");
      }
      else
      {
        SetStringValue(name, "false");
      }
    }
  }
}
