namespace com.elrevia.starteam.gui.model
{
	using System;
	using com.quavavio.starteam;
	
	/// <summary> For choosing users to add them to a filter.</summary>
	public class UserListChooserModel
	{
		/// <summary>
		/// Both lists start empty until initializeUsers is called.
		/// </summary>
		public UserListChooserModel()
		{
			m_selectFromList = new java.util.Vector();
			m_selectedList = new java.util.Vector();
		}
		
		/// <summary> Initialize the users to be shown and selected</summary>
		public virtual void  initializeUsers(com.quavavio.starteam.User[] all, com.quavavio.starteam.User[] selected)
		{
			// Replaces both lists, so earlier choices are dropped.
			m_selectFromList = new java.util.Vector();
			m_selectedList = new java.util.Vector();
			
			for (int i = 0; i < all.Length; i++)
				m_selectFromList.addElement(all[i]);
			
			for (int i = 0; i < selected.Length; i++)
			{
				// A selected user not in all still goes into the selected list, and removing it
				// later adds it to the candidates.
				m_selectFromList.removeElement(selected[i]);
				m_selectedList.addElement(selected[i]);
			}
			sort();
		}
		
		/// <summary> Return the candidates but not currently selected users.</summary>
		public virtual com.quavavio.starteam.User[] getUnusedUsers()
		{
			com.quavavio.starteam.User[] temp = new com.quavavio.starteam.User[m_selectFromList.size()];
			m_selectFromList.copyInto(temp);
			return temp;
		}
		
		/// <summary> Return the currently selected users</summary>
		public virtual com.quavavio.starteam.User[] getSelectedUsers()
		{
			com.quavavio.starteam.User[] temp = new com.quavavio.starteam.User[m_selectedList.size()];
			m_selectedList.copyInto(temp);
			return temp;
		}
		
		/// <summary> Move a user from the candidate list to the chosen list.</summary>
		public virtual void  addSelectedUser(com.quavavio.starteam.User user)
		{
			addSelectedUser(user, m_selectedList.size());
		}
		
		/// <summary>
		/// Ignored unless the user is a candidate and not already chosen. An out-of-range index is
		/// clamped, e.g. 9 on a list of 3 becomes 3.
		/// </summary>
		public virtual void  addSelectedUser(com.quavavio.starteam.User user, int index)
		{
			if (m_selectFromList.contains(user) && !(m_selectedList.contains(user)))
			{
				if (index < 0)
					index = 0;
				if (index > m_selectedList.size())
					index = m_selectedList.size();
				
				m_selectedList.insertElementAt(user, index);
				m_selectFromList.removeElement(user);
				// Only the candidate list is re-sorted; the chosen list keeps the user's order.
				sort();
			}
		}
		
		/// <summary> Remove a user from the chosen users list.</summary>
		public virtual void  removeSelectedUser(com.quavavio.starteam.User user)
		{
			// indexOf gives -1 for an unknown user, which removeSelectedUserAt ignores.
			removeSelectedUserAt(m_selectedList.indexOf(user));
		}
		
		public virtual void  removeSelectedUserAt(int index)
		{
			if (index >= 0 && index < m_selectedList.size())
			{
				com.quavavio.starteam.User user = (com.quavavio.starteam.User) m_selectedList.elementAt(index);
				m_selectedList.removeElementAt(index);
				if (!m_selectFromList.contains(user))
					m_selectFromList.addElement(user);
				sort();
			}
		}

		/// <summary>
		/// Reorders within the chosen list only; an unknown user is ignored.
		/// </summary>
		public virtual void  moveSelectedProperty(com.quavavio.starteam.User user, int index)
		{
			if (index < 0)
				index = 0;
			if (index > m_selectedList.size())
				index = m_selectedList.size();

			int oldIndex = m_selectedList.indexOf(user);
			if (oldIndex >= 0)
			{
				// The target index is counted before removal, so moving the element at 1 to 3 in a
				// list of 4 inserts it at 2 after removal.
				if (index > oldIndex)
					index--;

				m_selectedList.removeElementAt(oldIndex);
				m_selectedList.insertElementAt(user, index);
			}
		}

		/// <summary> Return the display string for the user.</summary>
		public virtual System.String getUserName(com.quavavio.starteam.User user)
		{
			return user.getName();
		}
		
		/// <summary> Sort the unused users.</summary>
		private void  sort()
		{
			// The Vector is rebuilt from a sorted array because L10N.sort works on arrays.
			com.quavavio.starteam.User[] users = new com.quavavio.starteam.User[m_selectFromList.size()];
			m_selectFromList.copyInto(users);
			
			L10N.sort(users, new UserNameView(this));
			
			m_selectFromList = new java.util.Vector();
			for (int i = 0; i < users.Length; i++)
				m_selectFromList.addElement(users[i]);
		}
		
		private java.util.Vector m_selectFromList;
		private java.util.Vector m_selectedList;

		/// <summary> Shows a user by the name the model gives it.</summary>
		public class UserNameView : StringView
		{
			private UserListChooserModel m_model;

			public UserNameView(UserListChooserModel model)
			{
				m_model = model;
			}

			public virtual System.String getText(System.Object o)
			{
				// Delegates to the model so a subclass that overrides getUserName changes the sort
				// order too.
				return m_model.getUserName((com.quavavio.starteam.User) o);
			}
		}
	}
}
