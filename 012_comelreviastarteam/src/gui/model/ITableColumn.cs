namespace com.elrevia.starteam.gui.model {
	using IconInfo = com.elrevia.starteam.gui.view.IconInfo;
	public interface ITableColumn {
		/// <summary>
		/// Get the text that should be displayed for the row object
		/// at the specified resultOrdinal in this particular column 
		/// </summary>
		string getDisplayValue(object rowObject);
		string getColumnDisplayName();

		/// <summary>
		/// Gets the HAlign that should be used for alignment in table cells
		/// for this column.
		/// @since Beta 3
		///  </summary>
		HAlign getHorizontalAlignment();

		/// <summary>
		/// @since Beta 3
		///  </summary>
		IconInfo getIcon(object rowObject);

		/// <summary>
		/// @since Beta 3
		///  </summary>
		bool isBold(object rowObject);
	}
}
