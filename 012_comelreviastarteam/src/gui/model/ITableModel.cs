namespace com.elrevia.starteam.gui.model {
	public interface ITableModel {
		int getRowCount();
		int getColumnCount();

		/// <summary>
		/// get the ColumnModel for this column ordinal
		/// </summary>
		ITableColumn getTableColumn(int col);

		/// <summary>
		/// Get the object that represent the value for this row 
		/// usually im.getItem
		/// </summary>
		object getRowObject(int row);
	}
}
