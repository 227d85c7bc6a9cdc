namespace com.elrevia.starteam.gui.model {
	using IconInfo = com.elrevia.starteam.gui.view.IconInfo;

	/// <summary>
	/// A table column that only gives its header and its text: left-aligned, no icon, never
	/// bold.
	/// </summary>
	public abstract class AbstractTableColumn : ITableColumn {
		public abstract string getDisplayValue(object rowObject);

		public abstract string getColumnDisplayName();

		public virtual HAlign getHorizontalAlignment() {
			return HAlign.LEADING;
		}

		public virtual IconInfo getIcon(object rowObject) {
			return null;
		}

		public virtual bool isBold(object rowObject) {
			return false;
		}
	}
}
