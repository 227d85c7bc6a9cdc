/*
 * Serves one item's revision history as table rows, one row per history entry. Setting an item, or
 * a source with a separate history array, records it and points the shared view-version column at
 * it. It then calls fixColumns, which builds the six columns on first use and rebinds the four
 * property columns to the item's type. Until an item is set the table has no columns.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui.model {
	public class ItemHistoryTableModel : ITableModel {
		private com.quavavio.starteam.Item m_item = null;
		private com.quavavio.starteam.Item[] m_history;
		private com.elrevia.starteam.gui.model.ITableColumn[] m_cols;
		private com.elrevia.starteam.gui.model.ViewVersionColumn m_viewVersion;

		public ItemHistoryTableModel() {
			m_item = null;
			m_history = null;
			m_cols = new com.elrevia.starteam.gui.model.ITableColumn[0];
			// Kept in a field so that setItem and setHistory can retarget the same instance that
			// setupColumns places in column 1.
			m_viewVersion = new com.elrevia.starteam.gui.model.ViewVersionColumn(null);
		}
		
		/// <summary> Item that history represents.</summary>
		public virtual com.quavavio.starteam.Item getItem() {
			return m_item;
		}
		
		/// <summary> Item is the source of history.</summary>
		public virtual void  setItem(com.quavavio.starteam.Item item) {
			m_item = item;
			m_viewVersion.setSourceItem(item);
			// A null item or one not yet saved gets an empty history, so the table shows zero rows
			// instead of asking for history.
			m_history = (item == null)?new com.quavavio.starteam.Item[0]:((item.isNew())?new com.quavavio.starteam.Item[0]:item.getHistory());
			fixColumns();
		}
		
		/// <summary> Alternate history source where item & history are different items.</summary>
		/// <param name="source">Item that provides additional properties.
		/// </param>
		/// <param name="history">Item history derived from source.
		/// </param>
		public virtual void  setHistory(com.quavavio.starteam.Item source, com.quavavio.starteam.Item[] history) {
			m_item = source;
			m_viewVersion.setSourceItem(source);
			// Stored as given; a null array yields zero rows.
			m_history = history;
			fixColumns();
		}
		
		public virtual com.quavavio.starteam.Item[] getHistory() {
			return m_history;
		}
		
		public virtual int getColumnCount() {
			return m_cols.Length;
		}
		
		public virtual int getRowCount() {
			return (m_history == null)?0:m_history.Length;
		}
		
		public virtual System.Object getRowObject(int row) {
			return (m_history == null)?null:m_history[row];
		}
		
		public virtual com.elrevia.starteam.gui.model.ITableColumn getTableColumn(int col) {
			return m_cols[col];
		}
		
		private void  setupColumns() {
			m_cols = new com.elrevia.starteam.gui.model.ITableColumn[6];
			
			m_cols[0] = new ViewNameColumn();
			m_cols[1] = m_viewVersion;
			m_cols[2] = new PropertyColumn(null, true, null);
			m_cols[3] = new PropertyColumn(null, true, null);
			m_cols[4] = new PropertyColumn(null, true, null);
			m_cols[5] = new PropertyColumn(null, true, null);
		}
		
		private void  fixColumns() {
			// With a null item the columns keep whatever properties they were last bound to.
			if (m_item != null) {
				// Columns are built once. Later calls only rebind their properties, which depend
				// on the current item's type.
				if (m_cols.Length == 0)
					setupColumns();
				
				com.quavavio.starteam.Type type = m_item.getType();
				com.quavavio.starteam.PropertyNames names = m_item.getPropertyNames();
				
				((PropertyColumn) m_cols[2]).setProperty(type.propertyForName(names.MODIFIED_USER_ID));
				((PropertyColumn) m_cols[2]).setTitle(Res.getString(ResIDs.HISTORY_TABLE_COLUMN_AUTHOR));
				((PropertyColumn) m_cols[3]).setProperty(type.propertyForName(names.MODIFIED_TIME));
				((PropertyColumn) m_cols[3]).setTitle(Res.getString(ResIDs.HISTORY_TABLE_COLUMN_TIME));
				((PropertyColumn) m_cols[4]).setProperty(type.propertyForName(names.COMMENT));
				((PropertyColumn) m_cols[4]).setTitle(Res.getString(ResIDs.HISTORY_TABLE_COLUMN_COMMENT));
				((PropertyColumn) m_cols[5]).setProperty(type.propertyForName(names.DOTNOTATION));
				((PropertyColumn) m_cols[5]).setTitle(Res.getString(ResIDs.HISTORY_TABLE_COLUMN_BRANCHREV));
			}
		}
	}
}
