// Stand-in for the grid library's grid view (DevExpress.XtraGrid.Views.Grid): rows of the grid control's
// data source in columns, sorted and grouped by columns, with group rows that expand and collapse, a
// selection and a focused row, shown in the control's DataGridView and painted through CustomDrawCell.
// Data rows have the row's index in the list as handle; group rows have -1, -2, ... in depth-first order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

	/// <summary>
	/// Only column header menus are raised here. The XtraGrid enumeration also has other menu
	/// kinds, such as row and group menus, which this stub never reports.
	/// </summary>
	public enum GridMenuType { Column }

	/// <summary>The user asked for a menu at Point (grid control coordinates); clearing Allow keeps the grid's own.</summary>
	public class GridMenuEventArgs : EventArgs
	{
		private readonly GridMenuType menuType;
		private readonly Point point;
		private bool allow = true;

		internal GridMenuEventArgs(GridMenuType menuType, Point point)
		{
			this.menuType = menuType;
			this.point = point;
		}

		public GridMenuType MenuType { get { return menuType; } }
		public Point Point { get { return point; } }
		public bool Allow { get { return allow; } set { allow = value; } }
	}

	/// <summary>Base of the option groups: a change is shown at once.</summary>
	public abstract class ViewOptions
	{
		internal GridView View;

		protected void Changed()
		{
			if (View != null)
				View.LayoutChanged();
		}
	}

	public class GridOptionsSelection : ViewOptions
	{
		private bool multiSelect;
		public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; Changed(); } }
	}

	public class GridOptionsBehavior : ViewOptions
	{
		private bool editable = true;
		/// <summary>Kept only: the lists the grid shows are read-only, so cells are never edited.</summary>
		public bool Editable { get { return editable; } set { editable = value; } }
	}

	public class GridOptionsView : ViewOptions
	{
		private bool showHorzLines = true, showVertLines = true, showNewItemRow, showIndicator = true;
		private bool columnAutoWidth = true, showGroupedColumns, showGroupPanel = true;

		public bool ShowHorzLines { get { return showHorzLines; } set { showHorzLines = value; Changed(); } }
		public bool ShowVertLines { get { return showVertLines; } set { showVertLines = value; Changed(); } }
		/// <summary>Kept only: rows are never added through the grid.</summary>
		public bool ShowNewItemRow { get { return showNewItemRow; } set { showNewItemRow = value; } }
		public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; Changed(); } }
		public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; Changed(); } }
		public bool ShowGroupedColumns { get { return showGroupedColumns; } set { showGroupedColumns = value; Changed(); } }
		/// <summary>Kept only: there is no group panel; grouping is set by code.</summary>
		public bool ShowGroupPanel { get { return showGroupPanel; } set { showGroupPanel = value; } }
	}

	public class GridOptionsMenu : ViewOptions
	{
		private bool enableColumnMenu = true;
		public bool EnableColumnMenu { get { return enableColumnMenu; } set { enableColumnMenu = value; } }
	}

	public class GridOptionsCustomization : ViewOptions
	{
		private bool allowSort = true;
		public bool AllowSort { get { return allowSort; } set { allowSort = value; Changed(); } }
	}

	/// <summary>Styles by name; setting a name to another style's name makes it paint like that one.</summary>
	public class ViewStyleCollection
	{
		private readonly Dictionary<string, ViewStyle> styles = new Dictionary<string, ViewStyle>();

		internal ViewStyleCollection()
		{
			styles["Row"] = new ViewStyle(SystemColors.Window, SystemColors.WindowText);
			styles["FocusedRow"] = new ViewStyle(SystemColors.Highlight, SystemColors.HighlightText);
			styles["FocusedCell"] = new ViewStyle(SystemColors.Window, SystemColors.WindowText);
			styles["GroupRow"] = new ViewStyle(SystemColors.Control, SystemColors.ControlText);
		}

		public object this[string name]
		{
			get { return styles[name]; }
			set
			{
				string other = value as string;
				styles[name] = other != null ? styles[other] : (ViewStyle)value;
			}
		}

		internal ViewStyle Get(string name) { return styles[name]; }
	}

	public class GridView : BaseView
	{
		private const int InvalidRowHandle = int.MinValue;

		private readonly GridColumnCollection columns = new GridColumnCollection();
		internal readonly List<GridColumn> VisibleColumns = new List<GridColumn>();
		internal readonly List<GridColumn> GroupedColumns = new List<GridColumn>();
		internal readonly List<GridColumn> SortedColumns = new List<GridColumn>();

		private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
		private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
		private readonly GridOptionsView optionsView = new GridOptionsView();
		private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
		private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
		private readonly ViewStyleCollection viewStyles = new ViewStyleCollection();

		// rows: top level handles, groups by handle, each data row's group, the handles on screen
		private readonly List<int> topRows = new List<int>();
		private readonly Dictionary<int, GridRowInfo> groups = new Dictionary<int, GridRowInfo>();
		private int[] dataParent = new int[0];
		private readonly List<int> shown = new List<int>();
		private int sourceColumnCount;

		private readonly List<int> selection = new List<int>();
		private int focused = InvalidRowHandle;

		private int updateLock, sortLock, selectionLock;
		private bool sortPending, groupPending, selectionPending, rowsPending;
		private bool syncing, reorderPending, userSelection;

		public GridView()
		{
			optionsSelection.View = optionsBehavior.View = optionsView.View = optionsMenu.View = optionsCustomization.View = this;
		}

		public event SelectionChangedEventHandler SelectionChanged;
		public event EventHandler EndGrouping;
		public event EventHandler EndSorting;
		public event EventHandler ColumnChanged;
		public event GridMenuEventHandler ShowGridMenu;
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event DragObjectDropEventHandler DragObjectDrop;
		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event KeyPressEventHandler KeyPress;

		public GridColumnCollection Columns { get { return columns; } }
		public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
		public GridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
		public GridOptionsView OptionsView { get { return optionsView; } }
		public GridOptionsMenu OptionsMenu { get { return optionsMenu; } }
		public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
		public ViewStyleCollection ViewStyles { get { return viewStyles; } }

		#region data source and columns

		private IList List { get { return GridControl != null ? GridControl.DataList : null; } }

		private PropertyDescriptorCollection SourceProperties()
		{
			IXtraList xtra = GridControl != null ? GridControl.DataSource as IXtraList : null;
			if (xtra != null)
				return xtra.GetColumns();
			IList list = List;
			if (list is ITypedList)
				return ((ITypedList)list).GetItemProperties(null);
			if (list != null && list.Count > 0 && list[0] != null)
				return TypeDescriptor.GetProperties(list[0]);
			return new PropertyDescriptorCollection(null);
		}

		private object GetCellValue(int rowHandle, GridColumn column)
		{
			IList list = List;
			if (list == null || rowHandle < 0 || rowHandle >= list.Count)
				return null;
			IXtraList xtra = GridControl.DataSource as IXtraList;
			if (xtra != null)
				return column.AbsoluteIndex < sourceColumnCount ? xtra.GetRowValue(rowHandle, column.AbsoluteIndex) : null;
			return column.Descriptor.GetValue(list[rowHandle]);
		}

		/// <summary>One visible column for each property of the data source; grouping and sorting are dropped.</summary>
		public void PopulateColumns()
		{
			columns.Clear();
			VisibleColumns.Clear();
			GroupedColumns.Clear();
			SortedColumns.Clear();
			foreach (PropertyDescriptor pd in SourceProperties())
			{
				GridColumn column = new GridColumn(this, pd);
				columns.Add(column);
				VisibleColumns.Add(column);
			}
			sourceColumnCount = columns.Count;
			RefreshData();
		}

		internal override void OnDataSourceChanged()
		{
			sourceColumnCount = SourceProperties().Count;
			if (selection.Count > 0)
			{
				selection.Clear();
				selectionPending = true;
			}
			if (columns.Count == 0)
				PopulateColumns();
			else
				RefreshData();
		}

		internal override void RefreshData()
		{
			rowsPending = true;
			if (updateLock == 0)
				LayoutChanged();
		}

		/// <summary>Puts the column at index in the list, or takes it out for a negative index.</summary>
		internal void MoveColumn(List<GridColumn> list, GridColumn column, int index)
		{
			list.Remove(column);
			if (index >= 0)
				list.Insert(Math.Min(index, list.Count), column);
		}

		internal void OnColumnChanged(GridColumn column)
		{
			if (ColumnChanged != null)
				ColumnChanged(this, EventArgs.Empty);
			if (updateLock == 0)
				LayoutChanged();
		}

		#endregion

		#region updates

		public override void BeginUpdate()
		{
			updateLock++;
		}

		public override void EndUpdate()
		{
			if (updateLock > 0 && --updateLock == 0)
			{
				if (sortPending)
					ApplySort();
				else
					LayoutChanged();
			}
		}

		/// <summary>Shows the columns, the rows and the selection as they now stand.</summary>
		public virtual void LayoutChanged()
		{
			if (updateLock > 0)
				return;
			if (rowsPending)
				BuildRows();
			ShowColumns();
			ShowRows();
			if (selectionPending && selectionLock == 0)
			{
				selectionPending = false;
				RaiseSelectionChanged();
			}
		}

		#endregion

		#region sorting and grouping

		public void BeginSort()
		{
			sortLock++;
		}

		public void EndSort()
		{
			if (sortLock > 0 && --sortLock == 0 && sortPending && updateLock == 0)
				ApplySort();
		}

		public void ClearGrouping()
		{
			GroupedColumns.Clear();
			OnSortChanged(true);
		}

		public void ClearSorting()
		{
			foreach (GridColumn column in SortedColumns)
				if (column.GroupIndex < 0)
					column.SortOrder = ColumnSortOrder.None;
			SortedColumns.Clear();
			OnSortChanged(false);
		}

		internal void OnSortChanged(bool grouping)
		{
			sortPending = true;
			groupPending |= grouping;
			if (sortLock == 0 && updateLock == 0)
				ApplySort();
		}

		/// <summary>Tells a self-sorting list the new keys, orders and groups the rows, then raises the end events.</summary>
		private void ApplySort()
		{
			bool grouped = groupPending;
			sortPending = groupPending = false;
			IXtraSortableEx sortable = GridControl != null ? GridControl.DataSource as IXtraSortableEx : null;
			if (sortable != null && sortable.SupportsSorting)
			{
				List<SortColumnInfo> keys = new List<SortColumnInfo>();
				foreach (GridColumn column in SortKeys())
					if (sortable.CanSortColumn(column.Descriptor))
						keys.Add(new SortColumnInfo(column.Descriptor, Order(column)));
				sortable.SortCollection = new SortColumnInfoCollection(keys.ToArray());
			}
			rowsPending = true;
			LayoutChanged();
			if (grouped && EndGrouping != null)
				EndGrouping(this, EventArgs.Empty);
			if (EndSorting != null)
				EndSorting(this, EventArgs.Empty);
		}

		private List<GridColumn> SortKeys()
		{
			List<GridColumn> keys = new List<GridColumn>(GroupedColumns);
			foreach (GridColumn column in SortedColumns)
				if (!keys.Contains(column))
					keys.Add(column);
			return keys;
		}

		private static ColumnSortOrder Order(GridColumn column)
		{
			return column.SortOrder == ColumnSortOrder.Descending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
		}

		private static int CompareValues(object a, object b)
		{
			if (a == null || b == null)
				return a == null ? (b == null ? 0 : -1) : 1;
			if (a.GetType() == b.GetType() && a is IComparable)
				return ((IComparable)a).CompareTo(b);
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Sorts the row handles by the grouped columns and then the sorted ones, and cuts them into
		/// groups of equal values, level by level. Groups that were expanded stay expanded.
		/// </summary>
		private void BuildRows()
		{
			rowsPending = false;
			HashSet<string> expanded = new HashSet<string>();
			foreach (GridRowInfo g in groups.Values)
				if (g.Expanded)
					expanded.Add(g.Path);
			groups.Clear();
			topRows.Clear();
			IList list = List;
			int count = list != null && columns.Count > 0 ? list.Count : 0;
			dataParent = new int[count];

			List<GridColumn> keys = SortKeys();
			object[][] values = new object[count][];
			List<int> rows = new List<int>(count);
			for (int r = 0; r < count; r++)
			{
				values[r] = new object[keys.Count];
				for (int k = 0; k < keys.Count; k++)
					values[r][k] = GetCellValue(r, keys[k]);
				rows.Add(r);
			}
			rows.Sort(delegate(int a, int b) {
				for (int k = 0; k < keys.Count; k++)
				{
					int c = CompareValues(values[a][k], values[b][k]);
					if (c != 0)
						return Order(keys[k]) == ColumnSortOrder.Descending ? -c : c;
				}
				return a.CompareTo(b);
			});
			int next = -1;
			Group(rows, 0, null, topRows, values, ref next, expanded);

			selection.RemoveAll(delegate(int h) { return h >= 0 ? h >= count : !groups.ContainsKey(h); });
			if (focused != InvalidRowHandle && (focused >= 0 ? focused >= count : !groups.ContainsKey(focused)))
				focused = InvalidRowHandle;
		}

		private void Group(List<int> rows, int level, GridRowInfo parent, List<int> into, object[][] values, ref int next, HashSet<string> expanded)
		{
			if (level >= GroupedColumns.Count)
			{
				foreach (int r in rows)
				{
					dataParent[r] = parent != null ? parent.Handle : InvalidRowHandle;
					into.Add(r);
				}
				return;
			}
			int i = 0;
			while (i < rows.Count)
			{
				object value = values[rows[i]][level];
				int j = i + 1;
				while (j < rows.Count && CompareValues(value, values[rows[j]][level]) == 0)
					j++;
				GridRowInfo g = new GridRowInfo(next--, level, GroupedColumns[level], value, parent);
				g.Expanded = expanded.Contains(g.Path);
				groups[g.Handle] = g;
				into.Add(g.Handle);
				Group(rows.GetRange(i, j - i), level + 1, g, g.Children, values, ref next, expanded);
				i = j;
			}
		}

		public virtual string GetRowGroupDisplayText(int rowHandle)
		{
			GridRowInfo g;
			if (!groups.TryGetValue(rowHandle, out g))
				return "";
			return g.Column.Caption + ": " + Convert.ToString(g.Value);
		}

		#endregion

		#region row handles and groups

		/// <summary>A data row's handle here is its index in the data source, whatever the sort.</summary>
		public int GetDataSourceRowIndex(int rowHandle)
		{
			return rowHandle;
		}

		public bool IsGroupRow(int rowHandle)
		{
			return groups.ContainsKey(rowHandle);
		}

		public int GetParentRowHandle(int rowHandle)
		{
			GridRowInfo g;
			if (groups.TryGetValue(rowHandle, out g))
				return g.Parent != null ? g.Parent.Handle : InvalidRowHandle;
			return rowHandle >= 0 && rowHandle < dataParent.Length ? dataParent[rowHandle] : InvalidRowHandle;
		}

		public int GetChildRowCount(int rowHandle)
		{
			GridRowInfo g;
			return groups.TryGetValue(rowHandle, out g) ? g.Children.Count : 0;
		}

		public int GetChildRowHandle(int rowHandle, int childIndex)
		{
			return groups[rowHandle].Children[childIndex];
		}

		public bool GetRowExpanded(int rowHandle)
		{
			GridRowInfo g;
			return groups.TryGetValue(rowHandle, out g) && g.Expanded;
		}

		public void SetRowExpanded(int rowHandle, bool expanded)
		{
			GridRowInfo g;
			if (groups.TryGetValue(rowHandle, out g) && g.Expanded != expanded)
			{
				g.Expanded = expanded;
				if (updateLock == 0)
					ShowRows();
			}
		}

		public void ExpandAllGroups()
		{
			SetAllExpanded(true);
		}

		public void CollapseAllGroups()
		{
			SetAllExpanded(false);
		}

		private void SetAllExpanded(bool expanded)
		{
			foreach (GridRowInfo g in groups.Values)
				g.Expanded = expanded;
			if (updateLock == 0)
				ShowRows();
		}

		#endregion

		#region selection and focus

		public void BeginSelection()
		{
			selectionLock++;
		}

		public void EndSelection()
		{
			if (selectionLock > 0 && --selectionLock == 0 && selectionPending)
				SelectionModified();
		}

		public void SelectRow(int rowHandle)
		{
			if (selection.Contains(rowHandle) && (optionsSelection.MultiSelect || selection.Count == 1))
				return;
			if (!optionsSelection.MultiSelect)
				selection.Clear();
			selection.Add(rowHandle);
			SelectionModified();
		}

		public void ClearSelection()
		{
			if (selection.Count == 0)
				return;
			selection.Clear();
			SelectionModified();
		}

		public void SelectAll()
		{
			if (!optionsSelection.MultiSelect)
				return;
			selection.Clear();
			selection.AddRange(shown);
			SelectionModified();
		}

		public int[] GetSelectedRows()
		{
			return selection.ToArray();
		}

		public int FocusedRowHandle
		{
			get { return focused; }
			set
			{
				focused = value;
				if (updateLock == 0)
					ShowFocus();
			}
		}

		private void SelectionModified()
		{
			selectionPending = true;
			if (selectionLock > 0 || updateLock > 0)
				return;
			selectionPending = false;
			ShowSelection();
			RaiseSelectionChanged();
		}

		private void RaiseSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, new SelectionChangedEventArgs());
		}

		#endregion

		#region showing in the DataGridView

		private DataGridView Grid { get { return GridControl != null ? GridControl.Grid : null; } }

		private List<GridColumn> ShownColumns()
		{
			List<GridColumn> shownColumns = new List<GridColumn>();
			foreach (GridColumn column in VisibleColumns)
				if (optionsView.ShowGroupedColumns || column.GroupIndex < 0)
					shownColumns.Add(column);
			return shownColumns;
		}

		/// <summary>Makes the grid's columns the shown ones, in order, with their widths, captions and sort marks.</summary>
		private void ShowColumns()
		{
			DataGridView grid = Grid;
			if (grid == null)
				return;
			syncing = true;
			try
			{
				List<GridColumn> wanted = ShownColumns();
				bool same = grid.Columns.Count == wanted.Count;
				for (int i = 0; same && i < wanted.Count; i++)
					same = grid.Columns[i].Tag == wanted[i];
				if (!same)
				{
					grid.ClearSelection();
					grid.RowCount = 0;
					grid.Columns.Clear();
					foreach (GridColumn column in wanted)
					{
						DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
						c.Tag = column;
						c.SortMode = DataGridViewColumnSortMode.Programmatic;
						grid.Columns.Add(c);
					}
				}
				for (int i = 0; i < wanted.Count; i++)
				{
					GridColumn column = wanted[i];
					DataGridViewColumn c = grid.Columns[i];
					c.HeaderText = column.Caption;
					c.MinimumWidth = (column.Options & ColumnOptions.MinWidth) != 0 ? GridColumn.DefaultMinWidth : 2;
					c.Width = Math.Max(column.Width, c.MinimumWidth);
					c.Resizable = (column.Options & ColumnOptions.FixedWidth) != 0 ? DataGridViewTriState.False : DataGridViewTriState.True;
					c.DisplayIndex = i;
					c.HeaderCell.SortGlyphDirection = column.SortIndex < 0 && column.GroupIndex < 0 ? SortOrder.None
						: Order(column) == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.Ascending;
				}
				grid.MultiSelect = optionsSelection.MultiSelect;
				grid.RowHeadersVisible = optionsView.ShowIndicator;
				grid.AutoSizeColumnsMode = optionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
				grid.CellBorderStyle = optionsView.ShowHorzLines
					? (optionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleHorizontal)
					: (optionsView.ShowVertLines ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None);
			}
			finally
			{
				syncing = false;
			}
		}

		/// <summary>The top rows, and the children of every expanded group under them, in order.</summary>
		private void ShowRows()
		{
			shown.Clear();
			AddShown(topRows);
			DataGridView grid = Grid;
			if (grid == null)
				return;
			syncing = true;
			try
			{
				grid.ClearSelection();
				grid.RowCount = grid.Columns.Count > 0 ? shown.Count : 0;
			}
			finally
			{
				syncing = false;
			}
			ShowSelection();
			ShowFocus();
			grid.Invalidate();
		}

		private void AddShown(List<int> handles)
		{
			foreach (int handle in handles)
			{
				shown.Add(handle);
				GridRowInfo g;
				if (groups.TryGetValue(handle, out g) && g.Expanded)
					AddShown(g.Children);
			}
		}

		private void ShowSelection()
		{
			DataGridView grid = Grid;
			if (grid == null || grid.RowCount != shown.Count)
				return;
			syncing = true;
			try
			{
				for (int i = 0; i < shown.Count; i++)
				{
					bool selected = selection.Contains(shown[i]);
					if (grid.Rows[i].Selected != selected)
						grid.Rows[i].Selected = selected;
				}
			}
			finally
			{
				syncing = false;
			}
		}

		private void ShowFocus()
		{
			DataGridView grid = Grid;
			if (grid == null || grid.RowCount != shown.Count || grid.Columns.Count == 0)
				return;
			int index = shown.IndexOf(focused);
			syncing = true;
			try
			{
				if (index >= 0)
					grid.CurrentCell = grid.Rows[index].Cells[grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : 0];
				else
					grid.CurrentCell = null;
			}
			finally
			{
				syncing = false;
			}
			ShowSelection();
		}

		#endregion

		#region DataGridView events

		internal override void Attach(GridControl control)
		{
			GridControl = control;
			DataGridView grid = control.Grid;
			grid.SelectionChanged += grid_SelectionChanged;
			grid.CellPainting += grid_CellPainting;
			grid.RowPostPaint += grid_RowPostPaint;
			grid.ColumnHeaderMouseClick += grid_ColumnHeaderMouseClick;
			grid.ColumnWidthChanged += grid_ColumnWidthChanged;
			grid.ColumnDisplayIndexChanged += grid_ColumnDisplayIndexChanged;
			grid.CellDoubleClick += grid_CellDoubleClick;
			grid.Click += grid_Click;
			grid.MouseDown += grid_MouseDown;
			grid.CurrentCellChanged += grid_CurrentCellChanged;
			grid.KeyPress += grid_KeyPress;
			control.Grid.InputDone = grid_InputDone;
			OnDataSourceChanged();
		}

		internal override void Detach()
		{
			DataGridView grid = GridControl.Grid;
			grid.SelectionChanged -= grid_SelectionChanged;
			grid.CellPainting -= grid_CellPainting;
			grid.RowPostPaint -= grid_RowPostPaint;
			grid.ColumnHeaderMouseClick -= grid_ColumnHeaderMouseClick;
			grid.ColumnWidthChanged -= grid_ColumnWidthChanged;
			grid.ColumnDisplayIndexChanged -= grid_ColumnDisplayIndexChanged;
			grid.CellDoubleClick -= grid_CellDoubleClick;
			grid.Click -= grid_Click;
			grid.MouseDown -= grid_MouseDown;
			grid.CurrentCellChanged -= grid_CurrentCellChanged;
			grid.KeyPress -= grid_KeyPress;
			GridControl.Grid.InputDone = null;
			GridControl = null;
		}

		/// <summary>
		/// What the DataGridView marks by itself is put back to the view's selection; the user's clicks
		/// and keys replace the selection with the rows marked on screen, once the input is handled.
		/// </summary>
		private void grid_SelectionChanged(object sender, EventArgs e)
		{
			GridDataView grid = GridControl.Grid;
			if (syncing || grid.Disposing || grid.RowCount != shown.Count)
				return;
			if (grid.UserInput)
				userSelection = true;
			else
				ShowSelection();
		}

		/// <summary>The row the user clicks or moves to with the keys is focused.</summary>
		private void grid_MouseDown(object sender, MouseEventArgs e)
		{
			int row = Grid.HitTest(e.X, e.Y).RowIndex;
			if (row >= 0 && row < shown.Count)
				focused = shown[row];
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			GridDataView grid = GridControl.Grid;
			if (grid.UserInput && grid.CurrentCell != null && grid.CurrentCell.RowIndex < shown.Count)
				focused = shown[grid.CurrentCell.RowIndex];
		}

		private void grid_InputDone()
		{
			DataGridView grid = Grid;
			if (grid.RowCount != shown.Count)
				return;
			if (!userSelection)
			{
				ShowFocus();
				return;
			}
			userSelection = false;
			List<int> marked = new List<int>();
			for (int i = 0; i < shown.Count; i++)
				if (grid.Rows[i].Selected)
					marked.Add(shown[i]);
			bool same = marked.Count == selection.Count;
			for (int i = 0; same && i < marked.Count; i++)
				same = selection.Contains(marked[i]);
			if (same)
				return;
			selection.Clear();
			selection.AddRange(marked);
			ShowFocus();
			RaiseSelectionChanged();
		}

		private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= shown.Count)
				return;
			DataGridView grid = Grid;
			int handle = shown[e.RowIndex];
			bool focusedCell = handle == focused && grid.CurrentCell != null && grid.CurrentCell.ColumnIndex == e.ColumnIndex;
			ViewStyle style = viewStyles.Get(IsGroupRow(handle) ? "GroupRow" : focusedCell ? "FocusedCell" : selection.Contains(handle) ? "FocusedRow" : "Row").Copy();
			style.Font = e.CellStyle.Font ?? grid.Font;
			using (Brush back = new SolidBrush(style.BackColor))
				e.Graphics.FillRectangle(back, e.CellBounds);
			e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
			e.Handled = true;
			if (IsGroupRow(handle))
				return;
			GridColumn column = (GridColumn)grid.Columns[e.ColumnIndex].Tag;
			RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, column, handle, Convert.ToString(GetCellValue(handle, column)), style);
			if (CustomDrawCell != null)
				CustomDrawCell(this, args);
			if (!args.Handled)
				style.DrawString(e.Graphics, args.DisplayText, e.CellBounds);
		}

		/// <summary>A group row's text runs across the whole row, indented by its level.</summary>
		private void grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			if (e.RowIndex >= shown.Count || !IsGroupRow(shown[e.RowIndex]))
				return;
			GridRowInfo g = groups[shown[e.RowIndex]];
			DataGridView grid = Grid;
			int left = grid.RowHeadersVisible ? grid.RowHeadersWidth : 0;
			Rectangle bounds = new Rectangle(e.RowBounds.X + left + 4 + 16 * g.Level, e.RowBounds.Y, e.RowBounds.Width, e.RowBounds.Height);
			ViewStyle style = viewStyles.Get("GroupRow").Copy();
			style.Font = new Font(grid.Font, FontStyle.Bold);
			style.DrawString(e.Graphics, (g.Expanded ? "- " : "+ ") + GetRowGroupDisplayText(g.Handle), bounds);
			style.Font.Dispose();
		}

		/// <summary>A left click sorts by the column alone (again: the other way); a right click asks for the column menu.</summary>
		private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			GridColumn column = (GridColumn)Grid.Columns[e.ColumnIndex].Tag;
			if (e.Button == MouseButtons.Right)
			{
				if (!optionsMenu.EnableColumnMenu || ShowGridMenu == null)
					return;
				Rectangle header = Grid.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
				Point point = GridControl.PointToClient(Grid.PointToScreen(new Point(header.X + e.X, header.Y + e.Y)));
				ShowGridMenu(this, new GridMenuEventArgs(GridMenuType.Column, point));
			}
			else if (e.Button == MouseButtons.Left && optionsCustomization.AllowSort)
			{
				// Modifier keys are ignored, and a click always sorts by this column alone. In
				// XtraGrid, Shift+click adds the column to the existing sort and Ctrl+click clears
				// the column's sort.
				bool only = column.SortIndex >= 0 && SortedColumns.TrueForAll(delegate(GridColumn c) { return c == column || c.GroupIndex >= 0; });
				ColumnSortOrder order = only && Order(column) == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
				BeginSort();
				SortedColumns.RemoveAll(delegate(GridColumn c) { return c.GroupIndex < 0; });
				column.SortIndex = SortedColumns.Count;
				column.SortOrder = order;
				EndSort();
			}
		}

		private void grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (syncing)
				return;
			((GridColumn)e.Column.Tag).SetShownWidth(e.Column.Width);
			if (ColumnChanged != null)
				ColumnChanged(this, EventArgs.Empty);
			LayoutChanged();
		}

		/// <summary>One header drop moves several columns; their new order is taken once the drop is over.</summary>
		private void grid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (syncing || reorderPending)
				return;
			reorderPending = true;
			if (Grid.IsHandleCreated)
				Grid.BeginInvoke(new MethodInvoker(TakeColumnOrder));
			else
				TakeColumnOrder();
		}

		private void TakeColumnOrder()
		{
			reorderPending = false;
			DataGridView grid = Grid;
			if (grid == null)
				return;
			DataGridViewColumn c = grid.Columns.GetFirstColumn(DataGridViewElementStates.None);
			int index = 0;
			for (; c != null; c = grid.Columns.GetNextColumn(c, DataGridViewElementStates.None, DataGridViewElementStates.None))
				MoveColumn(VisibleColumns, (GridColumn)c.Tag, index++);
			LayoutChanged();
			if (DragObjectDrop != null)
				DragObjectDrop(this, new DragObjectDropEventArgs());
		}

		/// <summary>A double click on a group row opens or closes it; on a data row it is the view's.</summary>
		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= shown.Count)
				return;
			int handle = shown[e.RowIndex];
			if (IsGroupRow(handle))
				SetRowExpanded(handle, !GetRowExpanded(handle));
			else if (DoubleClick != null)
				DoubleClick(this, EventArgs.Empty);
		}

		private void grid_Click(object sender, EventArgs e)
		{
			if (Click != null)
				Click(this, e);
		}

		private void grid_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (KeyPress != null)
				KeyPress(this, e);
			if (!e.Handled)
				GridControl.RaiseKeyPress(e);
		}

		#endregion
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>A group row: its handle, level, grouped column and value, parent and child rows.</summary>
	public class GridRowInfo
	{
		internal readonly int Handle;
		internal readonly int Level;
		internal readonly GridColumn Column;
		internal readonly object Value;
		internal readonly GridRowInfo Parent;
		internal readonly List<int> Children = new List<int>();
		internal readonly string Path;
		internal bool Expanded;

		internal GridRowInfo(int handle, int level, GridColumn column, object value, GridRowInfo parent)
		{
			Handle = handle;
			Level = level;
			Column = column;
			Value = value;
			Parent = parent;
			Path = (parent != null ? parent.Path : "") + "\u0001" + Convert.ToString(value);
		}
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	/// <summary>Only imported (LinkComponent.cs); no banded view is used, so this namespace holds nothing else.</summary>
	internal static class BandedGridNamespace
	{
	}
}
