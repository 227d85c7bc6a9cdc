/*
 * Joins the managed RevisionIdentifier interface to the SDK's RevisionIdentifier, so one object
 * can be handed to either side. Each constructor takes one side and builds the other. From an SDK
 * object it keeps that object as m_in and wraps it in the nested Wrapper as m_out. From a managed
 * object it keeps that object as m_out and wraps it in Unwrapper as m_in. Managed members forward
 * to m_out and SDK methods forward to m_in, so both routes reach the same object that was passed
 * in. RepositoryID has a getter on both sides and no setter.
 */
namespace Elrevia.StarTeam
{
	/// <summary>
	/// Description of RevisionIdentifierAdapter.
	/// </summary>
	public class RevisionIdentifierAdapter : RevisionIdentifier, com.quavavio.starteam.RevisionIdentifier
	{
		/// <summary>
		/// This is the SDK-facing target that the Java-style get and set methods call into.
		/// </summary>
		private com.quavavio.starteam.RevisionIdentifier m_in = null;
		/// <summary>
		/// This is the managed-facing target that the interface properties call into.
		/// </summary>
		private RevisionIdentifier m_out = null;

		public RevisionIdentifierAdapter(com.quavavio.starteam.RevisionIdentifier arg)
		{
			m_in = arg;
			// The SDK object is used directly for m_in and through Wrapper for m_out, so a
			// property set on the managed side ends in a call on arg.
			m_out = new Wrapper(arg);
		}

		public RevisionIdentifierAdapter(RevisionIdentifier arg)
		{
			// Unwrapper turns SDK calls into property accesses on arg, so a call to
			// setRevisionNumber(4) ends up setting arg.RevisionNumber to 4.
			m_in = new Unwrapper(arg);
			m_out = arg;
		}

		/// <summary>
		/// Explicit interface implementation makes these members reachable only through a
		/// RevisionIdentifier reference.
		/// </summary>
		int RevisionIdentifier.RootObjectID
		{
			get { return m_out.RootObjectID; }
			set { m_out.RootObjectID = value; }
		}

		string RevisionIdentifier.RepositoryID
		{
			get { return m_out.RepositoryID; }
		}

		int RevisionIdentifier.RevisionNumber
		{
			get { return m_out.RevisionNumber; }
			set { m_out.RevisionNumber = value; }
		}

		int RevisionIdentifier.ContentRevision
		{
			get { return m_out.ContentRevision; }
			set { m_out.ContentRevision = value; }
		}

		int RevisionIdentifier.ObjectID
		{
			get { return m_out.ObjectID; }
			set { m_out.ObjectID = value; }
		}

		string RevisionIdentifier.DotNotation
		{
			get { return m_out.DotNotation; }
			set { m_out.DotNotation = value; }
		}

		/// <summary>
		/// The SDK-side methods are also implemented explicitly, so the SDK reaches them through
		/// its own interface type.
		/// </summary>
		int com.quavavio.starteam.RevisionIdentifier.getRootObjectID()
		{
			return m_in.getRootObjectID();
		}

		void com.quavavio.starteam.RevisionIdentifier.setRootObjectID(int value)
		{
			m_in.setRootObjectID(value);
		}

		string com.quavavio.starteam.RevisionIdentifier.getRepositoryID()
		{
			return m_in.getRepositoryID();
		}

		int com.quavavio.starteam.RevisionIdentifier.getRevisionNumber()
		{
			return m_in.getRevisionNumber();
		}

		void com.quavavio.starteam.RevisionIdentifier.setRevisionNumber(int value)
		{
			m_in.setRevisionNumber(value);
		}

		int com.quavavio.starteam.RevisionIdentifier.getContentRevision()
		{
			return m_in.getContentRevision();
		}

		void com.quavavio.starteam.RevisionIdentifier.setContentRevision(int value)
		{
			m_in.setContentRevision(value);
		}

		int com.quavavio.starteam.RevisionIdentifier.getObjectID()
		{
			return m_in.getObjectID();
		}

		void com.quavavio.starteam.RevisionIdentifier.setObjectID(int value)
		{
			m_in.setObjectID(value);
		}

		string com.quavavio.starteam.RevisionIdentifier.getDotNotation()
		{
			return m_in.getDotNotation();
		}

		void com.quavavio.starteam.RevisionIdentifier.setDotNotation(string value)
		{
			m_in.setDotNotation(value);
		}

		/// <summary>
		/// Maps each managed property onto the matching getter and setter of the SDK object it
		/// holds.
		/// </summary>
		class Wrapper : RevisionIdentifier
		{
			private com.quavavio.starteam.RevisionIdentifier m_arg = null;

			public Wrapper(com.quavavio.starteam.RevisionIdentifier arg)
			{
				m_arg = arg;
			}

			public int RootObjectID
			{
				get { return m_arg.getRootObjectID(); }
				set { m_arg.setRootObjectID(value); }
			}

			public string RepositoryID
			{
				get { return m_arg.getRepositoryID(); }
			}

			public int RevisionNumber
			{
				get { return m_arg.getRevisionNumber(); }
				set { m_arg.setRevisionNumber(value); }
			}

			public int ContentRevision
			{
				get { return m_arg.getContentRevision(); }
				set { m_arg.setContentRevision(value); }
			}

			public int ObjectID
			{
				get { return m_arg.getObjectID(); }
				set { m_arg.setObjectID(value); }
			}

			public string DotNotation
			{
				get { return m_arg.getDotNotation(); }
				set { m_arg.setDotNotation(value); }
			}
		}

		/// <summary>
		/// Does the reverse of Wrapper and maps each SDK get or set method onto a property of the
		/// managed object.
		/// </summary>
		class Unwrapper : com.quavavio.starteam.RevisionIdentifier
		{
			private RevisionIdentifier m_arg = null;

			public Unwrapper(RevisionIdentifier arg)
			{
				m_arg = arg;
			}

			public int getRootObjectID()
			{
				return m_arg.RootObjectID;
			}

			public void setRootObjectID(int value)
			{
				m_arg.RootObjectID = value;
			}

			public string getRepositoryID()
			{
				return m_arg.RepositoryID;
			}

			public int getRevisionNumber()
			{
				return m_arg.RevisionNumber;
			}

			public void setRevisionNumber(int value)
			{
				m_arg.RevisionNumber = value;
			}

			public int getContentRevision()
			{
				return m_arg.ContentRevision;
			}

			public void setContentRevision(int value)
			{
				m_arg.ContentRevision = value;
			}

			public int getObjectID()
			{
				return m_arg.ObjectID;
			}

			public void setObjectID(int value)
			{
				m_arg.ObjectID = value;
			}

			public string getDotNotation()
			{
				return m_arg.DotNotation;
			}

			public void setDotNotation(string value)
			{
				m_arg.DotNotation = value;
			}
		}
	}
}
