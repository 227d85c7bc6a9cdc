/*
 * Backs a property chooser with three lists: properties available to pick, kept sorted by display
 * name; properties chosen, in user order; and advanced properties not currently chosen. The
 * advanced flag decides whether advanced properties also appear among the available ones.
 * initFromFilter seeds the chosen list from a filter's columns, and updateFilter writes the chosen
 * list back as the filter's columns, keeping existing widths.
 */
using System;
using System.Collections;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;


namespace com.elrevia.starteam.gui.model
{
	
	
	public class PropertyChooserModel
	{
        /// <summary>
        /// Supplies each property's display name to the localized sort.
        /// </summary>
        public class PropertyNameView : StringView
        {
            private void InitBlock(PropertyChooserModel enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }
            private PropertyChooserModel enclosingInstance;
            public virtual string getText(object o)
            {
                return enclosingInstance.getPropertyDisplayName((com.quavavio.starteam.Property) o);
            }
            public PropertyNameView(PropertyChooserModel enclosing_Instance)
            {
                InitBlock(enclosing_Instance);
            }
        }

		private ArrayList m_advancedVector;
		private ArrayList m_selectedVector;
		private ArrayList m_selectFromVector;
		private bool m_isAdvanced;

		public PropertyChooserModel()
		{
            m_selectFromVector = new System.Collections.ArrayList();
			m_selectedVector = new ArrayList();
			m_advancedVector = new ArrayList();
			m_isAdvanced = false;
		}
		
		/// <summary>
		/// Rebuilds all three lists from the type's properties, with none chosen; advanced ones
		/// join the available list only while advanced mode is on.
		/// </summary>
		public virtual void  initFromType(com.quavavio.starteam.Type t)
		{
            m_selectFromVector = new System.Collections.ArrayList();
            m_selectedVector = new System.Collections.ArrayList();
            m_advancedVector = new System.Collections.ArrayList();
            com.quavavio.starteam.Property[] properties = t.getProperties();
			for (int i = 0; i < properties.Length; i++)
			{
				if (properties[i].isAdvanced())
				{
					m_advancedVector.Add(properties[i]);
					if (m_isAdvanced)
						m_selectFromVector.Add(properties[i]);
				}
				else
					m_selectFromVector.Add(properties[i]);
			}
			sort();
		}
		
		public virtual void  initFromFilter(com.quavavio.starteam.Filter f)
		{
			com.quavavio.starteam.Type t = f.getType();
			initFromType(t);
			// Filter columns become chosen in filter order; property IDs the type does not know
			// are skipped.
			for (int i = 0; i < f.getColumnInfo().Length; i++)
			{
				int pid = f.getColumnInfo()[i].getPropertyID();
				if (t.hasPropertyForPID(pid))
					addSelectedProperty(t.propertyForPID(pid));
			}
		}
		
		/// <summary>
		/// Replaces the filter's columns with the chosen properties in their current order, keeping
		/// each one's previous pixel width.
		/// </summary>
		public virtual void  updateFilter(com.quavavio.starteam.Filter f)
		{
			com.quavavio.starteam.ColumnInfo[] colInfo = f.getColumnInfo();
			com.quavavio.starteam.Property[] sel = getSelectedProperties();
			com.quavavio.starteam.ColumnInfo[] newCol = new com.quavavio.starteam.ColumnInfo[sel.Length];
			for (int i = 0; i < sel.Length; i++)
			{
				int pid = sel[i].getID();
				newCol[i] = new com.quavavio.starteam.ColumnInfo(pid, getWidth(pid, colInfo));
			}
			f.setColumnInfo(newCol);
		}
		
		private int getWidth(int id, com.quavavio.starteam.ColumnInfo[] columns)
		{
			for (int i = 0; i < columns.Length; i++)
			{
				if (columns[i].getPropertyID() == id)
					return columns[i].getPixelWidth();
			}
			// Not found -- assume default width of 80
			return 80;
		}

        public virtual com.quavavio.starteam.Property[] getUnusedProperties()
		{
			com.quavavio.starteam.Property[] ret = new com.quavavio.starteam.Property[m_selectFromVector.Count];
			System.Array.Copy((System.Array) new ArrayList(m_selectFromVector).ToArray(), 0, (System.Array) ret, 0, m_selectFromVector.Count);
			return ret;
		}
		
		public virtual void  addSelectedProperty(com.quavavio.starteam.Property property)
		{
			addSelectedProperty(property, m_selectedVector.Count);
		}
		
