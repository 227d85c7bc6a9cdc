using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
namespace com.elrevia.starteam.gui.model
{
	using com.quavavio.starteam;
	using IconInfo = com.elrevia.starteam.gui.view.IconInfo;

	/// <summary>
	/// Provides a ViewVersionColumn to be added to tables for use in comparison
	/// dialogs
	/// </summary>
	
	public class ViewVersionColumn : ITableColumn
	{
		/// <summary>
		/// Icon for this column; no getIcon override is present in this class.
		/// </summary>
		private const System.String REDARROW_ICON_FILE = "red.gif";

		public IconInfo m_icon = new IconInfo(REDARROW_ICON_FILE,0);
		
		private Item m_sourceItem = null;

		// constructor; sets the source item for this column
		
		public ViewVersionColumn(Item sourceItem) : base()
		{
			m_sourceItem = sourceItem;
		}
		
		/// <summary>
		/// Sets the source item for this column.
		/// </summary>
		
		public virtual void  setSourceItem(Item sourceItem)
		{
			m_sourceItem = sourceItem;
		}
		
		// this function returns as text the version of the item
		
		public virtual System.String getDisplayValue(System.Object src)
		{
			// if the item is null, or is not an item, return nothing.
			if (src == null || !(src is Item))
				return "";

			Item i = (Item)src;
			// The view version number as plain text.
			return System.Convert.ToString(i.getViewVersion());
		}
		
		// this function should return the resource bundle complement to be
		// used as a header for this column.
		
		public virtual System.String getColumnDisplayName()
		{
			return Res.getString(ResIDs.REVISION_COLUMN_HEADING);
		}

		/// <summary>
		/// The red arrow marks the row of the item the history is shown for.
		/// </summary>
		public virtual IconInfo getIcon(System.Object rowObject)
		{
			Item i = rowObject as Item;
			if (i != null && m_sourceItem != null && i.getViewVersion() == m_sourceItem.getViewVersion())
				return m_icon;
			return null;
		}

		public virtual bool isBold(System.Object rowObject)
		{
			return false;
		}
		
		// this function returns the horizontal alignment of this column.

		public virtual HAlign getHorizontalAlignment()
		{
			// Numbers are aligned to the trailing edge so the digits line up.
			return HAlign.TRAILING;
		}
	} // ViewVersionColumn
} // com.elrevia.starteam.gui.model
