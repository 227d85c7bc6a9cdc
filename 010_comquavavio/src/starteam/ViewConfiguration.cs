using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
    /// <summary>
    /// The configuration a view shows its items in: the tip (latest revisions), the state at a
    /// point in time, the revisions attached to a label, or the label of a promotion state.
    /// On the wire it is a type code followed by that type's payload, the same codes an item
    /// configuration uses.
    /// </summary>
    public class ViewConfiguration
    {
        private const int CONFIG_TIP = 0;
        private const int CONFIG_TIME = 1;
        private const int CONFIG_LABEL = 3;
        private const int CONFIG_PROMOTION_STATE = 4;

        private int m_type;
        private int m_ID;
        private double m_time;

        private ViewConfiguration(int type, int id, double time)
        {
            m_type = type;
            m_ID = id;
            m_time = time;
        }

        /// <returns> a configuration that shows the latest revision of each item </returns>
        public static ViewConfiguration createTip()
        {
            return new ViewConfiguration(CONFIG_TIP, -1, 0.0);
        }

        /// <returns> a configuration that shows the revisions attached to the given label </returns>
        public static ViewConfiguration createFromLabel(int labelID)
        {
            return new ViewConfiguration(CONFIG_LABEL, labelID, 0.0);
        }

        /// <returns> a configuration that shows the items as they were at the given time </returns>
        public static ViewConfiguration createFromTime(OLEDate time)
        {
            return new ViewConfiguration(CONFIG_TIME, -1, time.getDoubleValue());
        }

        /// <returns> a configuration that follows the label of the given promotion state </returns>
        public static ViewConfiguration createFromPromotionState(int stateID)
        {
            return new ViewConfiguration(CONFIG_PROMOTION_STATE, stateID, 0.0);
        }

        public virtual bool isTip()
        {
            return m_type == CONFIG_TIP;
        }

        public virtual bool isTimeBased()
        {
            return m_type == CONFIG_TIME;
        }

        public virtual bool isLabelBased()
        {
            return m_type == CONFIG_LABEL;
        }

        public virtual bool isPromotionStateBased()
        {
            return m_type == CONFIG_PROMOTION_STATE;
        }

        /// <returns> the label ID of a label-based configuration, or -1 </returns>
        public virtual int getLabelID()
        {
            return isLabelBased() ? m_ID : -1;
        }

        /// <returns> the promotion state ID of a promotion-state-based configuration, or -1 </returns>
        public virtual int getPromotionStateID()
        {
            return isPromotionStateBased() ? m_ID : -1;
        }

        /// <returns> the time of a time-based configuration, or null </returns>
        public virtual OLEDate getTime()
        {
            return isTimeBased() ? new OLEDate(m_time) : null;
        }

        /// <summary>
        /// Writes the type code, then the label or promotion state ID, or the time.
        /// </summary>
        [JavaThrownExceptions("1;java/io/IOException;")]
        internal virtual void writeGuts(Command store)
        {
            store.writeInt(m_type);
            switch (m_type)
            {
                case CONFIG_TIP:
                    break;
                case CONFIG_TIME:
                    store.writeTime(m_time);
                    break;
                case CONFIG_LABEL:
                case CONFIG_PROMOTION_STATE:
                    store.writeInt(m_ID);
                    break;
                default:
                    Assert.internalError("ViewConfiguration.writeGuts(), m_type=" + m_type);
                    break;
            }
        }

        /// <summary>
        /// Reads what writeGuts writes, replacing this configuration.
        /// </summary>
        [JavaThrownExceptions("1;java/io/IOException;")]
        internal virtual void readGuts(Command store)
        {
            m_type = store.readInt();
            m_ID = -1;
            m_time = 0.0;
            switch (m_type)
            {
                case CONFIG_TIP:
                    break;
                case CONFIG_TIME:
                    m_time = store.readTime();
                    break;
                case CONFIG_LABEL:
                case CONFIG_PROMOTION_STATE:
                    m_ID = store.readInt();
                    break;
                default:
                    Assert.internalError("ViewConfiguration.readGuts(), m_type=" + m_type);
                    break;
            }
        }

        public override bool Equals(object obj)
        {
            ViewConfiguration other = obj as ViewConfiguration;
            return other != null && other.m_type == m_type && other.m_ID == m_ID && other.m_time == m_time;
        }

        public override int GetHashCode()
        {
            return m_type ^ (m_ID << 3) ^ m_time.GetHashCode();
        }

        /// <summary>
        /// The text names the kind and its value; cache managers key configurations by it, so two
        /// equal configurations give the same text.
        /// </summary>
        public override string ToString()
        {
            switch (m_type)
            {
                case CONFIG_TIME:
                    return "Time:" + m_time.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                case CONFIG_LABEL:
                    return "Label:" + m_ID;
                case CONFIG_PROMOTION_STATE:
                    return "PromotionState:" + m_ID;
                default:
                    return "Tip";
            }
        }
    }
}
