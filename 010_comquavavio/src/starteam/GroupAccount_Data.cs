/*
 * Holds the stored fields of one group account: ID, parent ID, rights bit flags, name, description
 * and an active flag. InitBlock starts with -1 for both ID and parent ID. read and write move the
 * same five fields to and from a Command in the same order; the active flag is not among them.
 * isEqualTo compares those five fields and ignores the active flag.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	[JavaFlags(32)] internal partial class GroupAccount_Data : Cacheable
	{
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
		private void InitBlock()
		{
			m_id = -1;
			m_rights = 0;
			m_name = "";
			m_description = "";
			m_parentID = -1;
			m_active = true;
		}

		internal virtual bool isNew()
		{
			// An ID of -1, as set by InitBlock, marks data not yet stored on the server.
			return (m_id == -1) ? true : false;
		}
		
		
		internal virtual bool isDeleted()
		{
			bool tempVar = true;
			// XOR with true negates m_active, so deleted means inactive.
			return (m_active ^ tempVar);
		}
		
		
		internal virtual void  setDeleted(bool bDeleted)
		{
			bool tempVar = true;
			m_active = bDeleted ^ tempVar;
		}
		
		
		internal override int getID()
		{
			return m_id;
		}
		
		internal virtual void  setID(int id)
		{
			m_id = id;
		}
		
		internal virtual System.String getName()
		{
			return m_name;
		}
		
		internal virtual void  setName(System.String name)
		{
			m_name = name;
		}
		
		internal virtual System.String getDescription()
		{
			return m_description;
		}
		
		internal virtual void  setDescription(System.String description)
		{
			m_description = description;
		}
		
		internal virtual int getParentID()
		{
			return m_parentID;
		}
		
		internal virtual void  setParentID(int parentID)
		{
			m_parentID = parentID;
		}
		
		internal virtual int getPermissionsFlags()
		{
			return m_rights;
		}
		
		internal virtual bool hasPermission(int permission)
		{
			// True when at least one bit of permission is also set in m_rights; e.g. rights 4 and
			// permission 6 give 4 & 6 = 4, so true.
			return ((m_rights & permission) == 0)?false:true;
		}
		
		internal virtual void  addPermission(int permission)
		{
			m_rights |= permission;
		}
		
		internal virtual void  removePermission(int permission)
		{
			// permission ^ -1 is the bitwise complement, so only those bits are cleared; e.g.
			// rights 7 with permission 2 leaves 5.
			m_rights &= permission ^ -1;
		}
		
		internal virtual bool isBuiltin()
		{
			// Clearing the sign bit makes 0, 1, 2 and their sign-bit-set forms built in; -1 masks
			// to int.MaxValue, so new data is not built in.
			int uID = m_id & int.MaxValue;
			if (uID == 0 || uID == 1 || uID == 2)
				return true;
			return false;
		}
		
		
		internal virtual void  read(com.quavavio.starteam.vts.comm.Command store)
		{
			// Field order must stay identical to write.
			m_id = store.readInt();
			m_parentID = store.readInt();
			m_rights = store.readInt();
			m_name = store.readString();
			m_description = store.readString();
		}
		
		internal virtual void  write(com.quavavio.starteam.vts.comm.Command store)
		{
			store.writeInt(m_id);
			store.writeInt(m_parentID);
			store.writeInt(m_rights);
			store.writeString(m_name);
			store.writeString(m_description);
		}

		/// <summary>
		/// Compares the underlying data in this instance of GroupAccount_Data object with that in the passed in object.
		/// </summary>
		public override bool isEqualTo(Cacheable other)
		{
			if (other != null && other is GroupAccount_Data)
			{
				GroupAccount_Data data = (GroupAccount_Data) other;
				if (this.getID() != data.getID() || this.getParentID() != data.getParentID() || this.getPermissionsFlags() != data.getPermissionsFlags() || !this.getName().Equals(data.getName()) || !this.getDescription().Equals(data.getDescription()))
                {
					return false;
				}
				return true;
			}
			return false;
		}
		
		internal GroupAccount_Data()
		{
			InitBlock();
		}
	}
}
