using System;
namespace com.quavavio.starteam
{
	
	/// <summary> Helper class that wraps <code>PropertyValues</code> with a name and
	/// description.  A collection of this is internally referred to as a
	/// "property configuration."  These are registered into various <code>Filter</code>
	/// collections as appropriate.
	/// 
	/// @see Filter
	/// @see FilterNodeCollection
	/// @see FolderFilterList
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class NamedPropertyValues
	{
		/// <param name="name">
		/// The name for this property configuration.
		/// </param>
		/// <param name="description">
		/// The description for this property configuration.
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]
		internal NamedPropertyValues(System.String name, System.String description)
		{
            NamedPropertyValues self = this;
            self.initFields();


			m_name = name;
			m_description = description;
		}

		public virtual System.String getName()
		{
			return m_name;
		}
		
		/// <param name="name">
		/// the name which was set.
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual void  setName(System.String name)
		{
			m_name = name;
		}

		public virtual System.String getDescription()
		{
			return m_description;
		}
		
		/// <param name="description">
		/// the description which was set.
		/// </param>
		public virtual void  setDescription(System.String description)
		{
			m_description = description;
		}

        public virtual System.String[] getPropertyNames()
		{
			// The property values are null until setPropertyValues is called, so this and the
			// other property accessors throw before then.
			return m_propertyValues.getPropertyNames();
		}
		
		/// <param name="propertyName">
		/// the name of the property to retrieve the value from.
		/// </param>
		public virtual System.Object getProperty(System.String propertyName)
		{
			return m_propertyValues.get(propertyName);
		}
		
		/// <param name="propertyName">
		/// the name of the property to set.
		/// </param>
		/// <param name="value">
		/// the value to set the property to.
		/// </param>
		public virtual System.Object putProperty(System.String propertyName, System.Object value)
		{
			return m_propertyValues.put(propertyName, value);
		}
		
		/// <param name="propertyName">
		/// the name of the property to remove.
		/// </param>
		public virtual System.Object removeProperty(System.String propertyName)
		{
			return m_propertyValues.remove(propertyName);
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual PropertyValues getPropertyValues()
		{
			return m_propertyValues;
		}
		
		/// <param name="propertyValues">
		/// the PropertyValues to set.
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual void  setPropertyValues(PropertyValues propertyValues)
		{
			m_propertyValues = propertyValues;
		}
		
		/// <param name="pv">
		/// the object to copy into this one.
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual void  copyInto(NamedPropertyValues pv)
		{
			// Name and description are copied as references; the property values are copied into
			// the target's existing set, which must already be set.
			pv.setName(getName());
			pv.setDescription(getDescription());
			getPropertyValues().copyInto(pv.getPropertyValues());
		}
		
		
		/// <returns>true if the properties of two objects are equal.
		/// </returns>
        [com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual bool isEqualTo(NamedPropertyValues pv)
		{
            if (pv == null) return false;

            // Names and descriptions match when both are null or both are equal strings.
            if (m_name != null) { if (!m_name.Equals(pv.m_name)) return false; } else { if (pv.m_name != null) return false; }
            if (m_description != null) { if (!m_description.Equals(pv.m_description)) return false; } else { if (pv.m_description != null) return false; }
            // Throws when this object has no property values; a null on the other side is left to
            // PropertyValues.isEqualTo.
            if (!m_propertyValues.isEqualTo(pv.m_propertyValues)) return false;
            return true;
		}
		
        public override String ToString()
        {
            String res = "Name: " + getName();

            res += ", Description: " + getDescription();
            // Throws if no property values have been set.
            res += ", PropertyValues: " + m_propertyValues.ToString();

            return res;
        }


        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  initFields()
		{
			// All fields start as null; the constructor sets only the name and description.
			m_propertyValues = null;
			m_name = null;
			m_description = null;
		}

        internal PropertyValues m_propertyValues;
        internal System.String m_name;
        internal System.String m_description;
	}
}
