namespace Elrevia.StarTeam
{
	/// <summary>
	///
	/// This class represents a StarTeam user object. This object is used
	/// to represent the current user in a StarTeam object model. There is
	/// a one to one mapping between object model instances and user objects.
	/// The user represents all the line item properties of a <B>user</B>.
	/// <P>
	///
	/// </summary>
	public class User
		: Elrevia.StarTeam.Util.JSharp.IWrapper
	{
		static User()
		{
			// Makes sure the SDK is set up before any user wrapper is used.
			Elrevia.StarTeam.SDKWrapper.Init();
		}

		object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap()
		{
			return this.m_impl;
		}
		public override string ToString()
		{
			return m_impl.ToString();
		}
		public override bool Equals(object obj)
		{
			Elrevia.StarTeam.User that = obj as Elrevia.StarTeam.User;
			// Equality needs both to be User wrappers with equal underlying objects; IsEqualTo
			// asks the library instead.
			return that != null && this.m_impl.Equals((com.quavavio.starteam.User)that);
		}
		public override int GetHashCode()
		{
			return this.m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.User(Elrevia.StarTeam.User arg) { if (arg != null) return arg.m_impl; return null; }

		private com.quavavio.starteam.User m_impl = null;

		public User(com.quavavio.starteam.User impl)
		{
			this.m_impl = impl;
		}

		public static User Wrap(com.quavavio.starteam.User impl)
		{
			if (impl != null)
				return new User(impl);
			else
				return null;
		}

		/// <summary>
		///Clone(): replicates an user.
		///</summary>
		public virtual object Clone()
		{
			try
			{
				// Casts through CacheRef to reach Clone, and the result is wrapped by its runtime
				// type, so callers must cast it back.
				return Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap((object)((System.ICloneable)m_impl).Clone());
			}
			catch (java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		} //clone method

		/// <summary>
		///isEqualTo(): indicates whether this user is equal to another user.
		///</summary>
		public virtual bool IsEqualTo(
		  Elrevia.StarTeam.User user
		)
		{
			try
			{
				// The argument converts implicitly; a null user reaches the library as null.
				return m_impl.isEqualTo(user);
			}
			catch (java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		} // isEqualTo method

		/// <summary>
		///Copy(): constructs another instance of the user object with the same state as the current instance.
		///</summary>
		public virtual Elrevia.StarTeam.User Copy()
		{
			try
			{
				// Copy, unlike Clone, returns a typed User and may return null if the library
				// copies nothing.
				return Elrevia.StarTeam.User.Wrap(m_impl.copy());
			}
			catch (java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		} //copy method

		/// <summary>
		/// Gets the server associated with this user.
		/// </summary>
		/// <returns>The server instance.
		/// </returns>
		public Elrevia.StarTeam.Server Server
		{
			get
			{
				try
				{
					// Null from the library gives a null Server rather than an empty wrapper.
					return Elrevia.StarTeam.Server.Wrap(m_impl.getServer());
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //getServer method

		/// <summary>
		/// Gets the server assigned ID for this user.
		/// </summary>
		/// <returns>The unique ID of the user. This ID is assigned by the server.
		/// </returns>
		public int ID
		{
			get
			{
				try
				{
					return m_impl.getID();
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //getID method

		/// <summary>
		/// Gets the result of the server called <code>isDeleted()</code> method
		/// </summary>
		/// <returns>
		/// true if this user object is marked deleted.
		/// </returns>
		public bool IsDeleted
		{
			get
			{
				try
				{
					return m_impl.isDeleted();
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //isDeleted method

		/// <summary>
		/// Gets the result of the server called <code>getName()</code> method
		/// </summary>
		/// <returns>
		///  the name of a server User
		/// </returns>
		public string Name
		{
			get
			{
				try
				{
					return m_impl.getName();
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //getName method
	}
}
