namespace Elrevia.StarTeam
{
	using System;
	using Util.JSharp;

	/// <summary>
	/// Description of RevisionID.
	/// </summary>
	public class RevisionID : IWrapper
	{
		/// <summary>
		/// Makes sure the SDK is initialized before any RevisionID is built or wrapped.
		/// </summary>
		static RevisionID()
		{
			SDKWrapper.Init();
		}

		object IWrapper.Unwrap() => m_impl;

		public override string ToString() => m_impl.ToString();

		public override bool Equals(object obj)
		{
			// Equality and hashing follow the Java object, so two wrappers around equal Java
			// RevisionIDs count as equal.
			return obj is RevisionID && m_impl.Equals((com.quavavio.starteam.RevisionID) (RevisionID) obj);
		}

		public override int GetHashCode() => m_impl.GetHashCode();

		public static implicit operator com.quavavio.starteam.RevisionID(RevisionID arg)
		{
			// Null maps to null so optional revision arguments pass through without a check.
			return (arg != null) ? arg.m_impl : null;
		}

		private com.quavavio.starteam.RevisionID m_impl = null;

		public RevisionID(com.quavavio.starteam.RevisionID impl) => m_impl = impl;

		public static RevisionID Wrap(com.quavavio.starteam.RevisionID impl)
		{
			// Returns null for a null SDK result.
			return (impl != null) ? new RevisionID(impl) : null;
		}

		public RevisionID(int objectID, int revision)
		{
			// The Java constructor builds the identifier from an object id and a revision within
			// that object's history.
			m_impl = new com.quavavio.starteam.RevisionID(objectID, revision);
		}

		/// <summary>
		/// This method determines if the RevisionID represents the most recent version
		/// of its object, as identified by the ObjectID.  (Revision == Item.NEWEST)
		/// </summary>
		public bool IsTip
		{
			get
			{
				try
				{
					return m_impl.isTip();
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// Returns the ObjectID of the Revision.  This is the object id that is revisioned.  For example,
		/// given an archive.getId() of 2, a revision history may be setup for file id 3, which is the
		/// objectID of the view member that points to the archive id "2" with the view property "History" or
		/// Query.RevisonHistoryId.
		/// </summary>
		public int ObjectID
		{
			get
			{
				try
				{
					return m_impl.getObjectID();
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}

			set
			{
				try
				{
					// Writes straight into the shared Java object, so anyone else holding the same
					// Java RevisionID sees the change.
					m_impl.setObjectID(value);
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// Returns the Revision of Item, which is an ID within a particular revision history.  View member files and 
		/// folders can only have one revision history.  A view member references another object (objectID should != 0),
		/// which may have multiple revisions--hence, one view member file has a revision of 1, implicitly, within
		/// its revision history.
		/// There can be multiple revision histories within an Archive.  Each revision history identified by the
		/// revisionHistoryID maps to a view member file or folder, which represents the root. For each revision
		/// history identified revisionHistoryID, there is some ID range between 1 and N within that revision
		/// history.  Hence, the combination of a revisionHistoryID and a revision within that ID range identify
		/// a tip-level historical revision of an Item.
		/// The primary key of the History table is a revisionHistoryID, notRevisionId.  This implies that the object
		/// id of the view member that should be used when querying the History table.
		/// </summary>
		public int Revision
		{
			get
			{
				try
				{
					return m_impl.getRevision();
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}

			set
			{
				try
				{
					m_impl.setRevision(value);
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}
	}
}
