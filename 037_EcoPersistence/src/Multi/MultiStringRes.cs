/*
 * Supplies localized message strings for the multi-database persistence code, each looked up by
 * key through StringResources with this type as owner; sNoDatabaseWithName inserts its argument
 * into the looked-up pattern using invariant culture.
 */
using Eco.Globalization;
using System.Globalization;

namespace Eco.Persistence.Multi
{
  public sealed class MultiStringRes : StringResources
  {
    internal static string InternalGetString(string key)
    {
      return StringResources.GetString(typeof(MultiStringRes), key);
    }
			    
    public static string sConnectionDoesntSupportInterface
    {
      get
      {
        return MultiStringRes.InternalGetString("sConnectionDoesntSupportInterface");
      }
    }

    public static string sNoDatabaseWithName(object param0)
    {
      return string.Format(CultureInfo.InvariantCulture, MultiStringRes.InternalGetString("sNoDatabaseWithName"), new object[] { param0});
    }

  }
}
