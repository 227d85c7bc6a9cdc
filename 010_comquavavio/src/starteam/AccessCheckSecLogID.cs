namespace com.quavavio.starteam
{
	using System.ComponentModel;
	using com.ms.vjsharp.lang;
	
	/// <summary>
	/// This class is used to identify an object in the context of the
	/// Check Permissions for Multiple Objects API call.
	/// </summary>
	public class AccessCheckSecLogID
	{
		/// <summary>
		/// The type ID of the object.
		/// </summary>
		internal int m_classID;
		/// <summary>
		/// The object ID of the object with type <code>m_classID</code>.
		/// </summary>
		internal int m_objectID;
		
		/// <summary>
		/// Create an empty object ID.
		///
		/// <para>
		/// Created empty ID's must be populated with appropriate values by the
		/// caller.
		/// </para>
		/// </summary>
		private AccessCheckSecLogID()
		{
			this.initFields();
		}
		
		/// <summary>
		/// Create an object ID which uniquely identifies an object in a StarTeam repository.
		/// </summary>
		internal AccessCheckSecLogID(int classID, int objectID)
		{
			// Sets both IDs to -1 first, so a field the caller never assigns still reads as -1
			// rather than zero.
			this.initFields();
			m_classID = classID;
			m_objectID = objectID;
		}
		
		/// <summary>
		/// Get the type of the object identified by this secLogID.
		/// </summary>
		public virtual int getClassID()
		{
			return m_classID;
		}
		
		/// <summary>
		/// Get the object ID of the object identified by this secLogID.
		/// </summary>
		public virtual int getObjectID()
		{
			return m_objectID;
		}
		
		/// <summary>
		/// Return the informative ID string for this ID.
		/// </summary>
		public override string ToString()
		{
			// Produces text of the form "classID: 5, objectID: 12" for class 5 and object 12.
			return new System.Text.StringBuilder(new System.Text.StringBuilder(new System.Text.StringBuilder("classID: ").Append(m_classID).ToString()).Append(", objectID: ").ToString()).Append(m_objectID).ToString();
		}
		
		/// <summary>
		/// Metadata initialization method.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			// -1 marks an ID that was never filled in; the private constructor relies on the
			// caller to overwrite both fields.
			m_classID = - 1;
			m_objectID = - 1;
		}
		
		/// <summary>
		/// Metadata cloning method.
		/// </summary>
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
