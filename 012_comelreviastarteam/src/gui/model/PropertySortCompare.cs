/*
 * Orders properties by their SDK display names for use as a SortCompare.
 */
using System;
using com.elrevia.starteam.gui.util;
using com.quavavio.starteam;
using com.quavavio.util;

namespace com.elrevia.starteam.gui.model
{
    public class PropertySortCompare : com.quavavio.util.SortCompare
	{
		private static java.text.Collator m_collator;

        public virtual int compare(object a, object b)
        {
            return compareProperties(a, b);
        }

        public static int compareProperties(object a, object b)
        {
            if (a is com.quavavio.starteam.Property && b is com.quavavio.starteam.Property)
            {
                com.quavavio.starteam.Property p1 = (com.quavavio.starteam.Property)a;
                com.quavavio.starteam.Property p2 = (com.quavavio.starteam.Property)b;
                string myName = SDKDisplayNames.getPropertyDisplayName(p1);
                string yourName = SDKDisplayNames.getPropertyDisplayName(p2);
                // Uses the shared collator when one is set; otherwise it compares lowercased names
                // ordinally. Arguments that are not both properties compare as equal (0).
                if (m_collator != null)
                    return m_collator.compare(myName, yourName);
                return string.CompareOrdinal(myName.ToLower(), yourName.ToLower());
            }
            return 0;
        }

	}
}
