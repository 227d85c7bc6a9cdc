/*
 * Base for combo-box property editors: subclasses give the possible values and a display text for
 * each, and the class keeps them as parallel value and name arrays. init loads the full set, and
 * restrictValues replaces it with a given subset; either one optionally sorts both arrays by
 * display name. getIndexFor then maps a value to its position in them.
 */
namespace com.elrevia.starteam.gui.model
{
	
	using java.util;
	
	using System;
	public abstract class ComboPropertyEditorModel
	{
		public abstract int[] getAllPossibleValues();
		public abstract System.String getValueDisplay(int value);
		
		public ComboPropertyEditorModel()
		{
			this.m_sort = false;
		}
		
		public ComboPropertyEditorModel(int initValue, bool sort)
		{
			this.m_sort = false;
			m_initialValue = initValue;
			m_sort = sort;
		}
		
		public virtual int[] getValues()
		{
			return m_values;
		}
		
		public virtual System.String[] getDisplayValues()
		{
			return m_names;
		}
		
		public virtual int getInitialValue()
		{
			return m_initialValue;
		}
		
		public virtual void  setInitialValue(int value)
		{
			m_initialValue = value;
		}
		
		public virtual void  init()
		{
			m_values = getAllPossibleValues();
			m_allpossible = m_values;
			m_names = new System.String[m_values.Length];
			for (int i = 0; i < m_values.Length; i++)
				m_names[i] = getValueDisplay(m_values[i]);
			// Sorting reorders m_names and m_values together, so index i in the two arrays
			// refers to the same value.
			if (m_sort)
				sortByNames();
		}
		
		public virtual void  restrictValues(int[] possibleValues)
		{
			m_values = possibleValues;
			m_names = new System.String[m_values.Length];
			for (int i = 0; i < m_values.Length; i++)
				m_names[i] = getValueDisplay(m_values[i]);
			if (m_sort)
				sortByNames();
		}
		
		/// <summary>
		/// Sorts a copy of the names, then for each sorted name takes the value of the first unused
		/// original entry with that name, so duplicate names keep distinct values: names B, A, B
		/// with values 1, 2, 3 become A, B, B with 2, 1, 3.
		/// </summary>
		private void  sortByNames()
		{
			System.String[] unsorted = m_names;
			int[] unsortedValues = m_values;
			m_names = (System.String[]) unsorted.Clone();
			L10N.sort(m_names);
			bool[] used = new bool[unsorted.Length];
			m_values = new int[unsortedValues.Length];
			for (int i = 0; i < m_names.Length; i++)
				for (int j = 0; j < unsorted.Length; j++)
					if (!used[j] && System.Object.Equals(unsorted[j], m_names[i]))
					{
						used[j] = true;
						m_values[i] = unsortedValues[j];
						break;
					}
		}
		
		public virtual int getIndexFor(int value)
		{
			for (int i = 0; i < m_values.Length; i++)
				if (m_values[i] == value)
					return i;
			return - 1;
		}
		
		public virtual int getIndexForInitialValue()
		{
			return getIndexFor(m_initialValue);
		}
		
		/// <summary>
		/// Returns values unchanged when initialValue is already there; otherwise returns a new
		/// array with it appended at the end.
		/// </summary>
		public virtual int[] addIfNeeded(int[] values, int initialValue)
		{
			bool found = false;
			for (int i = 0; i < values.Length; i++)
				if (values[i] == initialValue)
				{
					found = true;
					break;
				}
			if (found)
				return values;
			
			int[] total = new int[values.Length + 1];
			System.Array.Copy(values, 0, total, 0, values.Length);
			total[values.Length] = initialValue;
			return total;
		}
		private int m_initialValue;
		private int[] m_values;
		private int[] m_allpossible;
		private System.String[] m_names;
		private bool m_sort;
	}
}
