namespace com.quavavio.starteam
{
	/// <summary>
	/// Enumerates an array of properties in order.
	/// </summary>
	internal class PropertyEnumeration : java.util.Enumeration
	{
		private Property[] m_properties;
		private int m_index;

		internal PropertyEnumeration(Property[] properties)
		{
			// A null array enumerates as empty instead of failing in hasMoreElements.
			m_properties = properties == null ? new Property[0] : properties;
			m_index = 0;
		}

		public virtual bool hasMoreElements()
		{
			return m_index < m_properties.Length;
		}

		public virtual object nextElement()
		{
			// Reading past the end throws, as the Enumeration contract requires.
			if (m_index >= m_properties.Length)
			{
				throw new java.util.NoSuchElementException();
			}
			return m_properties[m_index++];
		}
	}
}
