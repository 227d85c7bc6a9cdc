using System;
namespace com.quavavio.starteam
{
	
	/// <summary> This class is used to identify the user or group that a user or group event in
	/// the security log refers to.
	/// </summary>
	public class UserGroupSecLogID
	{
        /// <summary>
        /// Only used to run field setup; outside code cannot create an empty identifier.
        /// </summary>
        private UserGroupSecLogID()
		{
            UserGroupSecLogID self = this;
            self.initFields();
		}
		
		/// <summary> The constructor for a new <code>UserGroupSecLogID</code> instance.</summary>
		/// <param name="userGroupID">
		/// the ID of the user or group
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]
		internal UserGroupSecLogID(int userGroupID)
		{
            UserGroupSecLogID self = this;
            self.initFields();
			m_userGroupID = userGroupID;
		}
		
		/// <summary> Returns the ID of the user or group identified by this object.</summary>
		public virtual int getUserGroupID()
		{
			return m_userGroupID;
		}
		
		/// <summary> Two identifiers are equal when they name the same user or group ID.</summary>
		public override bool Equals(System.Object obj)
		{
			UserGroupSecLogID other = obj as UserGroupSecLogID;
			return other != null && other.m_userGroupID == m_userGroupID;
		}
		
		public override int GetHashCode()
		{
			return m_userGroupID;
		}
		
		public override System.String ToString()
		{
			// Formats as "userGroupID: 7" for ID 7.
			return "userGroupID: " + m_userGroupID;
		}
		
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  initFields()
		{
			// -1 marks a user or group ID that was not supplied.
			m_userGroupID = - 1;
		}
		
		private int m_userGroupID;
	}
}
