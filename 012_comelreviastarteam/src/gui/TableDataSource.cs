/*
 * Read-only list adapter that lets the DevExpress grid read an ITableModel: rows come from
 * getRowObject, and each model column is exposed as a TableColumnDescriptor. The descriptors are
 * cached and rebuilt only when the column count or any column instance changes. Every mutating
 * member throws a RuntimeException. Sorting is advertised for all columns, and the sort collection
 * is only stored.
 */
using System.Windows.Forms;
using System;
using System.Collections;
using java.lang;

using DevExpress.Data;
using System.ComponentModel;

using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	public class TableDataSource : IXtraList, IList, IXtraSortableEx{
		private ITableModel m_model = null;
      
		private PropertyDescriptorCollection m_props = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
		private ITableColumn[] m_originalColumns = new ITableColumn[0];
		
		public TableDataSource(ITableModel model)
			: base()
		{
			m_model = model;
			this.cacheColumns();
		}

		public virtual ITableModel getModel()
		{
			return m_model;
		}

		public virtual void  setModel(ITableModel value)
		{
			m_model = value;
			this.cacheColumns();
		}
		
		/// <summary>
		/// Re-checks the cache on each call, so columns swapped in the model are picked up whenever
		/// the grid asks for columns.
		/// </summary>
		public virtual PropertyDescriptorCollection GetColumns()
		{
		    this.cacheColumns();
			return m_props;
		}
		
		/// <summary>
		/// Columns count as changed when the count differs or any column is a different instance by
		/// reference; a null model always counts as changed and leaves an empty descriptor
		/// collection.
		/// </summary>
		private void  cacheColumns()
		{
			bool modelChanged = false;
			if (m_model != null)
			{
				int nc = m_model.getColumnCount();
				if (nc != m_originalColumns.Length)
				{
					modelChanged = true;
				}
				else
				{
					for (int i = 0; i < nc; i++)
					{
						ITableColumn col = m_model.getTableColumn(i);
						if (col != m_originalColumns[i])
						{
							modelChanged = true;
							break;
						}
					}
				}
			}
			else
				modelChanged = true;
			
			if (modelChanged)
			{
				m_props = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
				if (m_model != null)
				{
					int nc = m_model.getColumnCount();
					m_originalColumns = new ITableColumn[nc];
					for (int c = 0; c < nc; c++)
					{
						ITableColumn col = m_model.getTableColumn(c);
						m_originalColumns[c] = col;
						m_props.Add(new TableColumnDescriptor(col));
					}
				}
			}
		}
		
		public virtual System.Object GetRow(int rowIndex)
		{
			if (m_model == null)
				return null;
			return m_model.getRowObject(rowIndex);
		}
		
		/// <summary>
		/// Indexes the cached descriptors, so columnIndex is a position in the last cached column
		/// set.
		/// </summary>
		public virtual System.Object GetRowValue(int rowIndex, int columnIndex)
		{
			PropertyDescriptor pd = m_props[columnIndex];
			return pd.GetValue(m_model.getRowObject(rowIndex));
		}
		
		public virtual void  SetRowValue(int rowIndex, int columnIndex, System.Object newValue)
		{
			this.readOnlyErr();
		}
		
		private void  readOnlyErr()
		{
			throw new RuntimeException("TableDataSource is readonly");
		}
		
		public virtual void  Clear()
		{
			this.readOnlyErr();
		}
		
		public virtual int  Add(System.Object o)
		{
			this.readOnlyErr();
			return 0;
		}
		
		public virtual void  Insert(int idx, System.Object o)
		{
			this.readOnlyErr();
		}

		public virtual bool IsReadOnly
		{
			get { return true; }
		}

		public virtual bool IsFixedSize
		{
			get { return true; }
		}

		public virtual int Count
		{
			// A null model reads as an empty list.
			get { return m_model != null?m_model.getRowCount():0; }
		}

		public virtual void  Remove(System.Object o)
		{
			this.readOnlyErr();
		}

		public virtual void  RemoveAt(int i)
		{
			this.readOnlyErr();
		}

		public virtual bool IsSynchronized
		{
			get { return false; }
		}

		public virtual System.Object SyncRoot
		{
			get { return this; }
		}
		
		/// <summary>
		/// Writes all Count rows into the array, beginning at position start.
		/// </summary>
		public virtual void  CopyTo(System.Array a, int start)
		{
			int count = this.Count;
			for (int i = 0; i < count; i++)
			{
				a.SetValue(this.GetRow(i), start + i);
			}
		}
		
		public virtual bool Contains(System.Object o)
		{
		    System.Boolean temp;
		    if (this.IndexOf(o) == - 1)
		        temp = false;
		    else
		        temp = true;
			return temp;
		}
		
		
		/// <summary>
		/// Matches with Equals on the given object and returns the first index found; null is never
		/// found.
		/// </summary>
		public virtual int IndexOf(System.Object o)
		{
			if (o == null)
				return - 1;

			int count = this.Count;
			for (int i = 0; i < count; i++)
			{
				System.Object rowObj = this.GetRow(i);
				if (o.Equals(rowObj))
					return i;
			}
			return - 1;
		}

		public virtual System.Object this[int index]
		{
			get { return GetRow(index); }
			set { readOnlyErr(); }
		}

		/// <summary>
		/// The enumerator reads the model's row count when it is created, so it needs a non-null
		/// model.
		/// </summary>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return new TableModelEnumerator(m_model);
		}

		public virtual bool SupportsSorting
		{
			get { return true; }
		}

		public virtual bool CanSortColumn(PropertyDescriptor pd)
		{
			return true;
		}

		/// <summary>
		/// Stored only; nothing in this class reorders rows by it.
		/// </summary>
		private SortColumnInfoCollection m_sort = null;

		public virtual SortColumnInfoCollection SortCollection
		{
			get { return m_sort; }
			set { m_sort = value; }
		}
	}
}
