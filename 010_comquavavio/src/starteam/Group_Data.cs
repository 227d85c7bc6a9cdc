using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using java.lang;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Does not know about its own parent or chilren.
	/// </summary>
	[JavaFlags(32)] internal partial class Group_Data : Cacheable
	{
		internal override int getID()
		{
			return m_ID;
		}
		
		internal virtual System.String getName()
		{
			return m_name;
		}
		
		internal virtual bool isDeleted()
		{
			bool tempVar = true;
			return (m_active ^ tempVar);
		}
		
		/// <summary>
		/// Returns the name of this group data object.
		/// </summary>
		public override System.String ToString()
		{
			return getName();
		}
		
		/// <summary>
		/// Returns a debug friendly String representing this Group_Data object.  The String 
		/// is a human readable listing of this object's member fields.
		/// </summary>
		internal virtual System.String toDebugString()
		{
			// The ID is shown in hex, and " deleted)" is appended when the group is inactive.
			return new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Group_Data: ").append(m_name).ToString()).append(" (id: 0x").ToString()).append(java.lang.Integer.toHexString(m_ID)).ToString()).append((!m_active)?" deleted)":")").ToString();
		} 

		/// <summary>
		/// Compares the ID, name and deleted state of this group data object with those of the passed in object.
		/// </summary>
		public override bool isEqualTo(Cacheable other)
		{
			if (other != null && other is Group_Data)
			{
				Group_Data data = (Group_Data) other;
				// Only the ID, name and deleted state are compared. This instance's name must not
				// be null.
				if (this.getID() != data.getID() || !this.getName().Equals(data.getName()) || this.isDeleted() != data.isDeleted())
                {					
					return false;
				}
				return true;
			}
			return false;
		}
		
		internal Group_Data(int id, System.String name, bool active)
		{
			m_ID = id;
			m_name = name;
			m_active = active;
		}
	}
}
