namespace com.quavavio.starteam
{
	using System;
	using System.ComponentModel;
	using com.ms.vjsharp.lang;
	using java.util;
	
	/// <summary>
	/// Works out effective access from group privileges, ownership and access lists, and caches its
	/// results until refresh() or discard() is called.
	/// </summary>
	public class AccessRightsManager
	{
		/// <summary>
		/// Sentinel placed in the container cache to record "no ACL anywhere up the chain", so a
		/// null lookup can still mean "not cached yet".
		/// </summary>
		private static EffectiveACE[] NO_ACL;
		
		private Server m_server;
		
		private SystemPolicy m_policy;
		
		private EffectiveACE[] m_ACLForPrivileges;
		
		private java.util.Hashtable m_containerAclCache;
		
		private java.util.Hashtable m_userAccessLists;
		
		/// <summary>
		/// Creates an AccessRightsManager for the given server.
		/// </summary>
		public AccessRightsManager(Server s)
		{
			this.initFields();
			m_server = s;
		}
		
		/// <summary>
		/// Causes the manager to discard cached permission information and
		/// rebuild it the next time it's needed.  Call refresh() after any
		/// change has been made to the security system of the server.
		/// </summary>
		public virtual void  refresh()
		{
			discard();
		}
		
		/// <summary>
		/// Causes the manager to discard all known information.
		/// </summary>
		public virtual void  discard()
		{
			// Every cache is rebuilt lazily, so clearing the fields is enough to force a full
			// recompute on next use.
			m_policy = null;
			m_ACLForPrivileges = null;
			m_containerAclCache = null;
			m_userAccessLists = null;
		}
		
		/// <summary>
		/// Gets the list of "effective" access control entries for an object.
		/// </summary>
		public virtual EffectiveACE[] getEffectiveACL(ISecurable obj)
		{
			Vector acl = new Vector();
			
			// Put privilege acl's first, so anyone granted privileges
			// will win out.
			addACEsForPrivileges(acl);
			
			// Put ownership acl's second, so the owner overrides any subsequent
			// deny for him.
			if (obj is ISecurableObject)
			{
				addACEForOwner((ISecurableObject) obj, acl);
			}
			
			// Object and container entries come after the privilege and owner entries, because the
			// first matching entry for a right decides it.
			addACEsForACL(obj, acl);
			EffectiveACE[] result;
			int len = acl.size();
			result = new EffectiveACE[len];
			acl.copyInto((object[]) result);
			return result;
		}
		
		/// <summary>
		/// Gets the list of "effective" access control entries for a container.
		/// </summary>
		public virtual EffectiveACE[] getEffectiveContainerACL(ISecurableContainer container, com.quavavio.starteam.Type type)
		{
			Vector acl = new Vector();
			
			// Put privilege acl's first, so anyone granted privileges
			// will win out.
			addACEsForPrivileges(acl);
			addACEsForACL(container, type, acl);
			EffectiveACE[] result;
			int len = acl.size();
			result = new EffectiveACE[len];
			acl.copyInto((object[]) result);
			return result;
		}
		
		/// <summary>
		/// Append these ACE's to ACEs for all users in the admininistration.
		/// </summary>
		private void  addACEsForPrivileges(Vector ACEs)
		{
			if (m_ACLForPrivileges == null)
			{
				// This vector will be discarded -- only the array derived from it
				// will be cached and kept around in a member.
				Vector acl = new Vector();
				// With group privileges switched off by policy, an empty array is still cached, so
				// the policy is not consulted again until discard().
				if (getPrivilegesEnabled())
				{
					com.quavavio.starteam.GroupAccount[] accounts = m_server.getAdministration().getGroupAccounts();
					for (int i = 0, limit = accounts.Length; i < limit; i++)
					{
						com.quavavio.starteam.GroupAccount account = accounts[i];
						
						// Groups with no permissions get no ACE's.
						if (account.getPermissionsFlags() != 0)
						{
							acl.addElement(EffectiveACE.forGroupPrivileges(m_server, account));
						}
					}
				}
                EffectiveACE[] ace;
                int len = acl.size();
                ace = new EffectiveACE[len];
				// The array is assigned before it is filled; the fill happens straight away in the
				// same call.
				m_ACLForPrivileges = ace;
				acl.copyInto((object[]) m_ACLForPrivileges);
			}
			
			// Copy cached ACE array into output Vector.
			addAll(m_ACLForPrivileges, ACEs);
		}
		
