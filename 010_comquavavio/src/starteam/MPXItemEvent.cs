using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.elrevia.starteam.xml;
using StringBuffer = java.lang.StringBuffer;

namespace com.quavavio.starteam
{
    /// <summary>
    /// Class for handling item events.
    /// </summary>
    internal class MPXItemEvent : MPXPropertiesEvent
    {
        /// <summary>
        /// class ID of the affected object
        /// </summary>
        private int m_classID;

        /// <summary>
        /// object ID of the affected object
        /// </summary>
        private int m_objectID;

        /// <summary>
        /// Item ID of the event.
        /// </summary>
        private int m_itemID;

        /// <summary>
        /// Construct MPXItemEvent.
        /// </summary>
        /// <param name="msg">
        /// byte array of UTF-8 encoded XML. </param>
        /// <exception>
        /// MPXException
        /// if the event cannot be parsed. </exception>
        [JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
        internal MPXItemEvent(sbyte[] msg)
            : base(msg)
        {
            InitInstanceFields();
            // The Item element and the Object element are both required, and properties from each
            // are merged by successive parseProperties calls.
            XMLElement element = getRequiredElement(m_eventData, "Item");
            // Parse failures surface as MPXException from the constructor.
            m_itemID = getRequiredInteger(element, "ItemID");
            XMLElement props = getElement(element, "Properties");
            parseProperties(props);

            element = getRequiredElement(m_eventData, "Object");
            m_classID = getRequiredInteger(element, "ClassID");
            m_objectID = getRequiredInteger(element, "ObjectID");
            props = getElement(element, "Properties");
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

        /// <summary>
        /// Get item id of object
        /// </summary>
        /// <returns> item id </returns>
        public virtual int getItemID()
        {
            return m_itemID;
        }

        public override String ToString()
        {
            return new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(base.ToString()).append(" (").ToString()).append(getItemID()).ToString()).append(", ").ToString()).append(getObjectID()).ToString()).append(")").ToString();
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
        private void InitInstanceFields()
        {
            // The value -1 marks an id as not yet parsed; a successful constructor always replaces
            // all three.
            m_classID = - 1;
            m_objectID = - 1;
            m_itemID = - 1;
        }

    }
}