		/// <summary>
		/// Accepts a property only if it is available or advanced and not already chosen. The index
		/// is clamped into 0..Count, so with two chosen an index of 5 becomes 2 and appends. The
		/// property is then removed from the other two lists.
		/// </summary>
		public virtual void  addSelectedProperty(com.quavavio.starteam.Property property, int index)
		{
			if ((m_selectFromVector.Contains(property) || m_advancedVector.Contains(property)) && !m_selectedVector.Contains(property))
			{
				if (index < 0)
					index = 0;
				if (index > m_selectedVector.Count)
					index = m_selectedVector.Count;
				m_selectedVector.Insert(index, property);
				m_selectFromVector.Remove(property);
				if (property.isAdvanced())
					m_advancedVector.Remove(property);
				sort();
			}
		}
		
		public virtual void  removeSelectedProperty(com.quavavio.starteam.Property property)
		{
			removeSelectedPropertyAt(m_selectedVector.IndexOf(property));
		}
		
		/// <summary>
		/// The property returns to the available list and, if advanced, to the advanced list.
		/// Invalid indexes, including -1 from removeSelectedProperty for an unchosen property, do
		/// nothing.
		/// </summary>
		public virtual void  removeSelectedPropertyAt(int index)
		{
			if (index >= 0 && index < m_selectedVector.Count)
			{
				com.quavavio.starteam.Property prop = (com.quavavio.starteam.Property) m_selectedVector[index];
				m_selectedVector.RemoveAt(index);
				if (!m_selectFromVector.Contains(prop))
					m_selectFromVector.Add(prop);
				if (prop.isAdvanced())
					m_advancedVector.Add(prop);
				sort();
			}
		}
		
		public virtual com.quavavio.starteam.Property[] getSelectedProperties()
		{
			com.quavavio.starteam.Property[] ret = new com.quavavio.starteam.Property[m_selectedVector.Count];
			System.Array.Copy((System.Array) new ArrayList(m_selectedVector).ToArray(), 0, (System.Array) ret, 0, m_selectedVector.Count);
			return ret;
		}
		
		/// <summary>
		/// index is the slot before which the property lands, counted before removal, so a move to
		/// a later slot subtracts one. In [A,B,C,D], moving A to 3 gives index 2 after removing A,
		/// yielding [B,C,A,D]; moving A to 4 yields [B,C,D,A]. Unchosen properties are ignored.
		/// </summary>
		public virtual void  moveSelectedProperty(com.quavavio.starteam.Property prop, int index)
		{
			if (index < 0)
				index = 0;
			if (index > m_selectedVector.Count)
				index = m_selectedVector.Count;
			int old = m_selectedVector.IndexOf(prop);
			if (old >= 0)
			{
				if (index > old)
					index--;
				m_selectedVector.RemoveAt(old);
				m_selectedVector.Insert(index, prop);
			}
		}
		
		public virtual bool isAdvanced()
		{
			return m_isAdvanced;
		}
		
		/// <summary>
		/// Acts only when the flag changes. Turning it on adds unchosen advanced properties to the
		/// available list without duplicates, turning it off removes them, and the list is then
		/// re-sorted.
		/// </summary>
		public virtual void  setAdvanced(bool value)
		{
            if (value)
            {
                if (!m_isAdvanced)
                {
                    for (int i = 0; i < m_advancedVector.Count; i++)
                    {
                        if (!m_selectFromVector.Contains(m_advancedVector[i]))
                            m_selectFromVector.Add(m_advancedVector[i]);
                    }
                    m_isAdvanced = value;
                    sort();
                }
            }
            else
            {
                if (m_isAdvanced)
                {
                    for (int i = 0; i < m_advancedVector.Count; i++)
                    {
                        if (m_selectFromVector.Contains(m_advancedVector[i]))
                            m_selectFromVector.Remove(m_advancedVector[i]);
                    }
                    m_isAdvanced = value;
                    sort();
                }
            }
		}
		
		public virtual string getPropertyDisplayName(com.quavavio.starteam.Property p)
		{
			return p.getDisplayName();
		}
		
		/// <summary>
		/// Sorts a copy by display name through L10N and rebuilds the available list as a new
		/// object, so references to the previous list no longer see updates.
		/// </summary>
		private void  sort()
		{
			com.quavavio.starteam.Property[] temp = new com.quavavio.starteam.Property[m_selectFromVector.Count];
			System.Array.Copy((System.Array) new System.Collections.ArrayList(m_selectFromVector).ToArray(), 0, (System.Array) temp, 0, m_selectFromVector.Count);
			L10N.sort((object[]) temp, (StringView) new PropertyChooserModel.PropertyNameView(this));
			m_selectFromVector = new ArrayList();
			for (int i = 0; i < temp.Length; i++)
				m_selectFromVector.Add(temp[i]);
		}

	} // end of class PropertyChooserModel
}
