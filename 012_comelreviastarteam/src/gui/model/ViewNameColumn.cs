using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
namespace com.elrevia.starteam.gui.model
{
	using Item = com.quavavio.starteam.Item;
	using View = com.quavavio.starteam.View;
	using IconInfo = com.elrevia.starteam.gui.view.IconInfo;

	public partial class ViewNameColumn : ITableColumn
	{
		// This function returns text to connect to a column in a table;
		// in the case of a view name, the name of the item's view.
		// if the src parameter is not an item, then we don't have enough
		// information to determine the view name, and return nothing.
		
		public virtual System.String getDisplayValue(System.Object src)
		{
			// if the item is null, or is not an item, return nothing.
			if (src == null || !(src is Item))
				return "";

			// A shown property holding a view ID makes the value come from item history instead of
			// the item's current view.
			Item i = (Item)src;
            
            com.quavavio.starteam.Property viewIDProperty = getViewIDProperty(i);
            
            if (viewIDProperty == null)
            {
			    // Here the item's view is assumed non-null.
			    return (i.getView()).getName();
			}
			else
			{
				return SDKDisplayNames.getDisplayValueForHistory(i, viewIDProperty);
			}
		}
		
		// this function should return the resource bundle complement to be
		// used as a header for this column.
		
		public virtual System.String getColumnDisplayName()
		{
			// Header text comes from the resource bundle, so it follows the user's locale.
			return Res.getString(ResIDs.VIEW_NAME_COLUMN_HEADING);
		}
		
		// this function returns the horizontal alignment of this column.
		
		public virtual HAlign getHorizontalAlignment()
		{
			// Names are aligned to the leading edge.
			return HAlign.LEADING;
		}
		
		// this function is used to attach an icon to the view name column;
		// no icon is attached to view names.
		
		public virtual IconInfo getIcon(System.Object src)
		{
			return null;
		}

		public virtual bool isBold(System.Object rowObject)
		{
			return false;
		}
	} // ViewNameColumn
} // com.elrevia.starteam.gui.model
