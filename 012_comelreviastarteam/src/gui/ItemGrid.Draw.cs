using DevExpress.XtraGrid.Views.Grid;

namespace com.elrevia.starteam.gui
{
	public partial class ItemGrid
	{
		/// <summary>
		/// Draws a cell of an item row: the property's icon (if it has one) before the text, and
		/// the text in bold for an unread item. Group rows are left to the grid.
		/// </summary>
		private void my_CustomDrawCell(System.Object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			if (e.RowHandle < 0)
				return;
			com.quavavio.starteam.Item item = m_gridItems.GetRow(e.RowHandle) as com.quavavio.starteam.Item;
			if (item == null)
				return;
			com.quavavio.starteam.Property prop = m_gridItems.getProperty(e.Column.AbsoluteIndex);
			System.Drawing.Image img = IconCache.getIcon(com.elrevia.starteam.gui.view.ItemPropertyIcons.getItemIcon(item, prop));
			System.Drawing.Rectangle cb = e.Bounds;
			int textOffset = 0;
			if (img != null)
			{
				e.Graphics.DrawImageUnscaled(img, cb);
				textOffset = img.Width + 2;
			}
			if (item.getReadStatus() == item.getServer().getPropertyEnums().READ_STATUS_UNREAD)
				e.Style.Font = new System.Drawing.Font(e.Style.Font, System.Drawing.FontStyle.Bold);
			System.Drawing.Rectangle textBounds = new System.Drawing.Rectangle(cb.X + textOffset, cb.Y, cb.Width - textOffset, cb.Height);
			e.Style.DrawString(e.Graphics, com.elrevia.starteam.gui.model.SDKDisplayNames.shorten(e.DisplayText, 500), textBounds);
			e.Handled = true;
		}

		public partial class NIVFile
		{
			/// <summary>
			/// Remembers a new file by its full name.
			/// </summary>
			public NIVFile(com.quavavio.starteam.File file)
			{
				this.name = file.getFullName();
			}
		}
	}
}
