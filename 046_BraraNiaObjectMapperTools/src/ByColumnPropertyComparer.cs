/*
 * Sorts property maps by their Column string through the non-generic IComparer, so it can be
 * handed to ArrayList.Sort or Array.Sort.
 */
using System.Collections;

namespace BraraNia.ObjectMapper.Tools
{
    public class ByColumnPropertyComparer : IComparer
    {

        public int Compare(object x, object y)
        {

            // Both arguments must implement IPropertyMap, looked up by its full type name;
            // otherwise MissingInterfaceException is thrown before any cast.
            if (x.GetType().GetInterface(typeof(BraraNia.NPersist.Framework.Mapping.IPropertyMap).ToString()) == null)
            {
                throw new BraraNia.NPersist.Framework.MissingInterfaceException("This comparer can only be used for comparing PropertyMap objects!");
            }
            if (y.GetType().GetInterface(typeof(BraraNia.NPersist.Framework.Mapping.IPropertyMap).ToString()) == null)
            {
                throw new BraraNia.NPersist.Framework.MissingInterfaceException("This comparer can only be used for comparing PropertyMap objects!");
            }

            string xColumn = ((BraraNia.NPersist.Framework.Mapping.IPropertyMap)x).Column;
            string yColumn = ((BraraNia.NPersist.Framework.Mapping.IPropertyMap)y).Column;
            // A null Column counts as empty, so null and "" tie; the comparison is ordinal, so
            // "ID" sorts before "Id" because 'D' (68) precedes 'd' (100).
            if (string.CompareOrdinal(xColumn ?? "", yColumn ?? "") < 0)
            {
                return -1;
            }
            else if (string.CompareOrdinal(xColumn ?? "", yColumn ?? "") > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

    }

}
