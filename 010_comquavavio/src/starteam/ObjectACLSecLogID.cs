using System;
namespace com.quavavio.starteam
{
	
	/// <summary> This class is used to uniquely identify an item in the type-based
	/// security engine.
	/// </summary>
	/// <seealso cref="ServerLog.getCurrentItem">
	/// </seealso>
	public class ObjectACLSecLogID
	{
        /// <summary>
        /// Only used to run field setup; outside code cannot create an empty identifier.
        /// </summary>
        private ObjectACLSecLogID()
		{
            ObjectACLSecLogID self = this;
            self.initFields();
		}
		
		/// <summary> The constructor for a new <code>ObjectACLSecLogID</code> instance.</summary>
		/// <param name="classID">
		/// the type ID of the item
		/// </param>
		/// <param name="objectID">
		/// the object ID of the item
		/// </param>
		/// <seealso cref="getClassID">
		/// </seealso>
		/// <seealso cref="getObjectID">
		/// </seealso>
        [com.ms.vjsharp.cor.JavaFlags(0)]

		internal ObjectACLSecLogID(int classID, int objectID)
		{
            ObjectACLSecLogID self = this;
            self.initFields();


			m_classID = classID;
			m_objectID = objectID;
		}
		
		/// <summary> Returns the type ID of the item uniquely identified by this object.</summary>
		public virtual int getClassID()
		{
			return m_classID;
		}
		
		/// <summary> Returns the object ID of the item uniquely identified by this object.</summary>
		public virtual int getObjectID()
		{
			return m_objectID;
		}
		
		public override System.String ToString()
		{
			// Formats as "classID: 5, objectID: 9" for classID 5 and objectID 9.
			return "classID: " + m_classID + ", objectID: " + m_objectID;
		}
		
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]

		private void  initFields()
		{
			// -1 marks a type or object ID that was not supplied.
			m_classID = - 1;
			m_objectID = - 1;
		}
		
		
		private int m_objectID;
		private int m_classID;
	}
}
