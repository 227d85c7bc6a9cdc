using System;
using System.Resources;
using System.Runtime.CompilerServices;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;

using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model {
	/// <summary>
	/// Two-column table: one row per property of m_props, showing the property's name and its value
	/// on m_item.
	/// </summary>
	public class ItemDetailsTableModel : ITableModel {
		private com.quavavio.starteam.Item m_item = null;
		private com.quavavio.starteam.Property[] m_props = null;
		private com.elrevia.starteam.gui.model.ITableColumn[] m_cols = null;
		
		public ItemDetailsTableModel() {
			setupColumns();
		}
		
		/// <summary> Item to display properties of in this table.</summary>
		public virtual com.quavavio.starteam.Item getItem() {
			return m_item;
		}
		
		public virtual void  setItem(com.quavavio.starteam.Item item) {
			m_item = item;
		}
		
		/// <summary> List of properties to display.</summary>
		public virtual com.quavavio.starteam.Property[] getProperties() {
			return m_props;
		}
		
		public virtual void  setProperties(com.quavavio.starteam.Property[] props) {
			m_props = props;
		}
		
		public virtual int getColumnCount() {
			return 2;
		}
		
		public virtual int getRowCount() {
			// Null properties give an empty table, but getRowObject then throws for any row.
			return (m_props == null)?0:m_props.Length;
		}
		
		public virtual System.Object getRowObject(int row) {
			return m_props[row];
		}
		
		public virtual com.elrevia.starteam.gui.model.ITableColumn getTableColumn(int col) {
			return m_cols[col];
		}
		
		private void  setupColumns() {
			m_cols = new com.elrevia.starteam.gui.model.ITableColumn[2];
			
			m_cols[0] = new PropertyNameColumn(this);
			m_cols[1] = new PropertyValueColumn(this);
		}
		
		public class PropertyNameColumn : com.elrevia.starteam.gui.model.ITableColumn {
			public PropertyNameColumn(ItemDetailsTableModel enclosingInstance) {
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(ItemDetailsTableModel enclosingInstance) {
				this.enclosingInstance = enclosingInstance;
			}
			private com.elrevia.starteam.gui.model.ItemDetailsTableModel enclosingInstance;
			/// <summary> Human readable name of column.</summary>
			public virtual System.String getColumnDisplayName() {
				return Res.getString(ResIDs.DETAILS_COMPONENT_PROPERTY_COLUMN);
			}
			
			/// <summary> The human readable text name of the property.</summary>
			public virtual System.String getDisplayValue(System.Object src) {
				// With no item set, both columns show empty text.
				if (enclosingInstance.m_item == null || !(src is com.quavavio.starteam.Property))
					return ""; // NOI18N
				
				return ((com.quavavio.starteam.Property) src).getDisplayName();
			}
			
			/// <summary> Horizontal alignment of content.</summary>
			public virtual HAlign getHorizontalAlignment() {
				return HAlign.LEADING;
			}
			
			/// <summary> Item icon.</summary>
			public virtual IconInfo getIcon(System.Object o) {
				return null;
			}
			
			public virtual bool isBold(System.Object o) {
				return false;
			}
		}
		public class PropertyValueColumn : com.elrevia.starteam.gui.model.ITableColumn {
			public PropertyValueColumn(ItemDetailsTableModel enclosingInstance) {
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(ItemDetailsTableModel enclosingInstance) {
				this.enclosingInstance = enclosingInstance;
			}
			private com.elrevia.starteam.gui.model.ItemDetailsTableModel enclosingInstance;
			/// <summary> Human readable name of column.</summary>
			public virtual System.String getColumnDisplayName() {
				return Res.getString(ResIDs.DETAILS_COMPONENT_VALUE_COLUMN);
			}
			
			/// <summary> The human readable text display value of the property.</summary>
			public virtual System.String getDisplayValue(System.Object src) {
				if (enclosingInstance.m_item == null || !(src is com.quavavio.starteam.Property))
					return ""; // NOI18N
				
				com.quavavio.starteam.Property prop = (com.quavavio.starteam.Property) src;
				
				/* Guard against index exception. An abnormal reply should
				* not affect all entries in the table. It should propagate the
				* abnormality by displaying the cache values for each property!
				*/
				if (enclosingInstance.m_item.getType() == prop.getType()) {
					/* Some TableModels write tons back to the server on getValue.
					* This is a no-op for a Table Model since it just displays a
					* single item's details. We could cache and optimize gets.
					*/
					return SDKDisplayNames.getDisplayValue(enclosingInstance.m_item, prop);
				}
				else {
					/* We display empty values. For example if we are looking at a
					* folder's properties when it has not been OPENED yet, we don't
					* won't to do an update just to see what its Path and ServerPath
					* value are.
					*/
					return "";
				}
			}
			
			/// <summary> Horizontal alignment of content.</summary>
			public virtual HAlign getHorizontalAlignment() {
				return HAlign.LEADING;
			}
			
			/// <summary> Item icon.</summary>
			public virtual IconInfo getIcon(System.Object o) {
				return null;
			}
			
			public virtual bool isBold(System.Object o) {
				return false;
			}
		}
	}
}
