using System;
using System.Collections;
namespace com.quavavio.starteam
{
	
	/// <summary> Abstract <code>CacheRefCollection</code> that provides name-based query
	/// access by maintaining an appropriate hashtable (as detailed by Joshua Bloch
	/// in <i>Effective Java Programming Language Guide</i>, Addison-Wesley, 2001).
	/// 
	/// <p>The hashtable is maintained lazily: it is initially empty, and it
	/// is always discarded (if it is not already to be discarded) whenever this
	/// collection gets cleared.  Then, the next <code>getByName</code> invocation,
	/// if any, will cause the hashtable to be rebuilt as necessary.</p>
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class NamedCacheRefCollection:CacheRefCollection
	{
		/// <summary> Initializes the hashtable for the name-based queries.</summary>
		/// <param name="cache">
		/// the disk cache
		/// </param>
		/// <param name="repository">
		/// the repository object
		/// </param>
		public NamedCacheRefCollection(ReferenceFactoryCache cache, System.Object repository):base(cache, repository)
		{
            NamedCacheRefCollection self = this;
            self.initFields();
		}
		
		/// <summary> Copy constructor.  Copies out the disk cache.</summary>
		/// <param name="other">
		/// the other to copy from
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]
		internal NamedCacheRefCollection(NamedCacheRefCollection other):base(other)
		{
            NamedCacheRefCollection self = this;
            self.initFields();

			m_nameHashedRefs = null;
			// Setting the stamp one below the copied collection's timestamp forces the first
			// getByName to rebuild the name table.
			m_nameHashtableTimestamp = base.getTimestamp() - 1;
        }
		
		/// <summary> Clears this collection together with the name hashtable.
		/// </summary>
		public override void  clear()
		{
			base.clear();
			if (m_nameHashedRefs != null)
				m_nameHashedRefs.clear();
			// Resetting to zero makes the next getByName rebuild once the collection's timestamp
			// moves past zero.
			m_nameHashtableTimestamp = 0L;
		}
		
		/// <summary> Returns the named cache ref with the specified name.</summary>
		/// <param name="name">
		/// the name to look up
		/// </param>
		/// <returns> the cache ref with the specified name (or null if no reference in
		/// this collection has that name)
		/// </returns>
		public virtual NamedCacheRef getByName(System.String name)
		{
			// Populating first ensures the timestamp compared below reflects the loaded
			// references.
			base.populate();
			
			// The table is rebuilt only when the collection changed since the last build; with
			// duplicate names the later reference wins.
			if (m_nameHashtableTimestamp < base.getTimestamp())
			{
				java.util.Vector vec = base.getRefs();
				// Sized to the current reference count to avoid rehashing during the rebuild.
				m_nameHashedRefs = new java.util.Hashtable(vec.size());
				java.util.Enumeration data = vec.elements();
				while (data.hasMoreElements())
				{
					NamedCacheRef ref_ = (NamedCacheRef) data.nextElement();
					m_nameHashedRefs.put(ref_.getRefName(), ref_);
				}

				m_nameHashtableTimestamp = base.getTimestamp();
			}
			// Returns null for an unknown name.
			return (NamedCacheRef) m_nameHashedRefs.get(name);
		}
		
		
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]

		private void initFields()
		{
			m_nameHashedRefs = new java.util.Hashtable();
			m_nameHashtableTimestamp = 0L;
		}

		/// <summary> Hash table from reference names to references.  This is
		/// used to respond to <code>getByName</code> invocations
		/// </summary>
        private java.util.Hashtable m_nameHashedRefs;
        private long m_nameHashtableTimestamp;
    }
}
