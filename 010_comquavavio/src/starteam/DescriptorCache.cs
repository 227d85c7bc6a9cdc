using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
	/// <summary>
	/// The catalog of one class of a server: for each object, its creation-time descriptors
	/// (DescriptorData), read with the catalog commands. The repository is the Server. The
	/// property IDs of the descriptor columns come with every catalog read.
	/// </summary>
	public class DescriptorCache : IndexedGlobalCache
	{
		private int m_classID;
		private int[] m_propertyIDs;

		internal DescriptorCache(Server_CacheManager mgr, int classID) : base(mgr, 25)
		{
			m_classID = classID;
			m_propertyIDs = null;
		}

		/// <returns> the property IDs of the descriptors, in descriptor order </returns>
		internal virtual int[] getPropertyIDs(object repository)
		{
			lock (this)
			{
				if (m_propertyIDs == null)
				{
					fetchAllIDs(repository);
				}
				return m_propertyIDs;
			}
		}

		/// <summary>
		/// Reads the whole catalog: every object's descriptors go into the cache, and their IDs
		/// are returned.
		/// </summary>
		protected internal override int[] fetchAllIDs(object repository)
		{
			Server server = (Server)repository;
			Matrix matrix = new Matrix();
			CmdGetCatalog cmd = new CmdGetCatalog(m_classID, -1, matrix);
			cmd.execute(server.useConnection(), server.getSession().getID(), 0, m_classID);
			lock (this)
			{
				m_propertyIDs = matrix.m_propertyIDs;
			}
			int n = matrix.m_items.size();
			int[] ids = new int[n];
			for (int i = 0; i < n; i++)
			{
				DescriptorData data = (DescriptorData)matrix.m_items.elementAt(i);
				ids[i] = data.getID();
				set(data);
			}
			return ids;
		}

		/// <summary>
		/// Reads the descriptors of the given objects, one per ID in ID order; an object the
		/// server did not return gets empty descriptors.
		/// </summary>
		protected internal override Cacheable[] fetch(object repository, int[] ids)
		{
			Server server = (Server)repository;
			Matrix matrix = new Matrix();
			CmdGetCatalogSet cmd = new CmdGetCatalogSet(m_classID, ids, matrix);
			cmd.execute(server.useConnection(), server.getSession().getID(), 0, m_classID);
			lock (this)
			{
				m_propertyIDs = matrix.m_propertyIDs;
			}
			java.util.Hashtable byID = new java.util.Hashtable();
			for (int i = 0; i < matrix.m_items.size(); i++)
			{
				DescriptorData data = (DescriptorData)matrix.m_items.elementAt(i);
				byID.put(new java.lang.Integer(data.getID()), data);
			}
			Cacheable[] result = new Cacheable[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				DescriptorData data = (DescriptorData)byID.get(new java.lang.Integer(ids[i]));
				result[i] = data != null ? data : new DescriptorData(ids[i], new object[matrix.m_propertyIDs == null ? 0 : matrix.m_propertyIDs.Length]);
			}
			return result;
		}

		protected internal override CacheRef newCacheRef(object repository, Cacheable obj)
		{
			return new ObjectDescriptors((DescriptorData)obj);
		}

		/// <summary>
		/// Collects a catalog reply: one DescriptorData per object, its values in column order.
		/// </summary>
		private class Matrix : VariantMatrix_Marshaler
		{
			internal int[] m_propertyIDs;
			internal java.util.Vector m_items = new java.util.Vector();

			public virtual void setPropertyCount(int nProperties)
			{
				m_propertyIDs = new int[nProperties];
			}

			public virtual void setPropertyIdAt(int index, int PID)
			{
				m_propertyIDs[index] = PID;
			}

			public virtual void startItems(int nItems)
			{
			}

			public virtual object startItem(int id)
			{
				return new DescriptorData(id, new object[m_propertyIDs == null ? 0 : m_propertyIDs.Length]);
			}

			public virtual void setProperty(object item, int index, object value)
			{
				((DescriptorData)item).setDescriptor(index, value);
			}

			public virtual void endItem(object item)
			{
				m_items.addElement(item);
			}

			public virtual void endItems()
			{
			}
		}
	}
}
