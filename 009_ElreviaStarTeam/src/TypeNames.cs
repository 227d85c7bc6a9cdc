namespace Elrevia.StarTeam
{
	/// <summary>
	/// This class provides standard Type names. You can use these names to explicitly
	/// refer to a type without relying on the type numbering scheme. Using the names
	/// lets you write version-independent code.
	///
	/// The types are designated as such:
	///     U - User Type
	///     S - System Type
	/// </summary>
	public class TypeNames : Elrevia.StarTeam.Util.JSharp.IWrapper
	{
		static TypeNames()
		{
			// Runs once, before first use of this class, so the SDK is ready whenever a name is
			// read.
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
			Elrevia.StarTeam.TypeNames that = obj as Elrevia.StarTeam.TypeNames;
			// Equality holds only between two TypeNames wrappers whose underlying objects are
			// equal; any other obj, null included, gives false.
			return that != null && this.m_impl.Equals((com.quavavio.starteam.TypeNames)that);
		}
		public override int GetHashCode()
		{
			return this.m_impl.GetHashCode();
		}

		/// <summary>
		/// Null maps to null so an absent wrapper unwraps without a NullReferenceException.
		/// </summary>
		public static implicit operator com.quavavio.starteam.TypeNames(Elrevia.StarTeam.TypeNames arg) { if (arg != null) return arg.m_impl; return null; }

		private com.quavavio.starteam.TypeNames m_impl = null;

		/// <summary>
		/// No null check here; a null impl makes every property below throw NullReferenceException.
		/// </summary>
		public TypeNames(com.quavavio.starteam.TypeNames impl)
		{
			this.m_impl = impl;
		}

		public static TypeNames Wrap(com.quavavio.starteam.TypeNames impl)
		{
			// Wrap returns null for null input rather than a wrapper around nothing.
			if (impl != null)
				return new TypeNames(impl);
			else
				return null;
		}

		/// <summary>
		/// U - Audit definition type
		/// </summary>
		public string AUDIT
		{
			get
			{
				try
				{
					// Each name is read from the library on every access, not cached, so it
					// matches whatever the library reports.
					return m_impl.AUDIT;
				}
				catch (java.lang.Throwable e)
				{
					// Every property uses this pattern: the Java throwable is converted to its
					// .NET counterpart and rethrown.
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //AUDIT

		/// <summary>
		/// U - Change request property type
		/// </summary>
		public string CHANGEREQUEST
		{
			get
			{
				try
				{
					return m_impl.CHANGEREQUEST;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //CHANGEREQUEST

		/// <summary>
		/// U - File
		/// </summary>
		public string FILE
		{
			get
			{
				try
				{
					return m_impl.FILE;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //FILE

		/// <summary>
		/// U - Folder
		/// </summary>
		public string FOLDER
		{
			get
			{
				try
				{
					return m_impl.FOLDER;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //FOLDER

		/// <summary>
		/// U - Item
		/// </summary>
		public string ITEM
		{
			get
			{
				try
				{
					return m_impl.ITEM;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //ITEM

		/// <summary>
		/// U - Item reference
		/// </summary>
		public string ITEM_REFERENCE
		{
			get
			{
				try
				{
					return m_impl.ITEM_REFERENCE;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //ITEM_REFERENCE

		/// <summary>
		/// U - Item revision
		/// </summary>
		public string ITEM_REVISION
		{
			get
			{
				try
				{
					return m_impl.ITEM_REVISION;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //ITEM_REVISION

		/// <summary>
		/// U - Label
		/// </summary>
		public string LABEL
		{
			get
			{
				try
				{
					return m_impl.LABEL;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //LABEL

		/// <summary>
		/// U - Link
		/// </summary>
		public string LINK
		{
			get
			{
				try
				{
					return m_impl.LINK;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //LINK

		/// <summary>
		/// U - Project
		/// </summary>
		public string PROJECT
		{
			get
			{
				try
				{
					return m_impl.PROJECT;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //PROJECT

		/// <summary>
		/// U - Promotion model
		/// </summary>
		public string PROMOTIONMODEL
		{
			get
			{
				try
				{
					return m_impl.PROMOTIONMODEL;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //PROMOTIONMODEL

		/// <summary>
		/// U - Promotion state
		/// </summary>
		public string PROMOTIONSTATE
		{
			get
			{
				try
				{
					return m_impl.PROMOTIONSTATE;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //PROMOTIONSTATE

		/// <summary>
		/// U - Requirement
		/// </summary>
		public string REQUIREMENT
		{
			get
			{
				try
				{
					return m_impl.REQUIREMENT;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //REQUIREMENT

		/// <summary>
		/// S - Type
		/// </summary>
		public string TYPE
		{
			get
			{
				try
				{
					// One of only two names marked as a system type; the rest are user types.
					return m_impl.TYPE;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //TYPE

		/// <summary>
		/// U - Task
		/// </summary>
		public string TASK
		{
			get
			{
				try
				{
					return m_impl.TASK;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //TASK

		/// <summary>
		/// U - Task dependency type
		/// </summary>
		public string TASKDEPENDENCY
		{
			get
			{
				try
				{
					return m_impl.TASKDEPENDENCY;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //TASKDEPENDENCY

		/// <summary>
		/// U - Topic
		/// </summary>
		public string TOPIC
		{
			get
			{
				try
				{
					return m_impl.TOPIC;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //TOPIC

		/// <summary>
		/// U - User
		/// </summary>
		public string USER
		{
			get
			{
				try
				{
					return m_impl.USER;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //USER

		/// <summary>
		/// U - UserAccount
		/// </summary>
		public string USERACCOUNT
		{
			get
			{
				try
				{
					return m_impl.USERACCOUNT;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //USERACCOUNT

		/// <summary>
		/// S - View
		/// </summary>
		public string VIEW
		{
			get
			{
				try
				{
					// The other system type name, besides TYPE.
					return m_impl.VIEW;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //VIEW

		/// <summary>
		/// U - Work Record
		/// </summary>
		public string WORKRECORD
		{
			get
			{
				try
				{
					return m_impl.WORKRECORD;
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //WORKRECORD

		/// <summary>
		/// Returns an array containing string literals of all of the mapped type names
		/// returned by this class.
		/// </summary>
		/// <returns>
		/// An array of the type names
		/// </returns>
		public System.String[] MappedValues
		{
			get
			{
				try
				{
					// A fresh read on each access; a changed array shows up the next time it is
					// read.
					return m_impl.getMappedValues();
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //getMappedValues
	}
}
