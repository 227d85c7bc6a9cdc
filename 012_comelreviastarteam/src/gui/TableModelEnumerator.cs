/*
 * Enumerates a table model's row objects by index, with the last index fixed when the enumerator
 * is created.
 */
using System.Collections;

using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	public class TableModelEnumerator : IEnumerator
	{
		ITableModel m_model = null;
		int m_index = -1;
		int m_lastIndex = 0;
   
		public TableModelEnumerator(ITableModel model)
			: base()
		{
			m_model = model;
			m_lastIndex = m_model.getRowCount() - 1;
		}
		
		public virtual void Reset()
		{
			m_index = -1;
		}
		
		/// <summary>
		/// With 3 rows the last index is 2, so MoveNext succeeds three times; an empty model gives
		/// -1, and MoveNext fails at once.
		/// </summary>
		public virtual bool MoveNext()
		{
			if (m_index >= m_lastIndex)
				return false;
			m_index++;
			return true;
		}

		public virtual object Current
		{
			get { return m_model.getRowObject(m_index); }
		}
	}
}
