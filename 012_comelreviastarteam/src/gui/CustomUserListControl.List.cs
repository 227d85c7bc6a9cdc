namespace com.elrevia.starteam.gui
{
	using System.Windows.Forms;

	using com.quavavio.starteam;

	public partial class CustomUserListControl
	{
		public partial class UserListControl
		{
			private void InitializeComponent()
			{
				this.userList = new ListBox();
				this.userList.Name = "userList";
				this.addButton = new Button();
				this.addButton.Name = "addButton";
				this.addButton.Text = Res.getActionInfo(ResIDs.CUSTOM_USER_LIST_ADD_USER_ACTION).getText();
				this.addButton.Click += new System.EventHandler(this.addButton_Click);
				this.removeButton = new Button();
				this.removeButton.Name = "removeButton";
				this.removeButton.Text = Res.getActionInfo(ResIDs.CUSTOM_USER_LIST_REMOVE_USER_ACTION).getText();
				this.removeButton.Enabled = false;
				this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
				this.Controls.Add(this.userList);
				this.Controls.Add(this.addButton);
				this.Controls.Add(this.removeButton);
				this.Size = new System.Drawing.Size(300, 150);
			}

			/// <summary>
			/// Lists the users the item's property holds; that list is the initial one updateUsers
			/// compares against.
			/// </summary>
			public virtual void setNewItem(Item it)
			{
				m_item = it;
				m_server = it.getServer();
				m_allUsers = m_server.getUsers();
				// Cleared on every call, so updateUsers compares against this item's users only.
				m_initial.removeAllElements();
				userList.Items.Clear();
				object value = it.get(m_owner.m_propertyName);
				int[] ids = value as int[];
				// The property may hold the ids as raw bytes instead of ints; those are converted
				// to ints.
				if (ids == null && value is sbyte[])
					ids = com.quavavio.util.ByteOrder.byteArrayToIntArray((sbyte[]) value);
				// With no usable value both lists stay empty.
				if (ids == null)
					return;
				foreach (int id in ids)
				{
					User user = m_server.getUser(id);
					// An id the server has no user for is listed as the bare number, e.g. "42".
					Resource res = new Resource(this, user == null ? "" + id : user.getName(), id);
					m_initial.addElement(res);
					userList.Items.Add(res);
				}
			}
		}
	}
}
