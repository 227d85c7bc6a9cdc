/*
 * Converts between the Java OLEDate type and System.DateTime and keeps both forms after
 * construction, so each implicit operator only reads a field. A null OLEDate and DateTime.MinValue
 * stand in for each other: neither is converted, and each maps to the other on the way out.
 */
using System;

namespace Elrevia.StarTeam.Util
{
    public class OLEDateAdapter
    {
        private com.quavavio.util.OLEDate m_in = null;
        private DateTime m_out = DateTime.MinValue;
        public OLEDateAdapter (com.quavavio.util.OLEDate impl)
        {
            m_in = impl;
            if (impl != null)
            {
                m_out = ToDateTime(impl);
            }
        }

        public OLEDateAdapter (DateTime impl)
        {
            m_out = impl;
            if (impl != DateTime.MinValue)
            {
                m_in = ToOLEDate(impl);
            }
        }

        public static implicit operator com.quavavio.util.OLEDate ( OLEDateAdapter arg)
        {
            if (arg == null) return null;
            return arg.m_in;
        }

        public static implicit operator DateTime ( OLEDateAdapter arg)
        {
            if (arg == null) return DateTime.MinValue;
            return arg.m_out;
        }

        private static DateTime ToDateTime(com.quavavio.util.OLEDate oleDate) {
            // FromOADate reads the double as days since 30 December 1899. For example, 1.5 becomes
            // 31 December 1899 at noon.
            return DateTime.FromOADate(oleDate.getDoubleValue());
        }

        private static com.quavavio.util.OLEDate ToOLEDate(DateTime dateTime) {
            return new com.quavavio.util.OLEDate(dateTime.ToOADate());
        }

        /// <summary>
        /// Converted once, when the type is initialized, from the Java constant through a new
        /// adapter and its DateTime operator.
        /// </summary>
        public static DateTime CURRENT_SERVER_TIME = new OLEDateAdapter(com.quavavio.util.OLEDate.CURRENT_SERVER_TIME);
    }
}
