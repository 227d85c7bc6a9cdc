namespace com.quavavio.starteam
{
	/// <summary>
	/// The names and enum codes that depend on the server's revision level: one TypeNames,
	/// PropertyNames and PropertyEnums set per level, built on first use and then shared by every
	/// server and cache manager at that level.
	/// </summary>
	internal class Server_PseudoConstants
	{
		private static java.util.Hashtable s_byRevision = new java.util.Hashtable();

		private TypeNames m_typeNames;
		private PropertyNames m_propertyNames;
		private PropertyEnums m_propertyEnums;

		private Server_PseudoConstants(int revisionLevel)
		{
			m_typeNames = new TypeNames(revisionLevel);
			m_propertyNames = new PropertyNames(revisionLevel);
			m_propertyEnums = new PropertyEnums(revisionLevel);
		}

		/// <returns> the set for the given server revision level </returns>
		internal static Server_PseudoConstants get(int revisionLevel)
		{
			lock (s_byRevision)
			{
				java.lang.Integer key = new java.lang.Integer(revisionLevel);
				Server_PseudoConstants psc = (Server_PseudoConstants)s_byRevision.get(key);
				if (psc == null)
				{
					psc = new Server_PseudoConstants(revisionLevel);
					s_byRevision.put(key, psc);
				}
				return psc;
			}
		}

		internal virtual TypeNames getTypeNames()
		{
			return m_typeNames;
		}

		internal virtual PropertyNames getPropertyNames()
		{
			return m_propertyNames;
		}

		internal virtual PropertyEnums getPropertyEnums()
		{
			return m_propertyEnums;
		}
	}
}
