/*
 * Produces the text of generated ECO code from an NPersist domain map: subclasses implement the
 * conversion, and this base supplies indentation and association naming. Association names are
 * built from a property and its inverse in a fixed order, so both ends of one relationship give
 * the same name. A hashtable passed through the conversion records which short name was claimed by
 * which long name.
 */
using System.Collections;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.ObjectMapper.Tools
{
    public abstract class EcoCodeGenerator
    {

        public string tab;

        public abstract string NPersistToEcoCode (IDomainMap domainMap, ref Hashtable takenAssociationNames);

        public EcoCodeGenerator()
        {
            this.tab = "    ";
        }

        /// <summary>
        /// Adds one tab for every value from 0 up to index inclusive, so index 0 gives one tab and
        /// index 2 gives three; a negative index returns null.
        /// </summary>
        public string GetTabs(int index)
        {
            int tIndex = 0;
            string tPadding = null;
            for (int i = tIndex; i <= index; i++)
            {
                tPadding = tPadding + this.tab;
            }
            return tPadding;
        }

        /// <summary>
        /// Prefers the short name; the long name is used when the short one is held by a different
        /// long name, meaning another association.
        /// </summary>
        protected virtual string GetAssociationName(IPropertyMap propertyMap, Hashtable takenNames)
        {
            string longName = "";
            string shortName = "";

            string associationName = "";
            longName = GetLongAssociationName(propertyMap);
            shortName = GetShortAssociationName(propertyMap);
            if (!(takenNames.ContainsKey(shortName)))
            {
                takenNames.Add(shortName, longName);
                associationName = shortName;
            }
            else
            {
                // A matching long name means this is the other end of the same association, so the
                // short name is reused.
                if (ObjectType.ObjTst(takenNames[shortName], longName, false) == 0)
                {
                    associationName = shortName;
                }
            }
            if (StringType.StrCmp(associationName, "", false) == 0)
            {
                associationName = longName;
            }
            return associationName;
        }

        /// <summary>
        /// Class-qualified variant, e.g. Order.Customer with inverse Customer.Orders gives
        /// "Customer_Orders_Order_Customer".
        /// </summary>
        protected virtual string GetLongAssociationName(IPropertyMap propertyMap)
        {
            IPropertyMap inversePropertyMap = propertyMap.GetInversePropertyMap();
            string propMapName = propertyMap.ClassMap.Name + "_" + propertyMap.Name;
            string invPropMapName;
            string result = "";
            if (inversePropertyMap == null)
            {
                result = propMapName;
            }
            else
            {
                invPropMapName = inversePropertyMap.ClassMap.Name + "_" + inversePropertyMap.Name;
                // Binary comparison picks one order for the pair, so both ends build the same
                // string.
                if (StringType.StrCmp(propMapName, invPropMapName, false) < 0)
                {
                    result = propMapName + "_" + invPropMapName;
                }
                else
                {
                    result = invPropMapName + "_" + propMapName;
                }
            }
            return result;
        }

        protected virtual string GetShortAssociationName(IPropertyMap propertyMap)
        {
            IPropertyMap inversePropertyMap = propertyMap.GetInversePropertyMap();
            string propMapName = propertyMap.Name;
            string invPropMapName;
            string result = "";

            // Without an inverse, the name is just the property name, e.g. "Customer".
            if (inversePropertyMap == null)
            {
                result = propMapName;
            }
            else
            {
                invPropMapName = inversePropertyMap.Name;
                if (StringType.StrCmp(propMapName, invPropMapName, false) < 0)
                {
                    result = propMapName + "_" + invPropMapName;
                }
                else
                {
                    result = invPropMapName + "_" + propMapName;
                }
            }
            return result;
        }

    }
}