		/// <summary>
		/// Adds all ACE's in one array to a growable array.
		/// </summary>
        private void addAll(EffectiveACE[] ACL, Vector ACEs)
        {
            // A null array adds nothing, matching the "no ACL" result of the lookup helpers.
            if (ACL != null)
            {
                for (int len = ACL.Length, i = 0; i < len; i++)
                {
                    ACEs.addElement(ACL[i]);
                }
            }
        }
		
		/// <summary>
		/// Append this ACE to ACEs for ownership.
		/// </summary>
		private void  addACEForOwner(ISecurableObject obj, Vector ACEs)
		{
			if (getOwnershipEnabled())
			{
				EffectiveACE ownerAce = EffectiveACE.forOwner(m_server, obj.getOwner(), obj);
				ACEs.addElement(ownerAce);
			}
		}
		
		/// <summary>
		/// Append these ACE's to ACEs for the ACL of this object.
		/// </summary>
		private void  addACEsForACL(com.quavavio.starteam.ISecurable object_Renamed, Vector ACEs)
		{
			// The object's own ACL wins; the container-level ACL for the object's type is used
			// only when the object has none, and a missing-ACL entry is added only when neither
			// exists.
			if (!addACEsForObjectLevelACL(object_Renamed, ACEs) && !addACEsForContainerLevelACL(object_Renamed.getParentContainer(), object_Renamed.getType(), ACEs))
			{
				addACEforMissingACL(ACEs);
				return ;
			}
			
			// Add a final "missing" ACE that identifies what rights are not
			// covered by the rights explicitly specified above
			addImpliedACE(object_Renamed, ACEs);
		}
		
		/// <summary>
		/// Append these ACE's to ACEs for the ACL of this container.
		/// </summary>
		private void  addACEsForACL(ISecurableContainer container, com.quavavio.starteam.Type type, Vector ACEs)
		{
			if (!addACEsForContainerLevelACL(container, type, ACEs))
			{
				addACEforMissingACL(ACEs);
				return ;
			}
			
			// Add a final "missing" ACE that identifies what rights are not
			// covered by the rights explicitly specified above
			addImpliedACE(container, type, ACEs);
		}
		
		/// <summary>
		/// Append this "missing ACL" ACE to ACEs.
		/// 
		/// <para>
		/// Missing ACE's represent either missing ACL's or ACL entries that were
		/// supposed to exist, but didn't.
		/// </para>
		/// </summary>
		private void  addACEforMissingACL(Vector ACEs)
		{
			EffectiveACE missingAce = EffectiveACE.forMissingACL(m_server);
			ACEs.addElement(missingAce);
		}
		
