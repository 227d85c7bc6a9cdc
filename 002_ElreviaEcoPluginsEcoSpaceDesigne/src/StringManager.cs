/*
 * Looks up a resource string for an owner object by key, and returns an empty string instead of
 * any exception the lookup throws.
 */
namespace Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins
{
	/// <summary>
	/// Summary description for StringManager.
	/// </summary>
    public class StringManager
    {
        public static string GetString(object owner, string key)
        {
            try
            {
                return global::Eco.Globalization.ResManager.GetString(owner, key);
            }
            catch
            {
                return "";
            }
        }
    }
}
