using System;

namespace com.elrevia.starteam.gui
{
	public partial class ItemsPane
	{
		/// <summary>
		/// A double click opens the selected item in the item editor.
		/// </summary>
		private void handleDoubleClick(object sender, EventArgs e)
		{
			com.quavavio.starteam.Items selection = getItemSelection();
			if (selection == null || selection.size() == 0)
				return;
			DialogUtils.editItems(this, selection, 0, false);
		}
	}
}