		/// <summary>
		/// Append these ACE's to ACEs for an ACL on an object.
		/// </summary>
		private bool  addACEsForObjectLevelACL(ISecurable object_Renamed, Vector ACEs)
		{
			EffectiveACE[] acl = getObjectLevelACL(object_Renamed);
			if (acl != null)
			{
				addAll(acl, ACEs);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Get the "effective" ACEs for a specific object.
		/// </summary>
		private EffectiveACE[] getObjectLevelACL(ISecurable object_Renamed)
		{
			EffectiveACE[] ace = null;
			AclEntry[] acl = object_Renamed.getACL();
			if (acl != null)
			{
				int len = acl.Length;
				int i;
                ace = new EffectiveACE[len];
				for (i = 0; i < len; i++)
				{
					ace[i] = EffectiveACE.forObjectACE(m_server, acl[i], object_Renamed);
				}
			}
			return ace;
		}
		
		/// <summary>
		/// Append these ACE's to ACEs for an ACL on a generic container.
		/// 
		/// <para>
		/// Since not all containers are ISecurable, we specify the type explicitly.
		/// </para>
		/// </summary>
		private bool  addACEsForContainerLevelACL(ISecurableContainer container, com.quavavio.starteam.Type type, Vector ACEs)
		{
			EffectiveACE[] acl = getContainerLevelACL(container, type);
			if (acl != null)
			{
				addAll(acl, ACEs);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Get the "effective" ACEs for a generic container.
		/// 
		/// <para>
		/// Since not all containers are ISecurable, we specify the type explicitly.
		/// </para>
		/// </summary>
		private EffectiveACE[] getContainerLevelACL(ISecurableContainer container, com.quavavio.starteam.Type type)
		{
			if (container == null)
			{
				return null;
			}
			EffectiveACE[] acl = getCachedContainerACL(container, type);
			if (acl != null)
			{
				// The identity comparison with NO_ACL turns the cached sentinel back into null for
				// callers.
				return (acl == NO_ACL)?null:acl;
			}
			AclEntry[] containerACL = container.getContainerLevelACL(type.getName());
			if (containerACL != null)
			{
				int len = containerACL.Length;
				int i;
                acl = new EffectiveACE[len];
				for (i = 0; i < len; i++)
				{
					acl[i] = EffectiveACE.forContainerACE(m_server, containerACL[i], container, type);
				}
			}
			else
			{
				// A container without its own ACL for the type inherits from its parent, recursing
				// up to a null container at the top.
				acl = getContainerLevelACL(container.getParentContainer(), type);
			}
			// Every visited container is cached, including inherited and missing results, so later
			// lookups in the same subtree skip the walk.
			setCachedContainerACL(container, type, (acl == null)?NO_ACL:acl);
			return acl;
		}
		
		private EffectiveACE[] getCachedContainerACL(ISecurableContainer container, com.quavavio.starteam.Type type)
		{
			if (m_containerAclCache != null)
			{
				// The cache is keyed first by type class ID, then by container, because one
				// container holds separate ACLs per type.
				java.lang.Integer classIDKey = new java.lang.Integer(type.getClassID());
				java.util.Hashtable subtable = (java.util.Hashtable) m_containerAclCache.get(classIDKey);
				if (subtable != null)
				{
					return (EffectiveACE[]) subtable.get(container);
				}
			}
			return null;
		}
		
		private void  setCachedContainerACL(ISecurableContainer container, com.quavavio.starteam.Type type, EffectiveACE[] acl)
		{
			if (m_containerAclCache == null)
			{
				m_containerAclCache = new java.util.Hashtable();
			}
			java.lang.Integer classIDKey = new java.lang.Integer(type.getClassID());
			java.util.Hashtable subtable = (java.util.Hashtable) m_containerAclCache.get(classIDKey);
			if (subtable == null)
			{
				subtable = new java.util.Hashtable();
				m_containerAclCache.put(classIDKey, subtable);
			}
			subtable.put(container, acl);
		}
		
		/// <summary>
		/// Adds a "missing" ACE to ACEs -- represents rights not covered by other ACE's.
		/// </summary>
		private void  addImpliedACE(ISecurable obj, Vector ACEs)
		{
			addImpliedACE(getAllRights(obj), ACEs);
		}
		
		/// <summary>
		/// Adds a "missing" ACE to ACEs -- represents rights not covered by other ACE's.
		/// 
		/// <para>
		/// For generic containers, we need to know the type, since not all containers are
		/// ISecurable.
		/// </para>
		/// </summary>
		private void  addImpliedACE(ISecurableContainer container, com.quavavio.starteam.Type t, Vector ACEs)
		{
			addImpliedACE(getAllRights(container, t), ACEs);
		}
		
		/// <summary>
		/// Adds a "missing" ACE to ACEs -- represents rights not covered by other ACE's.
		/// </summary>
		private void  addImpliedACE(int allRights, Vector ACEs)
		{
			// Int32.MinValue is passed as the ID, so only entries with that exact ID remove
			// rights; rights they do not cover become one trailing missing entry.
			int extraRights = getUnspecifiedPermissions(allRights, System.Int32.MinValue, ACEs);
			if (extraRights != 0)
			{
				EffectiveACE extraAce = EffectiveACE.forMissingACE(m_server, extraRights);
				ACEs.addElement(extraAce);
			}
		}
		
		/// <summary>
		/// Gets the permissions not explicit in the ACE's for some ID.
		/// 
		/// <para>
		/// For example, if allRights is 15 (binary 1111) and the ACE's grant
		/// rights 12 and 7, the implicit rights are 0 (binary 0000), so this
		/// method returns 0.  If the implicit rights were not 0, then we say
		/// that the ID "doesn't specify access to those rights" and that's what
		/// this method gets.
		/// </para>
		/// </summary>
		/// <param name="allRights">all existing permissions</param>
		/// <param name="id">the group or user ID to test.</param>
		/// <param name="ACEs">the vector of extant ACE's on this object</param>
		/// <returns>the permissions not explicit in the ACE's for some ID</returns>
		private int getUnspecifiedPermissions(int allRights, int id, Vector ACEs)
		{
			// Start with all rights and remove them one by one if the ACE
			// covers them.
			int s = allRights;
			java.util.Enumeration elements = ACEs.elements();
			while (elements.hasMoreElements())
			{
				EffectiveACE ace = (EffectiveACE) elements.nextElement();
				// Skip any ACE's not for this ID.
				if (ace.getID() == id)
				{
					// Clears this entry's bits; for example, rights 15 with an entry of 12 leaves
					// 3.
					s &= ace.getPermissionFlags() ^ - 1;
				}
			}
			return s;
		}
		
		/// <summary>
		/// True if privileges are granted at all.
		/// </summary>
		private bool getPrivilegesEnabled()
		{
			com.quavavio.starteam.SystemPolicy p = getSystemPolicy();
			// The policy is cached in m_policy, so a change on the server is seen only after
			// refresh() or discard().
			return !p.getSkipGroupPrivilegesCheck();
		}
		
		/// <summary>
		/// True if ownership has any special meaning.
		/// </summary>
		private bool getOwnershipEnabled()
		{
			com.quavavio.starteam.SystemPolicy p = getSystemPolicy();
			return !p.getSkipOwnershipCheck();
		}
		
		/// <summary>
		/// Get the system policy, which affects rights calculation.
		/// </summary>
		private SystemPolicy getSystemPolicy()
		{
			if (m_policy == null)
			{
				m_policy = m_server.getAdministration().getPolicy();
			}
			return m_policy;
		}
		
		/// <summary>
		/// Get all the rights that can possibly be set for an object.
		/// </summary>
		private int getAllRights(ISecurable object_Renamed)
		{
			return getAllRights(object_Renamed.getType());
		}
		
		/// <summary>
		/// Get all the rights that can possibly be set for a type.
		/// </summary>
		private int getAllRights(com.quavavio.starteam.Type t)
		{
			System.String name = t.getName();
			if (t.isItemType())
			{
				if (String.Equals(name, m_server.getTypeNames().FILE))
				{
					return getFileRights();
				}
				else
				{
					return getItemRights();
				}
			}
			if (String.Equals(name, m_server.getTypeNames().FOLDER))
			{
				return getFolderRights();
			}
			else if (String.Equals(name, m_server.getTypeNames().VIEW))
			{
				return getViewRights();
			}
			else if (String.Equals(name, m_server.getTypeNames().PROJECT))
			{
				return getProjectRights();
			}
			else if (String.Equals(name, m_server.getTypeNames().PROMOTIONSTATE))
			{
				return getPromotionStateRights();
			}
			// An unknown type is reported as an internal error, but the generic object rights are
			// still returned so the caller can carry on.
			com.quavavio.util.Assert.internalError("AccessRightsManager.getAllRights(), type=" + name);
			return getGenericObjectRights();
		}
		
		private int getGenericObjectRights()
		{
			return 114;
		}
		
		private int getGenericItemRights()
		{
			int rights = getGenericObjectRights() | 4096 | 2048;
			
			// Prior to AccessRights version 1.1, no control of
			// the promote-item-without-specific-state right.
			if (m_server.getRevisionLevel() >= 81)
			{
				rights |= 4 | 8;
			}
			return rights;
		}
		
		private int getItemRights()
		{
			return getGenericItemRights() | getItemLabelRights() | getItemLinkRights();
		}
		
		private int getItemLabelRights()
		{
			if (m_server.getRevisionLevel() >= 72)
			{
				return 201408512;
			}
			else
			{
				if (m_server.getRevisionLevel() >= 62)
				{
					// Item labels didn't have the unlabel right in 6.0 or its
					// alpha releases.
					return 81920;
				}
				else
				{
					return 32768;
				}
			}
		}
		
		private int getItemLinkRights()
		{
			return 925696;
		}
		
		private int getFileRights()
		{
			return getItemRights() | 4 | 8 | 1048576 | 2097152;
		}
		
		private int getViewLabelRights()
		{
			if (m_server.getRevisionLevel() >= 72)
			{
				return 7798784;
			}
			else
			{
				return 7340032;
			}
		}
		
		private int getFolderRights()
		{
			return getGenericObjectRights() | 4096 | getItemLabelRights() | getItemLinkRights();
		}
		
		private int getViewRights()
		{
			return getGenericObjectRights() | getViewLabelRights() | 16777216;
		}
		
		private int getProjectRights()
		{
			return getGenericObjectRights();
		}
		
		private int getPromotionStateRights()
		{
			return 131074;
		}
		
		/// <summary>
		/// Get all the rights that can possibly be set for the contents of a container.
		/// 
		/// <para>
		/// Note that the true meaning of bits depends on the context.  The UNLOCK_RIGHTS
		/// bit means different things in an item than in a folder.  Be very careful
		/// about what you put under CONTAINER bits, since the container bits would only
		/// be meant for folders, views, projects, etc., which exist in subcontainers of
		/// a project.
		/// </para>
		/// </summary>
		private int getAllRights(ISecurableContainer container, com.quavavio.starteam.Type t)
		{
			// Container rights are the rights of the type plus container-only bits; project and
			// promotion-state types get no extra bits.
			int rights = getAllRights(t);
			System.String name = t.getName();
			if (t.isItemType())
			{
				rights |= getItemContainerRights();
			}
			else if (String.Equals(name, m_server.getTypeNames().FOLDER))
			{
				rights |= getFolderContainerRights();
			}
			else if (String.Equals(name, m_server.getTypeNames().VIEW))
			{
				rights |= getViewContainerRights();
			}
			return rights;
		}
		
		private int getItemContainerRights()
		{
			return 1792;
		}
		
		private int getFolderContainerRights()
		{
			return getItemContainerRights();
		}
		
		private int getViewContainerRights()
		{
			return 256;
		}
		
		/// <summary>
		/// Determines if the given user has the given rights to an object.
		/// </summary>
		public virtual bool isAccessGranted(int userID, int permissions, ISecurable obj)
		{
			return isAccessGranted(userID, permissions, getEffectiveACL(obj));
		}
		
		/// <summary>
		/// Determines if the given user has the given rights to a generic container.
		/// </summary>
		public virtual bool isAccessGranted(int userID, int permissions, ISecurableContainer container, com.quavavio.starteam.Type type)
		{
			return isAccessGranted(userID, permissions, getEffectiveContainerACL(container, type));
		}
		
		/// <summary>
		/// Determines if the given user has the given rights to something that has the given ACL.
		/// </summary>
		public virtual bool isAccessGranted(int userID, int permissions, EffectiveACE[] acl)
		{
			return accessTest(userID, permissions, acl, null);
		}
		
		/// <summary>
		/// Performs an access test on the given object.
		/// </summary>
		/// <returns>
		/// the result of the access test along with an explanation
		/// </returns>
		public virtual AccessTestResults accessTest(int userID, int permissions, ISecurable obj)
		{
			return accessTest(userID, permissions, getEffectiveACL(obj));
		}
		
		/// <summary>
		/// Performs an access test on the given container.
		/// 
		/// Since not all containers are ISecurable, the type is given explicitly.
		/// </summary>
		/// <returns>
		/// the result of the access test along with an explanation
		/// </returns>
		public virtual AccessTestResults accessTest(int userID, int permissions, ISecurableContainer container, com.quavavio.starteam.Type type)
		{
			return accessTest(userID, permissions, getEffectiveContainerACL(container, type));
		}
		
		/// <summary>
		/// Determines if the given user has the given rights to something that has
		/// the given ACL.
		/// </summary>
		/// <returns>
		/// the result of the access test along with an explanation
		/// </returns>
		public virtual AccessTestResults accessTest(int userID, int permissions, EffectiveACE[] acl)
		{
			Vector explanation = new Vector();
			bool granted = accessTest(userID, permissions, acl, explanation);
			MatchedACE[] me;
			int len = explanation.size();
			me = new MatchedACE[len];
			explanation.copyInto((object[]) me);
			return new AccessTestResults(granted, me);
		}
		
		private bool accessTest(int userID, int permissions, EffectiveACE[] acl, Vector explanation)
		{
			// A null ACL counts as unrestricted: access is granted and, when an explanation is
			// wanted, one missing-ACL entry is recorded.
			if (acl == null)
			{
				if (explanation != null)
				{
					EffectiveACE missingACL = EffectiveACE.forMissingACL(m_server);
					explanation.addElement(new MatchedACE(- 1, permissions, missingACL));
				}
				return true;
			}
			
			// Get all the ID's that may apply to this user.
			int[] accessList = getAccessListForUser(userID);
			
			// Initially true.
			// When a deny occurs, set to false.
			// When a grant occurs, leave alone.
			// This allows None to be the default if a deny isn't specified after a grant.
			// This allows All to be the default if a grant after a deny is specified.
			bool result = true;
			// The loop stops once every requested right has been settled by some entry.
			for (int i = 0, limit = acl.Length; i < limit && permissions != 0; i++)
			{
				EffectiveACE ace = acl[i];
				// Only the requested rights this entry names are considered; for example, an entry
				// of 12 tested against 6 matches 4.
				int matchedRights = ace.getPermissionFlags() & permissions;
				
				// Is this ACE paying attention to the rights we're currently testing?
				// If not, skip it, otherwise process the matched rights.
				if (matchedRights != 0 && isForUser(ace, accessList))
				{
					// It's true for the current ACE as well as all the ones previously processed.
					if (!ace.isGranted())
					{
						// Any deny among the matched entries makes the whole test fail, even if
						// other rights were granted.
						result = false;
					}
					if (explanation != null)
					{
						// Rights granted or denied by this ACE are denoted in matchedRights.
						explanation.addElement(new MatchedACE(i, matchedRights, ace));
					}
					else if (!result)
					{
						// We don't have to explain everything at all, so we can stop
						// as soon as we know the result will be false.
						break;
					}
					
					// turn off all the rights we just accounted for.
					permissions &= matchedRights ^ - 1;
				}
			}
			// Requested rights that no entry named are denied and reported as a missing entry with
			// index -1.
			if (permissions != 0)
			{
				// If we get here, it means no ACE's went after some rights we requested,
				// denoted by permissions.  This means there's no explicit permission
				// and it must be false.
				result = false;
				if (explanation != null)
				{
					EffectiveACE missingACE = EffectiveACE.forMissingACE(m_server, permissions);
					explanation.addElement(new MatchedACE(- 1, permissions, missingACE));
				}
			}
			return result;
		}
		
		/// <summary>
		/// Get a cached array of user ID's and group ID's for this user.
		/// 
		/// <para>
		/// Cache is discarded on privilege change.
		/// </para>
		/// </summary>
		private int[] getAccessListForUser(int userID)
		{
			// The lookup list is the user's group IDs followed by the user's own ID, and it is
			// cached per user until discard().
			int[] r = null;
			java.lang.Integer groupsKey = new java.lang.Integer(userID);
			if (m_userAccessLists != null)
			{
				r = (int[]) m_userAccessLists.get(groupsKey);
				if (r != null)
				{
					return r;
				}
			}
			else
			{
				m_userAccessLists = new java.util.Hashtable();
			}
			Vector group = new Vector();
			com.quavavio.starteam.GroupAccount[] accounts = m_server.getAdministration().getGroupAccounts();
			foreach (GroupAccount account in accounts)
			{
				if (account.isMember(userID))
				{
					group.addElement(account);
				}
			}
			int len = group.size();
			if (len == 0)
			{
				// If the user isn't a member of any groups, check that he's valid.
				
				User user = m_server.getUser(userID);
				// The user is checked only when the user belongs to no group; a deleted or unknown
				// user with group memberships is not rejected here.
				if (user == null)
				{
					System.String msg = Res.getString(ResIDs.USERID_INVALID);
					throw new java.lang.IllegalArgumentException(msg);
				}
				if (user.isDeleted())
				{
					System.String msg = Res.getString(ResIDs.USERID_DELETED);
					throw new java.lang.IllegalArgumentException(msg);
				}
			}
			int i;
            // One extra slot holds the user's own ID after the group IDs.
            r = new int[len + 1];
			for (i = 0; i < len; i++)
			{
				r[i] = ((com.quavavio.starteam.GroupAccount) group.elementAt(i)).getID();
			}
			r[len] = userID;
			m_userAccessLists.put(groupsKey, r);
			return r;
		}
		
		/// <summary>
		/// Determines whether an ACE applies to one of several ID's.
		/// 
		/// <para>
		/// Used by the accessTest(int, EffectiveACE[]) method to see if an ACE is
		/// relevant to a person.
		/// </para>
		/// </summary>
		private bool isForUser(AclEntry ace, int[] accessList)
		{
			int id = ace.getID();
			for (int i = 0, limit = accessList.Length; i < limit; i++)
			{
				if (id == accessList[i])
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Metadata initialization method.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_server = null;
			m_policy = null;
			m_ACLForPrivileges = null;
			m_containerAclCache = null;
			m_userAccessLists = null;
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
