/*
 * Shows the manager's filter list as a single-column table whose rows are Filter objects. The
 * model serves as its own column, so one instance supplies both the row data and how each cell is
 * displayed. Each call reads getFilters afresh, so the rows follow the manager's latest reload
 * without any caching here. With no manager set, the table has zero rows.
 */
namespace com.elrevia.starteam.gui.model {
	using System;
	using com.ms.vjsharp.lang;
	using com.elrevia.starteam.gui.view;
	using com.quavavio.starteam;
	
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/starteam/gui/model/ITableModel;com/elrevia/starteam/gui/model/ITableColumn;")]
	public class FilterTableModel : com.elrevia.starteam.gui.model.ITableModel, com.elrevia.starteam.gui.model.ITableColumn {
		/// <summary>
		/// Optional. When it is null, getRowCount returns 0 and getRowObject returns null.
		/// </summary>
		private com.elrevia.starteam.gui.model.FilterAndQueryManager m_manager;
		private com.elrevia.starteam.gui.view.IconInfo m_publicIcon;
		private com.elrevia.starteam.gui.view.IconInfo m_privateIcon;
		
		public FilterTableModel() {
			m_manager = null;
			m_publicIcon = new com.elrevia.starteam.gui.view.IconInfo("FilterPublic.gif", 0);
			m_privateIcon = new com.elrevia.starteam.gui.view.IconInfo("FilterPrivate.gif", 0);
			m_manager = null;
		}
		
		public virtual void setFilterAndQueryManager(com.elrevia.starteam.gui.model.FilterAndQueryManager manager) {
			m_manager = manager;
		}
		
		public virtual int getRowCount() {
			return (m_manager != null) ? m_manager.getFilters().Length : 0;
		}
		
		public virtual int getColumnCount() {
			return 1;
		}
		
		/// <summary>
		/// The column index is ignored, because this object is the only column.
		/// </summary>
		public virtual com.elrevia.starteam.gui.model.ITableColumn getTableColumn(int col) {
			return this;
		}
		
		/// <summary>
		/// Indexes the manager's current array directly, so a row outside its bounds throws.
		/// </summary>
		public virtual System.Object getRowObject(int row) {
			return (m_manager != null) ? ((System.Object) m_manager.getFilters()[row]) : null;
		}
		
		/// <summary>
		/// Prefixes a star to dirty filters: a dirty filter named "Open bugs" shows as "*Open
		/// bugs", and a clean one shows just its name. Null or non-Filter values display as an
		/// empty string.
		/// </summary>
		public virtual System.String getDisplayValue(System.Object rowObject) {
			if ((rowObject != null) && (rowObject is com.quavavio.starteam.Filter)) {
				com.quavavio.starteam.Filter filter = (com.quavavio.starteam.Filter) rowObject;
				System.String dirty = "";
				if (filter.isDirty())
					dirty = "*";
				return new java.lang.StringBuffer(dirty).append(filter.getName()).ToString();
			}
			return "";
		}
		
		public virtual System.String getColumnDisplayName() {
			return (System.String) "";
		}
		
		public virtual com.elrevia.starteam.gui.model.HAlign getHorizontalAlignment() {
			return HAlign.LEADING;
		}
		
		/// <summary>
		/// The icon depends only on isPublic. Anything that is not a Filter gets no icon.
		/// </summary>
		public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(System.Object rowObject) {
			if ((rowObject != null) && (rowObject is com.quavavio.starteam.Filter)) {
				com.quavavio.starteam.Filter filter = (com.quavavio.starteam.Filter) rowObject;
				if (filter.isPublic())
					return m_publicIcon;
				else
					return m_privateIcon;
			}
			return null;
		}
		
		public virtual bool isBold(System.Object rowObject) {
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
