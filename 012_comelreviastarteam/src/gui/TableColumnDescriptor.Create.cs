using System.ComponentModel;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	public partial class TableColumnDescriptor
	{
		/// <summary>
		/// A column named after the table column's header.
		/// </summary>
		public TableColumnDescriptor(ITableColumn col) : base(col.getColumnDisplayName(), null)
		{
			m_col = col;
		}
	}
}
