namespace com.elrevia.starteam.gui.model
{
	using System;
	using com.quavavio.starteam;

	/// <summary> A combo editor model for updating and setting a User property.
	/// 
	/// </summary>
	public class UserPropertyEditorModel : com.elrevia.starteam.gui.model.ComboPropertyEditorModel
	{
		
		private const String EMPTY_STRING = "";
		private com.quavavio.starteam.User[] m_users;
		private com.quavavio.starteam.Server m_server;
		
		public UserPropertyEditorModel()
		{
			m_users = null;
			m_server = null;
		}
		
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="initialValue">the initial value for this editor.
		/// UserProperty does not sort by default.
		/// </param>
		public UserPropertyEditorModel(com.quavavio.starteam.Server server, int initialValue):base(initialValue, false)
		{
			m_users = null;
			m_server = null;
			// Null, then the server, so cacheCatalog sees an empty cache and loads users from this
			// server.
			m_server = server;
			cacheCatalog();
		}
		
		
		public UserPropertyEditorModel(com.quavavio.starteam.Server server, int initialValue, bool sort):base(initialValue, sort)
		{
			m_users = null;
			m_server = null;
			m_server = server;
			cacheCatalog();
		}


		/// <summary> Set the server.</summary>
		public virtual void  setServer(com.quavavio.starteam.Server server)
		{
			m_server = server;
			cacheCatalog();
		}
		
		/// <summary> Cache the user catalog</summary>
		private void  cacheCatalog()
		{
			// Loads only once; setServer with another server keeps the first server's users. Needs
			// a non-null server when the cache is empty.
			if (m_users == null)
				m_users = m_server.getUsers();
		}
		
		/// <summary> Returns an array of possible values
		/// 
		/// </summary>
		/// <returns> the int values for this editor.
		/// See Also:
		/// ComboPropertyEditorModel.getAllPossibleValues()
		/// </returns>
		public override int[] getAllPossibleValues()
		{
			cacheCatalog();
			
			// First, filter out any users that are deleted
			com.quavavio.starteam.User[] users = m_users;
			// Counts first so the array can be sized exactly before it is filled.
			int numValues = 0;
			for (int i = 0; i < users.Length; i++)
			{
				if (users[i].isDeleted() == false)
					++numValues;
			}
			
			com.quavavio.starteam.User[] filteredUsers = new com.quavavio.starteam.User[numValues];
			int index = 0;
			for (int i = 0; i < users.Length; i++)
			{
				if (users[i].isDeleted() == false)
					filteredUsers[index++] = users[i];
			}
			
			L10N.sort(filteredUsers, new UserNameView(this));
			
			// Slot 0 holds -1, the empty choice, so the user ids follow in name order.
			int[] values = new int[numValues + 1];
			values[0] = -1;
			for (int i = 0; i < numValues; i++)
				values[i+1] = filteredUsers[i].getID();
			
			// Adds the initial value if it is not already present, so a deleted user that is
			// currently assigned can still be shown.
			return addIfNeeded(values, getInitialValue()); 
		} 
		
		/// <summary> Get the value to display to the user
		/// 
		/// </summary>
		/// <param name="value">the value as set in the addItem() method
		/// </param>
		/// <returns> the string to display.
		/// </returns>
		public override System.String getValueDisplay(int value)
		{
			cacheCatalog();
			
			// -1 is the empty choice added in getAllPossibleValues.
			if (value == -1)
				return EMPTY_STRING;
			
			// Searches all cached users, deleted ones included, so a deleted assignee still shows
			// a name.
			for (int i = 0; i < m_users.Length; i++)
			{
				if (value == m_users[i].getID())
					return m_users[i].getName();
			}
			
			// shouldn't happen
			return Res.formatKey(ResIDs.USER_PROPERTY_EDITOR_VALUE_DISPLAY, new System.Object[]{new java.lang.Integer(value)});
		}

		/// <summary> Shows a user by its name.</summary>
		public class UserNameView : StringView
		{
			private UserPropertyEditorModel m_model;

			public UserNameView(UserPropertyEditorModel model)
			{
				m_model = model;
			}

			public virtual System.String getText(System.Object o)
			{
				return ((com.quavavio.starteam.User) o).getName();
			}
		}
	}
}
