using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.elrevia.starteam.xml;
using StringBuffer = java.lang.StringBuffer;

namespace com.quavavio.starteam
{
    /// <summary>
    /// Class for handling server object events.
    /// </summary>
    public class MPXObjectEvent : MPXPropertiesEvent
    {
        // convenience fields for verb matching
        [JavaFlags(25)]
        public static string VERB_REVISION_CHANGED = StarTeamConstants.EventXML.VERB_REVISION_CHANGED;

        /// <summary>
        /// class ID of the affected object
        /// </summary>
        private int m_classID;

        /// <summary>
        /// object ID of the affected object
        /// </summary>
        private int m_objectID;

        /// <summary>
        /// Construct MPXObjectEvent.
        /// </summary>
        /// <param name="msg">
        /// byte array of UTF-8 encoded XML. </param>
        /// <exception>
        /// MPXException
        /// if the event cannot be parsed. </exception>
        [JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
        internal MPXObjectEvent(sbyte[] msg)
            : base(msg)
        {
            InitInstanceFields();
            // The Object element, its ClassID and ObjectID are required, while Properties is
            // optional.
            XMLElement element = getRequiredElement(m_eventData, "Object");
            m_classID = getRequiredInteger(element, "ClassID");
            m_objectID = getRequiredInteger(element, "ObjectID");
            XMLElement props = getElement(element, "Properties");
            parseProperties(props);
            dump();
        }

        /// <summary>
        /// Get class id of object
        /// </summary>
        /// <returns> class id </returns>
        public virtual int getClassID()
        {
            return m_classID;
        }

        /// <summary>
        /// Get object id of object
        /// </summary>
        /// <returns> object id </returns>
        public virtual int getObjectID()
        {
            return m_objectID;
        }

        public override string ToString()
        {
            return new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(base.ToString()).append(" (").ToString()).append(getObjectID()).ToString()).append(")").ToString();
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
        private void InitInstanceFields()
        {
            // The value -1 stays only if construction fails partway.
            m_classID = - 1;
            m_objectID = - 1;
        }

    }
}
