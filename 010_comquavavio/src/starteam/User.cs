namespace com.quavavio.starteam
{
	
	/// <summary>
	/// StarTeam user definition.
	/// </summary>
	public partial class User : CacheRef
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal User(Server s, User_Data userData):base(userData)
		{
			// Each user keeps a reference to the server it came from.
			m_server = s;
		}
		
		private User_Data getData()
		{
			return (User_Data) this.getCachedObject();
		}

		/// <summary>
		///  Returns a new copy of this user.
		/// </summary>
		/// <returns>A copy of this user object.</returns>
		public virtual User copy()
		{
			// The copy has its own data object but the same server.
			return new User(m_server, (User_Data) this.getData().copy());
		}

		/// <summary>
		///  Determines whether the specified user is equal to this user.
		///  Two User objects are considered equal if they have the same
		///  data fields.
		/// </summary>
		/// <param name="user">The specified user object.</param>
		/// <returns>True if the users are equivalent, False otherwise.</returns>
		public virtual bool isEqualTo(User user)
		{
			if (user == null)
			{
				return false;
			}
			// A null user is never equal. Otherwise equality is decided by the data objects alone,
			// without comparing servers.
			return getData().isEqualTo(user.getData());
		}

		/// <summary>
		/// Gets the server instance that owns this user object.
		/// </summary>
		public virtual Server getServer()
		{
			return m_server;
		}

		/// <summary>
		/// Gets the numeric identifier of this user instance.
		/// </summary>
		public override int getID()
		{
			return this.getData().getID();
		}

		/// <summary>
		/// Gets the logon name of this user instance.
		/// </summary>
		public virtual System.String getName()
		{
			return this.getData().getName();
		}

		/// <summary>
		/// Determines if this user instance has been deleted.
		/// </summary>
		public virtual bool isDeleted()
		{
			return this.getData().isDeleted();
		}

		/// <summary>
		/// Returns a suitable string representaion of this user's name.
		/// </summary>
		public override string ToString()
		{
			return this.getName();
		}
	}
}
