using System;
using java.util;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using java.lang;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Represents a user defined group that can be assigned rights on a StarTeam server and contains zero or more user accounts as members.
	/// A server operates at the business level on a collection of group accounts.
	/// </summary>
	/// <seealso cref="Server"/>
	public partial class GroupAccount : CacheRef
	{
		/// <summary>
		/// The server is set after InitBlock so the fields start empty; parent, subgroups and
		/// members are filled in later through setParent and addUserAccount.
		/// </summary>
		internal GroupAccount(Server s, GroupAccount_Data userData) : base(userData)
		{
			InitBlock();
			m_server = s;
		}

        /// <summary>
        /// Returns the cached data or if it's been modified by the user
        /// then the private data that will be written to the server
        /// during the update() method.
        /// </summary>
        GroupAccount_Data getData()
        {
            // Reads go to the pending copy once any setter has run, so unsaved edits are visible
            // before update() writes them.
            return (m_newData != null) ? m_newData : (GroupAccount_Data)getCachedObject();
        }

		/// <summary>
		/// Returns the private data that will be written to the server, creating it
		/// from the cached data when it does not exist yet.
		/// </summary>
		GroupAccount_Data getNewData()
		{
			if (m_newData == null)
			{
				// The first change copies the cached data, so the cached object is left alone
				// until update() succeeds.
				m_newData = (GroupAccount_Data)getData().copy();
			}
			return m_newData;
		}

		/// <summary>
		/// Returns true if this group account is new or has been modified since it was last updated.
		/// </summary>
		bool isDirty()
		{
			return isNew() || m_newData != null;
		}

        /// <summary>
        /// Returns a copy that also shares group ancestry, subgroups and members.
        /// </summary>
        public virtual GroupAccount copy()
        {
            // Only the data is copied; the parent, subgroup table, user table and member ID list
            // are the same objects, so changes through either instance show in both.
            GroupAccount ga = new GroupAccount(m_server, (GroupAccount_Data)getData().copy());
            ga.m_parent = m_parent;
            ga.m_subgroups = m_subgroups;
            ga.m_users = m_users;
            ga.m_memberUserIDs = m_memberUserIDs;
            return ga;
        }
        
		void  InitBlock()
		{
			m_parent = null;
			m_subgroups = new Hashtable();
			m_users = new Hashtable();
			m_memberUserIDs = null;
			m_newData = null;
		}

		/// <summary>
		/// Creates an empty GroupAccount. Use getID() to determine when the group is new and not stored on the server.
		/// </summary>
		/// <param name="server">Server Object associated with this group.</param>
        public GroupAccount(Server server):base(new GroupAccount_Data())
		{
			InitBlock();
			if (server == null)
			{
				com.quavavio.util.Assert.nullArgument("Server");
			}
			m_server = server;
		}

		bool isUserInfoPublic()
		{
			// When the server reports group members, membership is read from member ID lists
			// instead of from the loaded user accounts.
			return m_server.getSupportedFeatures().hasGroupMembers();
		}

		/// <summary>
		/// Overridden to delegate to GroupAccount_Data object.
		/// </summary>
		public virtual bool isNew()
		{
			return getData().isNew();
		}

		/// <summary>
		/// Overridden to delegate to GroupAccount_Data object.
		/// </summary>
		public virtual bool isDeleted()
		{
			return getData().isDeleted();
		}
		
		/// <summary>
    	/// Overridden to delegate to GroupAccount_Data object.
    	/// </summary>
		internal virtual void  setDeleted(bool bDeleted)
		{
			getNewData().setDeleted(bDeleted);
		}
		
		
		/// <summary>
		/// Gets the server-assigned unique ID for this group account.
		/// </summary>
		public override int getID()
		{
			return getData().getID();
		}
		
		/// <summary>
		/// NOTE: Used by the implementation internally.
		/// </summary>
		internal virtual void  setID(int id)
		{
			getNewData().setID(id);
		}

		/// <summary>
		/// Gets the short name for this group account.
		/// </summary>
		public virtual string getName()
		{
			return getData().getName();
		}

		/// <summary>
        /// Sets the short name for this group account.
        /// </summary>
		public virtual void  setName(string name)
		{
			getNewData().setName(name);
		}

		/// <summary>
		/// Gets the full path name for this group account.
		/// </summary>
		public virtual string getFullName()
		{
			string fullName = getName();
			GroupAccount parentGA = getParent();
			// The root's name is left out, so a group directly under the root has just its own
			// name, and a group B under A gives "A\B".
			if (parentGA != null && (!parentGA.isRoot()))
			{
				fullName = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(parentGA.getFullName()).append(@"\").ToString()).append(fullName).ToString();
			}
			return fullName;
		}

		/// <summary>
		/// Gets the optional textual description for this group account.
		/// </summary>
		public virtual string getDescription()
		{
			return getData().getDescription();
		}
		
		/// <summary>
		/// Sets the optional textual description for this group account.
		/// </summary>
		public virtual void  setDescription(string description)
		{
			getNewData().setDescription(description);
		}

		/// <summary>
		/// Returns true if this group account is the root of the server's group hierarchy; false otherwise.
		/// </summary>
		public virtual bool isRoot()
		{
            return (m_parent == null);
        }

		/// <summary>
        /// Gets the group account of which this group account is a member.
		/// </summary>
		public virtual GroupAccount getParent()
		{
			return m_parent;
		}

		/// <summary>
		/// NOTE: Used by the implementation internally.
		/// </summary>
		internal virtual int getParentID()
		{
			return getData().getParentID();
		}
		
		/// <summary>
		/// Sets the group account of which this group account is a member.
		/// </summary>
		public virtual void  setParent(GroupAccount parent)
		{
			// Setting the same parent again does nothing, which keeps the parent ID in the data
			// unchanged.
			if (parent != m_parent)
			{
				if (m_parent != null)
				{
					m_parent.removeGroupAccount(this);
				}
				m_parent = parent;
				if (m_parent != null)
				{
					// The subgroup table is keyed by ID, so a new group is filed under -1 until
					// update() gives it an ID and re-files it.
					m_parent.addGroupAccount(this);
					if (getParentID() != m_parent.getID())
					{
						getNewData().setParentID(m_parent.getID());
					}
				}
				else if (getParentID() != -1)
				{
					// -1 marks the lack of a parent in the data, matching the initial value.
					getNewData().setParentID(-1);
				}
			}
		}

		/// <summary>
		/// Returns the set of flags indicating what permissions are granted to this group account.
		/// </summary>
		public virtual int getPermissionsFlags()
		{
			return getData().getPermissionsFlags();
		}

		/// <summary>
		/// Returns true if this group account contains all the permissions specified in the input.
		/// </summary>
		public virtual bool hasPermission(int permission)
		{
			return getData().hasPermission(permission);
		}

		/// <summary>
        /// Adds to the set of permission flags specified in the input.
		/// </summary>
		public virtual void  addPermission(int permission)
		{
			getNewData().addPermission(permission);
		}
		
		/// <summary>
        /// Removes from the set of permission flags specified in the input.
		/// </summary>
		public virtual void  removePermission(int permission)
		{
			getNewData().removePermission(permission);
		}

		/// <summary>
        /// Returns the server on which this group exists.
		/// </summary>
		public virtual Server getServer()
		{
			return m_server;
		}
		
		/// <summary>
		/// Gets the group accounts who are direct members of this group account.
		/// </summary>
		public virtual GroupAccount[] getSubGroupAccounts()
		{
			GroupAccount[] subgroups = new GroupAccount[m_subgroups.size()];
			int i = 0;
			Enumeration elements = m_subgroups.elements();
			while (elements.hasMoreElements())
			{
				subgroups[i++] = (GroupAccount) (elements.nextElement());
			}
			return subgroups;
		}
		
		/// <summary>
		/// Gets the user accounts who are direct members of this group account.
		/// </summary>
		public virtual UserAccount[] getUserAccounts()
		{
			// A new group has no membership on the server, so loading all accounts is skipped and
			// only locally added users are returned.
			if (!isNew())
			{
				ServerAdministration admin = getServer().getAdministration();
				admin.populateAccounts();
			}
			UserAccount[] users = new UserAccount[m_users.size()];
			int i = 0;
			Enumeration elements = m_users.elements();
			while (elements.hasMoreElements())
			{
				users[i++] = (UserAccount) (elements.nextElement());
			}
			return users;
		}

		/// <summary>
        /// Determines if the user with the specified ID is a member of this group account or any of its subgroup accounts.
		/// </summary>
		public virtual bool isMember(int userID)
		{
			// Both paths search this group and then its subgroups recursively, so a user in any
			// descendant counts as a member.
			return (isUserInfoPublic()) ? isMember_USERIDS_MADE_PUBLIC(userID) : isMemberOld(userID);
		}
		
		/// <summary>
		/// NOTE: Used by the implementation internally.
		/// </summary>
		internal virtual bool isMemberOld(int userID)
		{
			UserAccount[] users = getUserAccounts();
			int nUsers = users.Length;
			for (int i = 0; i < nUsers; i++)
			{
				UserAccount user = users[i];
				if (user.getID() == userID)
				{
					return true;
				}
			}
			
			Enumeration elements = m_subgroups.elements();
			while (elements.hasMoreElements())
			{
				GroupAccount group = (GroupAccount) (elements.nextElement());
				if (group.isMemberOld(userID))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// NOTE: Used by the implementation internally.
		/// </summary>
		internal virtual bool isMember_USERIDS_MADE_PUBLIC(int userID)
		{
			// The boxed ID is matched by value, since the member list holds Integer objects.
			if (getMemberUserIDs().contains(new java.lang.Integer(userID)))
				return true;
			
			Enumeration elements = m_subgroups.elements();
			while (elements.hasMoreElements())
			{
				GroupAccount group = (GroupAccount) elements.nextElement();
				if (group.isMember_USERIDS_MADE_PUBLIC(userID))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Update the server with the changes made to this group account object.  This will send up a create
		/// or modify command based on what the state of the object is.
		/// </summary>
		/// <exception cref="IllegalStateException">if the object is new and has no parent group information.</exception>
		public virtual void  update()
		{
			if (!isDirty())
			{
				return ;
			}
			// A new group must have a parent because the add command needs one.
			if (isNew())
			{
				if (isRoot())
				{
					throw new java.lang.IllegalStateException(com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.NULL_PARENT_GROUP));
				}
				CmdAddGroup adder = new CmdAddGroup(m_server, this);
				adder.execute();
				// After the add, the group has a server ID, so the entry filed under -1 is
				// replaced by one under the new ID.
				GroupAccount oldParent = getParent();
				oldParent.removeGroupAccountByID(-1);
				oldParent.addGroupAccount(this);
			}
			else
			{
				CmdModifyGroup modifier = new CmdModifyGroup(m_server, this);
				modifier.execute();
			}
			// The written data becomes the cached data and the pending copy is dropped, so
			// isDirty() is false afterwards.
			setCachedObject(getData());
			m_newData = null;
		}

		/// <summary>
		/// Delete this group account and all of its subgroups from the server.
		/// </summary>
		/// <exception cref="IllegalStateException">if the object is new or if deleting this group could orphan a user account.</exception>
		public virtual void  remove()
		{
			if (isNew())
			{
				throw new java.lang.IllegalStateException(com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.GROUP_IS_NEW));
			}
			// Built-in groups and groups whose removal would leave a user with no group are
			// refused before anything is sent to the server.
			if (!canRemove())
			{
				if (isBuiltin())
				{
					throw new java.lang.IllegalStateException(com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.GROUP_NO_REMOVE_BUILT_IN));
				}
				else
				{
					throw new java.lang.IllegalStateException(com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.GROUP_NO_GROUP_MEMBERSHIP));
				}
			}

			// The whole subtree is collected first, because the loop below detaches groups from
			// their parents as it goes.
			Vector allGroups = new Vector();
			findAllGroups(allGroups);

			for (int i = 0; i < allGroups.size(); i++)
			{
				GroupAccount ga = (GroupAccount)allGroups.elementAt(i);

				Server server = ga.getServer();
				CmdRemoveGroup remover = new CmdRemoveGroup(ga.getID());
				// Each group in the subtree is removed on the server by its own command, starting
				// with this group.
				remover.execute(server.useConnection(), server.getSession().getID(), 0, 0);

				ga.setDeleted(true);
				// The group is taken out of its parent's table directly, and setParent(null) then
				// records -1 as the parent ID.
				ga.m_parent.removeGroupAccount(ga);
				ga.setParent(null);

				UserAccount[] users = ga.getUserAccounts();
				foreach (UserAccount user in users) 
				{
					// Each member user is updated so it no longer points at the removed group.
					user.removeFromGroupAccount(ga);
					user.update();
				}
			}
		}

		///<summary>
		/// Determines if this group account can be removed without breaking any user account relationships.
		///</summary>
		public virtual bool canRemove()
		{
			if (isBuiltin())
			{
				return false;
			}

			Vector allGroups = new Vector();
			Vector allUsers = new Vector();
			// Every user anywhere in the subtree is checked, since the whole subtree is removed
			// together.
			findAllGroupsAndUsers(allGroups, allUsers);

			for (int i = 0; i < allUsers.size(); ++i)
			{
				if (wouldOrphanUser((UserAccount)allUsers.elementAt(i), allGroups))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Determines if this is a builtin group account object.
		/// </summary>
		public virtual bool isBuiltin()
		{
			return (getData().isBuiltin());
		}

		/// <summary>
		/// Finds all of the subgroups and users of this group account object, including any nested subgroups and their users. Does not recurse group membership.
		/// </summary>
		/// <param name="allGroups">a Vector to be filled in with this GroupAccount and all subgroups.</param>
		/// <param name="allUsers">a Vector to be filled in with all users belonging to this GroupAccount and any subgroups.</param>
		void  findAllGroupsAndUsers(Vector allGroups, Vector allUsers)
		{
			// The contains checks keep each group and user only once even when reached through
			// several paths.
			if (!allGroups.contains(this))
			{
				allGroups.addElement(this);
			}
			UserAccount[] users = getUserAccounts();
			for (int i = 0; i < users.Length; i++)
			{
				if (!allUsers.contains(users[i]))
				{
					allUsers.addElement(users[i]);
				}
			}
			Enumeration elements = m_subgroups.elements();
			while (elements.hasMoreElements())
			{
				GroupAccount group = (GroupAccount) elements.nextElement();
				group.findAllGroupsAndUsers(allGroups, allUsers);
			}
		}

		/// <summary>
		/// Finds all of the subgroups user of this group account object, including any nested subgroups.  Does not recurse membership.
		/// </summary>
		/// <param name="allGroups">a Vector to be filled in with this GroupAccount and all subgroups.</param>
		void findAllGroups(Vector allGroups)
		{
			if (!allGroups.contains(this))
			{
				allGroups.addElement(this);
			}

			Enumeration elements = m_subgroups.elements();
			while (elements.hasMoreElements())
			{
				GroupAccount group = (GroupAccount)elements.nextElement();
				group.findAllGroups(allGroups);
			}
		}

		/// <summary>
		/// Determines if a user would be orphaned by deletion of the groups in allGroups.
		/// </summary>
		/// <returns>true if every group of the user is in allGroups, false otherwise</returns>
		bool wouldOrphanUser(UserAccount user, Vector allGroups)
		{
			// A user with no groups at all counts as orphaned, because the loop finds no group
			// outside the set.
			GroupAccount[] userGroups = user.getGroupAccounts();
			for (int i = 0; i < userGroups.Length; ++i)
			{
				if (!allGroups.contains(userGroups[i]))
				{
					return false;
				}
			}

			return true;
		}

		internal virtual void  readGroupAccount(Command store)
		{
			getData().read(store);
		}
		
		internal virtual void  writeGroupAccount(Command store)
		{
            getData().write(store);
		}

		void  addGroupAccount(GroupAccount grp)
		{
			// Subgroups are keyed by ID, so adding a group whose ID is already present is ignored.
			Integer groupID = new java.lang.Integer(grp.getID());
			if (!m_subgroups.containsKey(groupID))
			{
				m_subgroups.put(groupID, grp);
			}
		}

		bool hasGroupAccount(GroupAccount grp)
		{
			Integer groupID = new java.lang.Integer(grp.getID());
			return (m_subgroups.containsKey(groupID));
		}
		
		void  removeGroupAccount(GroupAccount grp)
		{
			removeGroupAccountByID(grp.getID());
		}
		
		internal virtual void  removeGroupAccountByID(int nGroupID)
		{
			Integer groupID = new java.lang.Integer(nGroupID);
			this.m_subgroups.remove(groupID);
		}

		internal virtual void  print(int depth)
		{
			java.lang.StringBuffer buff = new java.lang.StringBuffer();
			for (int i = 0; i < depth * 4; i++)
			{
				buff.append(" ");
			}
			string indent = buff.ToString();
			java.lang.System.@out.println(new java.lang.StringBuffer().append(indent).append(getName()).ToString());
			UserAccount[] users = getUserAccounts();
			for (int i = 0; i < users.Length; i++)
			{
				java.lang.System.@out.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(indent).append("  *").ToString()).append(users[i].getName()).ToString());
			}
			
			Enumeration elements = m_subgroups.elements();
			while (elements.hasMoreElements())
			{
				GroupAccount grp = (GroupAccount) (elements.nextElement());
				grp.print(depth + 1);
			}
		}

		internal static void printTest(GroupAccount[] groups)
		{
			for (int i = 0; i < groups.Length; i++)
			{
				GroupAccount grp = groups[i];
				if (grp.getParent() == null)
				{
					grp.print(0);
				}
			}
		}
		
		/// <summary>
		/// The user table and the member ID list are kept in step, and both skip duplicates.
		/// </summary>
		internal virtual void  addUserAccount(UserAccount user)
		{
			Integer userID = new java.lang.Integer(user.getID());
			if (!m_users.containsKey(userID))
			{
				m_users.put(userID, user);
			}
			if (!getMemberUserIDs().contains(userID))
			{
				getMemberUserIDs().addElement(userID);
			}
		}
		
		internal virtual void  removeUserAccount(UserAccount user)
		{
			removeUserAccountByID(user.getID());
		}
		
		internal virtual void  removeUserAccountByID(int nUserID)
		{
			Integer userID = new java.lang.Integer(nUserID);
			this.m_users.remove(userID);
			getMemberUserIDs().removeElement(userID);
		}
		
		Vector getMemberUserIDs()
		{
			// The ID list is loaded lazily: from the server when it reports group members,
			// otherwise starting empty and filled only by addUserAccount.
			if (m_memberUserIDs == null)
			{
				if (isUserInfoPublic())
				{
					setUserIDs(fetchMemberUserIDs(false));
				}
				else
				{
					m_memberUserIDs = new java.util.Vector();
				}
			}
			return m_memberUserIDs;
		}
		
		void  setUserIDs(int[] userIDs)
		{
			m_memberUserIDs = new java.util.Vector();
			
			for (int i = 0; i < userIDs.Length; i++)
			{
				m_memberUserIDs.addElement(new java.lang.Integer(userIDs[i]));
			}
		}
		
		internal virtual int[] getUserIDs()
		{
			Vector idVec = getMemberUserIDs();
			int vecSize = idVec.size();
			int[] ids = new int[vecSize];
			java.lang.Integer[] idTemp = new java.lang.Integer[vecSize];

			idVec.copyInto(idTemp);
			for (int i = 0; i < vecSize; i++)
			{
				ids[i] = idTemp[i].intValue();
			}
			return ids;
		}
		
		int[] getIntArray(Hashtable integerTable)
		{
			// The hashtable's values are written from the end of the array backwards, so the order
			// follows the table's enumeration, not the IDs.
			int idx = integerTable.size();
			Enumeration e = integerTable.elements();
			int[] values = new int[idx];
			while (e.hasMoreElements())
			{
				values[--idx] = ((Integer) (e.nextElement())).intValue();
			}
			return values;
		}
		
		void  getUserIDsFromAccounts(bool bDecendants, Hashtable resultIDs)
		{
			// Direct members are read with false, then the subgroups add theirs. The Hashtable
			// drops users that appear in several groups.
			int[] userIDs = getUserIDsFromAccounts(false);
			foreach(int ID in userIDs)
			{
				java.lang.Integer newID = new java.lang.Integer(ID);
				resultIDs.put(newID, newID);
			}
			GroupAccount[] subGroups = getSubGroupAccounts();
			foreach (GroupAccount group in subGroups)
			{
				group.getUserIDsFromAccounts(bDecendants, resultIDs);
			}
		}
		
		internal virtual int[] getUserIDsFromAccounts(bool bDescendants)
		{
			if (bDescendants)
			{
				Hashtable allIDs = new Hashtable();
				getUserIDsFromAccounts(bDescendants, allIDs);
				return getIntArray(allIDs);
			}
			
			UserAccount[] accounts = getUserAccounts();
			int[] ids = new int[accounts.Length];
			for (int i = 0; i < accounts.Length; i++)
			{
				ids[i] = accounts[i].getID();
			}
			return ids;
		}

		void  hashtablePutAll(Hashtable src, Hashtable dest)
		{
			Enumeration e = src.elements();
			while (e.hasMoreElements())
			{
				object element = e.nextElement();
				dest.put(element, element);
			}
		}
		
		void  getUserIDsFromFetchedHahstables(bool bDecendants, Hashtable resultIDs, Hashtable fetchedGroupedMemberIDs)
		{
			// This assumes the fetched table has an entry for this group's ID, otherwise there is
			// nothing to copy.
			Hashtable groupMemberIDs = (Hashtable) (fetchedGroupedMemberIDs.get(new java.lang.Integer(getID())));
			hashtablePutAll(groupMemberIDs, resultIDs);
			if (bDecendants)
			{
				GroupAccount[] subGroups = getSubGroupAccounts();
				foreach (GroupAccount group in subGroups)
				{
					group.getUserIDsFromFetchedHahstables(bDecendants, resultIDs, fetchedGroupedMemberIDs);
				}
			}
		}

		internal virtual int[] fetchMemberUserIDs(bool bDescendants)
		{
			if (bDescendants)
			{
				// With -1 one request returns the member lists of all groups, indexed in parallel
				// with the returned group IDs. The subtree is then collected locally from that
				// result.
				CmdGetGroupMemberIDs cmdGetAllMembers = new CmdGetGroupMemberIDs(m_server, -1);
				cmdGetAllMembers.execute();
				int[][] fetchedMemberIDs = cmdGetAllMembers.getMemberIDs();
				int[] fetchedGroupIDs = cmdGetAllMembers.getIDs();

				// Create a new hashtable containing the group data
				// The hashtable's key is a group ID, the value is a hashtable of user id's [see below]
				Hashtable groupedMemberIDs = new Hashtable();
				for (int i = 0; i < fetchedMemberIDs.Length; i++)
				{
					Hashtable memberIDs = new Hashtable();
					
					foreach(int fetchedMemberID in fetchedMemberIDs[i])
					{
						java.lang.Integer memberID = new java.lang.Integer(fetchedMemberID);
						memberIDs.put(memberID, memberID);
					}
					groupedMemberIDs.put(new java.lang.Integer(fetchedGroupIDs[i]), memberIDs);
				}
				
				Hashtable resultIDs = new Hashtable();
				getUserIDsFromFetchedHahstables(bDescendants, resultIDs, groupedMemberIDs);
				return getIntArray(resultIDs);
			}
			
			// A group not yet saved has no members on the server.
			if (getID() == -1)
			{
				return new int[0];
			}
			CmdGetGroupMemberIDs cmdGetMembers = new CmdGetGroupMemberIDs(m_server, getID());
			cmdGetMembers.execute();
			// Only one group was asked for, so its list is the first row.
			return cmdGetMembers.getMemberIDs()[0];
		}

		/// <summary>
		/// Compares the underlying data of this group account with the one passed in.
		/// </summary>
		public virtual bool isEqualTo(GroupAccount account)
		{
			// The default flag 1 compares only the data fields, not parent, users or subgroups.
			return isEqualTo(account, 1);
		}

		/// <summary>
		/// Compares the underlying data of this group account with the one passed in.  This compares all data members plus optionally the parent, the list of users and subgroups.
		/// </summary>
		bool isEqualTo(GroupAccount account, int compareFlags)
		{
			if (account == null)
			{
				return false;
			}
			
			// Flag bits: 1 compares the data, 2 the parent ID, 4 the member users and 8 the
			// subgroups. For example, 9 compares the data and the subgroups.
			if ((compareFlags & 1) != 0 && !getData().isEqualTo(account.getData()))
			{
				return false;
			}
				
			// The parent IDs are compared only when both groups are non-root.
			if ((compareFlags & 2) != 0 && isRoot() == account.isRoot() && !isRoot() && getParentID() != account.getParentID())
			{
				return false;
			}
			
			GroupAccount[] groups1 = null;
			GroupAccount[] groups2 = null;
			UserAccount[] users1 = null;
			UserAccount[] users2 = null;
			
			if ((compareFlags & 8) != 0)
			{
				groups1 = getSubGroupAccounts();
				groups2 = account.getSubGroupAccounts();
				
				if (groups1.Length != groups2.Length)
				{
					return false;
				}
			}
			
			if ((compareFlags & 4) != 0)
			{
				users1 = getUserAccounts();
				users2 = account.getUserAccounts();
				
				if (users1.Length != users2.Length)
				{
					return false;
				}
			}
			
			int i;
			
			// Check the get sub accounts based on IDs
			if ((compareFlags & 8) != 0)
			{
				bool bNotEqual = false;
				int iNumGroups = groups1.Length;
				// The quick check in index order is tried first; only a mismatch leads to sorting
				// the IDs, since the tables may enumerate in a different order.
				for (i = 0; i < iNumGroups; ++i)
				{
					if (groups1[i].getID() != groups2[i].getID())
					{
						bNotEqual = true;
						break;
					}
				}
				
				if (bNotEqual)
				{
					// Indices do not match, so need to check each one because they may be in different orders.
					int[] groupIDs1 = new int[iNumGroups];
					for (int n = 0; n < iNumGroups; ++n)
					{
						groupIDs1[n] = groups1[n].getID();
					}
					
					int[] groupIDs2 = new int[iNumGroups];
					for (int n2 = 0; n2 < iNumGroups; ++n2)
					{
						groupIDs2[n2] = groups2[n2].getID();
					}
					
					QuickSort.sortInts(groupIDs1);
					QuickSort.sortInts(groupIDs2);
					
					for (int n3 = 0; n3 < iNumGroups; ++n3)
					{
						if (groupIDs1[n3] != groupIDs2[n3])
						{
							return false;
						}
					}
				}
			}
			
			// Check the users based on IDs
			if ((compareFlags & 4) != 0)
			{
				bool bNotEqual = false;
				int iNumUsers = users1.Length;
				for (i = 0; i < users1.Length; ++i)
				{
					if (users1[i].getID() != users2[i].getID())
					{
						bNotEqual = true;
						break;
					}
				}
				
				if (bNotEqual)
				{
					// Indices do not match, so need to check each one because they may be in different orders.
					int[] userIDs1 = new int[iNumUsers];
					for (int n = 0; n < iNumUsers; ++n)
					{
						userIDs1[n] = users1[n].getID();
					}
					
					int[] userIDs2 = new int[iNumUsers];
					for (int n2 = 0; n2 < iNumUsers; ++n2)
					{
						userIDs2[n2] = users2[n2].getID();
					}
					
					QuickSort.sortInts(userIDs1);
					QuickSort.sortInts(userIDs2);
					
					for (int n3 = 0; n3 < iNumUsers; ++n3)
					{
						if (userIDs1[n3] != userIDs2[n3])
						{
							return false;
						}
					}
				}
			}
			
			return true;
		}
	}
}
