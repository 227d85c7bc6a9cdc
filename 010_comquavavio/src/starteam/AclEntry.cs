namespace com.quavavio.starteam
{
	using System;
	using System.ComponentModel;
	using com.ms.vjsharp.lang;
	
	/// <summary>
	/// An access control entry.
	///
	/// <para>
	/// Consists of a group ID or user ID, a collection of permissions, and allowance or
	/// denial of those permissions.
	/// </para>
	/// </summary>
	public class AclEntry
	{
		private int m_flags;
		
		private int m_id;
		
		private int m_perms;
		
		/// <summary>
		/// Create an ACE which applies to a number of permissions for a specific user or group ID.
		/// </summary>
		/// <param name="id">the user or group ID to whom the ACE applies</param>
		/// <param name="isGranted">
		/// true if the ACE grants permission;
		/// false if the ACE denies permissions
		/// </param>
		public AclEntry(int id, bool isGranted)
		{
			// Flag bit 2 means granted and bit 1 means denied; the constructor sets exactly one of
			// them and starts with no permissions.
			this.initFields();
			m_id = id;
			m_flags = 0;
			if (isGranted)
			{
				m_flags |= 2;
			}
			else
			{
				m_flags |= 1;
			}
			m_perms = 0;
		}
		
		/// <summary>
		/// Get the user or group ID to whom this ACE applies.
		///
		/// <para>
		/// Also, see isGroupID().
		/// </para>
		/// </summary>
		/// <returns>the user or group ID to whom this ACE applies</returns>
		public virtual int getID()
		{
			return m_id;
		}
		
		/// <summary>
		/// Return true if the ID set on this ACE is a group ID rather than a
		/// user ID.
		/// </summary>
		public virtual bool isGroupID()
		{
			int result;
			// The sign bit of the ID marks a group, so any negative ID is treated as a group ID.
			if ((System.Int32.MinValue & m_id) == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}
		
		/// <summary>
		/// Set the granted/denied bit for this ACE.
		///
		/// <para>
		/// Do not call this method if you intend to use this ACE as a rights
		/// specification.
		/// </para>
		///
		/// <para>
		/// Convenience method.  ACE's set ID or groupID.
		/// </para>
		/// </summary>
		/// <param name="value">
		/// true to grant these permissions;
		/// false to deny these permissions
		/// </param>
		public virtual void setGranted(bool value)
		{
			if (value)
			{
				m_flags |= 2;
				// -2 clears bit 1, so only the granted bit stays set; likewise -3 below clears bit
				// 2 and leaves only the denied bit.
				m_flags &= - 2;
			}
			else
			{
				m_flags |= 1;
				m_flags &= - 3;
			}
		}
		
		/// <summary>
		/// True if this ACE allows these permissions.
		///
		/// <para>
		/// Do not call this method if you intend to use this ACE as a rights
		/// specification.
		/// </para>
		///
		/// <para>
		/// Convenience method.  ACE's set ID or groupID.
		/// </para>
		/// </summary>
		/// <returns>true if this ACE grants these permissions</returns>
		public virtual bool isGranted()
		{
			int result;
			if ((m_flags & 2) == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}
		
		/// <summary>
		/// Get the permissions given or denied by this entry.
		/// </summary>
		/// <returns>the union of all permissions</returns>
		public virtual int getPermissionFlags()
		{
			return m_perms;
		}
		
		/// <summary>
		/// Add a set of permissions to this entry.
		/// 
		/// <para>
		/// Permissions should be specified using one of the content-specific AccessRights
		/// classes in the core.  i.e., FileAccessRights.ADD_REVISION_RIGHTS, etc.
		/// </para>
		/// </summary>
		/// <param name="permission">permission
		///  to add</param>
		public virtual void  addPermission(int permission)
		{
			m_perms |= permission;
		}
		
		/// <summary>
		/// Remove a set of permissions from this entry.
		/// 
		/// <para>
		/// Permissions should be specified using one of the content-specific AccessRights
		/// classes in the core.  i.e., FileAccessRights.ADD_REVISION_RIGHTS, etc.
		/// </para>
		/// </summary>
		/// <param name="permission">permission
		///  to remove</param>
		public virtual void  removePermission(int permission)
		{
			// XOR with -1 is bitwise NOT, so only the given bits are cleared; for example, 7 minus
			// 2 gives 5.
			m_perms &= permission ^ - 1;
		}
		
		/// <summary>
		/// True if this ACE lists a specific permission.
		/// 
		/// <para>
		/// This is different from whether it's allowed or denied (though if a group
		/// doesn't have permission at all, it's technically denied.)
		/// </para>
		/// 
		/// <para>
		/// hasPermission(x) == !((getPermissionFlags() &amp; x) == 0) 
		/// 
		/// </para>
		/// </summary>
		/// <param name="permission">
		/// a permission to test
		/// </param>
		/// <returns>
		/// true if these permissions exist in this ACE
		/// </returns>
		public virtual bool  hasPermission(int permission)
		{
			int result;
			if ((m_perms & permission) == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}
		
		//========================================
		// Conversion between high-level class and pickle.
		//========================================
		internal static AclEntry createFrom(com.quavavio.starteam.vts.pickle.ACE raw)
		{
			// The constructor's grant flag is then overwritten by the raw flags, so whatever flag
			// bits the pickle carries are kept exactly.
			AclEntry r = new AclEntry(raw.m_id, true);
			r.m_flags = raw.m_flags;
			r.m_id = raw.m_id;
			r.m_perms = raw.m_rights;
			return r;
		}
		
		internal virtual com.quavavio.starteam.vts.pickle.ACE createRaw()
		{
			return new com.quavavio.starteam.vts.pickle.ACE(m_id, m_perms, m_flags);
		}
		
		internal static AclEntry[] fromRaw(com.quavavio.starteam.vts.pickle.ACE[] list)
		{
			AclEntry[] result;
			// Null input stays null, so "no ACL" survives conversion in both directions instead of
			// becoming an empty array.
			if (list == null)
			{
				return null;
			}
			int len = list.Length;
			int i;
            result = new AclEntry[len];
			for (i = 0; i < len; i++)
			{
				result[i] = createFrom(list[i]);
			}
			return result;
		}
		
		internal static com.quavavio.starteam.vts.pickle.ACE[] toRaw(AclEntry[] list)
		{
			com.quavavio.starteam.vts.pickle.ACE[] result;
			if (list == null)
			{
				return null;
			}
			int len = list.Length;
			int i;
            result = new com.quavavio.starteam.vts.pickle.ACE[len];
			for (i = 0; i < len; i++)
			{
				result[i] = list[i].createRaw();
			}
			return result;
		}
		
		/// <summary>
		/// Metadata initialization method.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
        {
            m_flags = 0;
            m_id = -1;
            m_perms = 0;
		}
		
		/// <summary>
		/// Metadata cloning method.
		/// </summary>
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <summary>
		/// Metadata toString() method.
		/// </summary>
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
