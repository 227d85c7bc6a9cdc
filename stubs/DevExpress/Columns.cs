// Stand-in for the grid library's columns (DevExpress.XtraGrid.Columns): a column of a grid view, bound
// to one property of the data source, with its width, position, options and group and sort place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
	[Flags]
	public enum ColumnOptions
	{
		FixedWidth = 1,
		MinWidth = 2,
		CustomizationShowInDialog = 4,
		ShowInColumnChooser = 8
	}

	/// <summary>
	/// The view owns the order of its visible, grouped and sorted columns; a column reads its indexes
	/// from there and hands every change to the view, which shows it.
	/// </summary>
	public class GridColumn
	{
		internal const int DefaultMinWidth = 20;

		internal readonly GridView View;
		internal readonly PropertyDescriptor Descriptor;
		private int width = 75;
		private ColumnOptions options = ColumnOptions.MinWidth | ColumnOptions.CustomizationShowInDialog | ColumnOptions.ShowInColumnChooser;
		private ColumnSortOrder sortOrder = ColumnSortOrder.None;

		internal GridColumn(GridView view, PropertyDescriptor descriptor)
		{
			View = view;
			Descriptor = descriptor;
		}

		internal string Caption { get { return Descriptor.DisplayName; } }

		public int AbsoluteIndex { get { return View.Columns.IndexOf(this); } }

		public ColumnOptions Options
		{
			get { return options; }
			set
			{
				options = value;
				if ((options & ColumnOptions.MinWidth) != 0 && width < DefaultMinWidth)
					width = DefaultMinWidth;
				View.OnColumnChanged(this);
			}
		}

		public int Width
		{
			get { return width; }
			set
			{
				int min = (options & ColumnOptions.MinWidth) != 0 ? DefaultMinWidth : 1;
				width = Math.Max(value, min);
				View.OnColumnChanged(this);
			}
		}

		/// <summary>Set from the screen when the user drags a column border.</summary>
		internal void SetShownWidth(int value)
		{
			width = value;
		}

		/// <summary>The width the column takes on screen; a hidden column takes none.</summary>
		public int VisibleWidth { get { return VisibleIndex >= 0 ? width : 0; } }

		public int VisibleIndex
		{
			get { return View.VisibleColumns.IndexOf(this); }
			set { View.MoveColumn(View.VisibleColumns, this, value); View.OnColumnChanged(this); }
		}

		public int GroupIndex
		{
			get { return View.GroupedColumns.IndexOf(this); }
			set { View.MoveColumn(View.GroupedColumns, this, value); View.OnSortChanged(true); }
		}

		public int SortIndex
		{
			get { return View.SortedColumns.IndexOf(this); }
			set { View.MoveColumn(View.SortedColumns, this, value); View.OnSortChanged(false); }
		}

		public ColumnSortOrder SortOrder
		{
			get { return sortOrder; }
			set { sortOrder = value; View.OnSortChanged(false); }
		}
	}

	public class GridColumnCollection : IEnumerable
	{
		private readonly List<GridColumn> list = new List<GridColumn>();

		public int Count { get { return list.Count; } }

		public GridColumn this[int index] { get { return list[index]; } }

		internal int IndexOf(GridColumn column) { return list.IndexOf(column); }
		internal void Add(GridColumn column) { list.Add(column); }
		internal void Clear() { list.Clear(); }

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
