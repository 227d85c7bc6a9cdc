/*
 * Shows Item objects in a DevExpress grid and keeps the grid's column layout, grouping and sorting
 * in step with the current Filter, in both directions. The constructor swaps in a
 * GroupTextGridView and binds a GridItems model as the data source. Work that starts in code
 * (setItems, setFilter, syncUIFromFilter) pushes the Filter into the view through fixColumnWidths
 * and setViewGrouping. Edits made in the view go the other way: EndGrouping and EndSorting run
 * syncFilter, and a column drop or any LayoutChanged runs fixColumnsInFilter. The myupdate flag
 * stops the view events raised by a push from writing back. The grid's selection is gathered into
 * an ItemCollection and raised through OnItemSelectionChanged, and lists of row objects let
 * callers save and restore the selection and expanded groups.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using com.quavavio.starteam;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ColumnOptions = DevExpress.XtraGrid.Columns.ColumnOptions;
using StringBuffer = java.lang.StringBuffer;
using Enum = System.Enum;
using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
using StringImpl = com.ms.vjsharp.lang.StringImpl;
using GroupNode = com.elrevia.starteam.gui.model.GroupNode;

namespace com.elrevia.starteam.gui {
/*
* ItemGrid is a grid that displays Item objects.  Sorting and grouping follow
* the column and group/sort definitions of the current Filter, and changes made
* in the grid are written back to that Filter.
* 
* When the item selection has changed, ItemGrid fires the OnItemSelectionChanged
* event to the objects which have registered for it.
*/
	
	public partial class ItemGrid : UserControl
	{
		
		/// <summary>
		/// True while code is pushing the model or Filter into the view; syncFilter and
		/// fixColumnsInFilter return early while it is set, so grouping, sorting and layout events
		/// raised by that push are not copied back into the Filter.
		/// </summary>
		private bool myupdate = false;
		private GridItems m_gridItems;
		private DevExpress.XtraGrid.GridControl m_grid = null;
		/// <summary>
		/// Holds the selection from the last SelectionChanged. It starts empty and is passed as the
		/// previous selection in the next event.
		/// </summary>
		private Items m_selection = new com.elrevia.starteam.gui.model.ItemCollection();
		private ItemsPane m_itemsPane = null;
		
		public virtual event ItemSelectionChangedHandler OnItemSelectionChanged;
		
		/// <summary>
		/// Raises nothing when no handler is registered.
		/// </summary>
		private void fireChanged(ItemSelectionChangedEventArgs args)
		{
			if (OnItemSelectionChanged != null)
				OnItemSelectionChanged(this, args);
		}

		public virtual void addGridViewDoubleClickHandler(EventHandler eventCallback)
		{
			// The cast relies on MainView being the GridView that the constructor installs.
			GridView gv = (GridView)m_grid.MainView;
			gv.DoubleClick += eventCallback;
		}
		public virtual void BeginUpdate()
		{
			m_grid.BeginUpdate();
		}
		public virtual void EndUpdate()
		{
			m_grid.EndUpdate();
		}
		public virtual void setItemsPane(ItemsPane pane)
		{
			m_itemsPane = pane;
		}
		/// <summary>
		/// m_gridItems is created first because the GroupTextGridView built below reads it through
		/// its outer instance.
		/// </summary>
		public ItemGrid()
		{
			m_gridItems = new GridItems(this);
			InitializeComponent();
			m_grid.SuspendLayout();
			
			GridView view = new GroupTextGridView(this);
			view.OptionsSelection.MultiSelect = true;
			view.EndGrouping += new EventHandler(this.gv_EndGrouping);
			view.EndSorting += new EventHandler(this.gv_EndSorting);
			view.OptionsBehavior.Editable = false;
			view.OptionsView.ShowHorzLines = false;
			view.OptionsView.ShowVertLines = false;
			view.OptionsView.ShowNewItemRow = false;
			view.OptionsView.ShowIndicator = false;
			view.OptionsView.ColumnAutoWidth = false;
			view.OptionsView.ShowGroupedColumns = true;
			view.OptionsView.ShowGroupPanel = false;
			view.OptionsMenu.EnableColumnMenu = true;
			view.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.doHeaderClick);
			// The focused cell uses the style named for the focused row, so it is drawn like the
			// rest of its row.
			view.ViewStyles["FocusedCell"] = "FocusedRow";
			view.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.my_CustomDrawCell);
			view.SelectionChanged += new DevExpress.XtraGrid.SelectionChangedEventHandler(this.gv_SelectionChanged);
			view.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.gv_ColumnDrop);
			view.ColumnChanged += new EventHandler(this.gv_ColumnChanged);
			// The view made by InitializeComponent is disposed only after the new view has
			// replaced it as MainView.
			DevExpress.XtraGrid.Views.Base.BaseView old = m_grid.MainView;
			m_grid.MainView = view;
			old.Dispose();
			m_grid.DataSource = m_gridItems;
			m_grid.ResumeLayout();
		}
		
		///<summary>
		///This function intializes components and sets properties.
		///</summary> 
		private void InitializeComponent()
		{
			m_grid = new DevExpress.XtraGrid.GridControl();
			((System.ComponentModel.ISupportInitialize)m_grid).BeginInit();
			this.SuspendLayout();
			// 
			// grid
			// 
			m_grid.Dock = System.Windows.Forms.DockStyle.Fill;
			m_grid.Location = new System.Drawing.Point(0, 0);
			m_grid.Name = "grid";
			((ISupportInitialize)m_grid).EndInit();
			this.Controls.Add(m_grid);
			this.Size = new System.Drawing.Size(536, 320);

			this.ResumeLayout(false);
		}
		
		public virtual Items getItems()
		{
			return m_gridItems.getItems();
		}
		/// <summary>
		/// Rebinds the grid to the new items by setting DataSource to null and then back to the
		/// model, then reapplies widths and grouping from the Filter. The finally block clears
		/// myupdate and ends the model update even if a step throws.
		/// </summary>
		public virtual void setItems(Items value)
		{
			try {
				myupdate = true;
				m_gridItems.BeginUpdate();
				m_gridItems.setItems(value);
				m_grid.DataSource = null;
				m_grid.DataSource = m_gridItems;
				fixColumnWidths();
			}finally {
				myupdate = false;
				m_gridItems.EndUpdate();
			}
		}
		
		public virtual Filter getFilter()
		{
			return m_gridItems.getFilter();
		}

		/// <summary>
		/// Hands the model the Filter before rebinding, so PopulateColumns builds the columns from
		/// the rebound data source. The model then sorts, and widths and grouping are reapplied,
		/// all under myupdate so the view's events leave the Filter unchanged.
		/// </summary>
		public virtual void setFilter(Filter value)
		{
			m_gridItems.BeginUpdate();
			myupdate = true;
			GridView gv = (GridView)m_grid.MainView;
			gv.BeginUpdate();
			m_gridItems.setFilter(value);
			m_grid.DataSource = null;
			m_grid.DataSource = m_gridItems;
			gv.PopulateColumns();
			m_gridItems.setFilter(value);
			m_gridItems.doSorting();
			fixColumnWidths();
			gv.EndUpdate();
			myupdate = false;
			m_gridItems.EndUpdate();
		}

		/// <summary>
		/// Reapplies the current Filter's widths, grouping and sorting to the existing columns
		/// without rebinding.
		/// </summary>
		public virtual void syncUIFromFilter()
		{
			m_gridItems.BeginUpdate();
			myupdate = true;
			try {
				GridView gv = (GridView)m_grid.MainView;
				gv.BeginUpdate();
				try {
					fixColumnWidths();

				} finally {
					gv.EndUpdate();
				}
			} finally {
				myupdate = false;
				m_gridItems.EndUpdate();
			}
		}

		/// <summary>
		/// For the column header menu only, suppresses the grid's built-in menu and shows the
		/// pane's menu at the click point instead. Other menu types are left alone.
		/// </summary>
		private void doHeaderClick(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
		{
			if (e.MenuType.Equals(DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)) {
				e.Allow = false;
				if (m_itemsPane != null) {
					ContextMenu menu = m_itemsPane.createColumnHeaderMenu();
					if (menu != null)
						menu.Show(this, e.Point);
				}
			}
		}

		private Property getProperty(int column)
		{
			return m_gridItems.getProperty(column);
		}

		/// <summary>
		/// Applies the Filter's group/sort order first, then clears FixedWidth on every column and
		/// sets each visible column's width from the Filter by its visible position. Hidden columns
		/// (VisibleIndex -1) keep their width.
		/// </summary>
		private void fixColumnWidths()
		{
			if (m_grid.MainView is GridView) {
				GridView gv = (GridView)m_grid.MainView;
				if (gv != null) {
					setViewGrouping(gv);
					GridColumnCollection col = gv.Columns;
					foreach (DevExpress.XtraGrid.Columns.GridColumn column in col) {
						ColumnOptions opts = column.Options;
						opts = removeOption(opts, ColumnOptions.FixedWidth);
						column.Options = opts;
						int i = column.VisibleIndex;
						if (i >= 0) {
							int width = getColumnWidth(i);
							column.Width = width;
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the view's visible columns back into the Filter. The new ColumnInfo array is
		/// indexed by visible position and holds the model's property at the column's AbsoluteIndex
		/// plus its VisibleWidth. For example, with three columns and the second hidden, the array
		/// has two entries. The Filter is written and the chooser refreshed only when the array
		/// differs from the old one.
		/// </summary>
		private void fixColumnsInFilter()
		{
			if (myupdate)
				return;
			if (m_grid.MainView is GridView) {
				GridView gv = (GridView)m_grid.MainView;
				Filter filter = getFilter();
				if (gv != null && filter != null) {
					ColumnInfo[] oldinfo = filter.getColumnInfo();
					GridColumnCollection gc = gv.Columns;

					ColumnInfo[] columnInfo = new ColumnInfo[gc.Count];
					// Nothing is written back when the view's total column count differs from the
					// length of the Filter's column list.
					if (columnInfo.Length != oldinfo.Length)
						return;
					int visible = 0;
					foreach (DevExpress.XtraGrid.Columns.GridColumn vc in gc)
						if (vc.VisibleIndex >= 0)
							visible++;
					columnInfo = new ColumnInfo[visible];
					foreach (DevExpress.XtraGrid.Columns.GridColumn c in gc) {
						int distance = c.VisibleIndex;
						if (distance >= 0) {
							Property proprty = m_gridItems.getProperty(c.AbsoluteIndex);
							columnInfo[distance] = new ColumnInfo(proprty.getID(), c.VisibleWidth);
						}
					}
					if (!sameInfo(oldinfo, columnInfo)) {
						filter.setColumnInfo(columnInfo);
						m_itemsPane.refreshFilterChooser();
					}
				}
			}
		}

		/// <summary>
		/// Two null arrays count as equal. Otherwise the arrays must have the same length and match
		/// pairwise on property ID and pixel width, in order.
		/// </summary>
		private bool sameInfo(ColumnInfo[] first, ColumnInfo[] second)
		{
			if(first == null && second == null)
				return true;
			else if((first == null) || (second == null))
				return false;
			
			if(first.Length != second.Length)
				return false;
			
			int len =  first.Length;
			for (int i = 0; i < len; i++) {
				if(first[i].getPropertyID() != second[i].getPropertyID())
					return false;
				if(first[i].getPixelWidth() != second[i].getPixelWidth())
					return false;
			}
			return true;
		}

		/// <summary>
		/// index is a visible position. It yields the Filter's stored width, or 80 when there is no
		/// Filter or the index falls outside its column list.
		/// </summary>
		private int getColumnWidth(int index)
		{
			int deflt = 80;
			Filter f = getFilter();
			if (f != null) {
				ColumnInfo[] info = f.getColumnInfo();
				if (index >= 0 && index < info.Length)
					return info[index].getPixelWidth();
			}
			return deflt;
		}

		/// <summary>
		/// Rebuilds grouping and sorting from the Filter inside one BeginSort/EndSort block. Entry
		/// i sets SortIndex i and also GroupIndex i when it groups. For example, [group A
		/// ascending, sort B descending] gives A GroupIndex 0 and SortIndex 0, and B SortIndex 1
		/// descending. Entries that map to no column are skipped.
		/// </summary>
		private void setViewGrouping(GridView gv)
		{
			Filter filter = getFilter();
			if (filter == null)
				return ;
			GridColumnCollection col = gv.Columns;
			ColumnInfo[] gridInfo = filter.getColumnInfo();
			GroupSortInfo[] gsilist = filter.getGroupSortInfo();
			gv.BeginSort();
			gv.ClearGrouping();
			gv.ClearSorting();
			int count = col.Count;
			int groupCount = 0;
			for (int i = 0; i < gsilist.Length; i++) {
				GroupSortInfo gsi = gsilist[i];
				int index = getColumnIndex(gsi.getPropertyID(), gridInfo, gsilist);
				if(index >= 0 && index < count) {
					DevExpress.XtraGrid.Columns.GridColumn gc = col[index];
					if (gsi.isGroup()) {
						gc.GroupIndex = i;
						groupCount++;
					}
					gc.SortIndex = i;
					gc.SortOrder = gsi.isAscending() ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;
				}
			}
			restrictGrouping(gv);
			gv.EndSort();
		}

		/// <summary>
		/// Hides any column whose visible position is at or past the Filter's column count. Columns
		/// grouped at level 4 or deeper are taken out of the customization dialog and column
		/// chooser, and all other columns are put back into both.
		/// </summary>
		private void restrictGrouping(GridView gv)
		{
			Filter filter = getFilter();
			if (filter == null)
				return ;
			GridColumnCollection col = gv.Columns;
			ColumnInfo[] gridInfo = filter.getColumnInfo();
			int m_nCol = col.Count;
			int groupCount = 0;
			foreach (DevExpress.XtraGrid.Columns.GridColumn gc in col) {
				if (gc.GroupIndex >= 0)
					groupCount++;
				if (gc.VisibleIndex >= gridInfo.Length)
					gc.VisibleIndex = -1;
			}
			foreach (DevExpress.XtraGrid.Columns.GridColumn gc in col) {
				if (gc.GroupIndex >= 4) {
					ColumnOptions ucCo = gc.Options;
					ucCo = removeOption(ucCo, ColumnOptions.CustomizationShowInDialog);
					ucCo = removeOption(ucCo, ColumnOptions.ShowInColumnChooser);
					gc.Options = ucCo;
				} else {
					ColumnOptions co = gc.Options;
					co = addOption(co, ColumnOptions.CustomizationShowInDialog);
					co = addOption(co, ColumnOptions.ShowInColumnChooser);
					gc.Options = co;
				}
			}
		}

		/// <summary>
		/// Turns the view's grouping and sorting into at most four GroupSortInfo entries. Grouped
		/// columns come first, in GroupIndex order, followed by sorted columns that are not
		/// grouped, in SortIndex order. Afterwards the Filter's list is replaced and the chooser
		/// refreshed.
		/// </summary>
		private void setFilterGroupingFromView(GridView gv)
		{
			Filter filter = getFilter();
			if (filter == null)
				return ;
			GridColumnCollection gc = gv.Columns;
			ColumnInfo[] gridInfo = filter.getColumnInfo();
			GroupSortInfo[] gsilist = filter.getGroupSortInfo();
			int ncol = gc.Count;
			int grpcnt = 0;
			int sortcnt = 0;
			int total = 0;
			// total counts columns that group, sort or do both; a column that does both is counted
			// once.
			foreach (DevExpress.XtraGrid.Columns.GridColumn col in gc) {
				bool sequence = false;
				if (col.GroupIndex >= 0) {
					grpcnt++;
					sequence = true;
				}
				if (col.SortIndex >= 0) {
					sortcnt++;
					sequence = true;
				}
				if (sequence)
					total++;
			}
			if (total > 4)
				total = 4;
			GroupSortInfo[] list = new GroupSortInfo[total];
			DevExpress.XtraGrid.Columns.GridColumn[] grouplist = new DevExpress.XtraGrid.Columns.GridColumn[grpcnt];
			DevExpress.XtraGrid.Columns.GridColumn[] sortlist = new DevExpress.XtraGrid.Columns.GridColumn[sortcnt];
			// GroupIndex and SortIndex are used directly as array slots, so each list ends up
			// ordered by level.
			foreach (DevExpress.XtraGrid.Columns.GridColumn col in gc) {
				int gindex = col.GroupIndex;
				int sindex = col.SortIndex;
				if (gindex >= 0)
					grouplist[gindex] = col;
				if (sindex >= 0)
					sortlist[sindex] = col;
			}

			for (int i = 0; i < grpcnt; i++) {
				if (i >= 4) {
					break;
				}
				DevExpress.XtraGrid.Columns.GridColumn c = grouplist[i];
				int absidx = c.AbsoluteIndex;
				// For a grouped column, its absolute index is looked up in the Filter's column
				// list, or in the model when it lies past that list.
				int propID = absidx < gridInfo.Length ? gridInfo[absidx].getPropertyID() : m_gridItems.getProperty(absidx).getID();
				list[i] = new GroupSortInfo(true, propID, c.SortOrder.Equals(DevExpress.Data.ColumnSortOrder.Ascending));
			}
			int x = grpcnt;
			for (int i = 0; i < sortcnt; i++) {
				if (i >= 4) {
					break;
				}
				DevExpress.XtraGrid.Columns.GridColumn c = sortlist[i];
				if (c.GroupIndex < 0) {
					// it's not a group, but a sort serial
					int absidx = c.AbsoluteIndex;
					if (absidx < gridInfo.Length) {
						// 	it' shown in the main grid
						ColumnInfo ci = gridInfo[absidx];
						list[x] = new GroupSortInfo(false, ci.getPropertyID(), c.SortOrder.Equals(DevExpress.Data.ColumnSortOrder.Ascending));
						x++;
					}
					else {
						// Columns past the Filter's column list stand for group/sort properties
						// that are not shown. colRef is the offset into those columns, and it
						// matches the colRef-th entry of the old list whose property is not shown.
						// For example, with 5 shown columns, AbsoluteIndex 6 gives colRef 1, the
						// second such entry.
						int colRef = absidx - gridInfo.Length;
						int showInCol = 0;
						for (int j = 0; j < gsilist.Length; j++) {
							GroupSortInfo info = gsilist[j];
							if (!GridItems.showing(info.getPropertyID(), gridInfo)) {
								if (colRef == showInCol) {
									list[x] = new GroupSortInfo(false, info.getPropertyID(), c.SortOrder.Equals(DevExpress.Data.ColumnSortOrder.Ascending));
									x++;
									break;
								}
								else {
									showInCol++;
								}
							}
						}
					}
				}

			}
			filter.clearGroupSortInfo();
			filter.setGroupSortInfo(list);
			m_itemsPane.refreshFilterChooser();
		}

		/// <summary>
		/// Mirrors the column layout. The Filter's shown columns come first, then one extra
		/// position for each group/sort entry whose property is not shown. For example, with cols
		/// [10,20] and entries [20,30,40], property 30 maps to 2 and 40 maps to 3, because shown
		/// entry 20 takes no position. It returns -1 when the property is not found.
		/// </summary>
		private int getColumnIndex(int propID, ColumnInfo[] cols, GroupSortInfo[] gsilist)
		{
			int colIdx = 0;
			for (int i = 0; i < cols.Length; i++) {
				ColumnInfo ci = cols[i];
				if (propID == ci.getPropertyID())
					return colIdx;
				colIdx++;
			}
			for (int i = 0; i < gsilist.Length; i++) {
				GroupSortInfo info = gsilist[i];
				if (info.getPropertyID() == propID) {
					return colIdx;
				}
				if(GridItems.showing(info.getPropertyID(), cols))
					continue;
				colIdx++;
			}
			return -1;
		}

		private void gv_EndGrouping(object sender, EventArgs e)
		{
			syncFilter();
		}

		private void gv_EndSorting(object sender, EventArgs e)
		{
			syncFilter();
		}

		/// <summary>
		/// Skipped during updates made by code. Otherwise it writes the view's grouping into the
		/// Filter, reapplies the column restrictions, and re-sorts the model.
		/// </summary>
		private void syncFilter()
		{
			if ( !myupdate ) {
				GridView gv = ( GridView ) m_grid.MainView;
				setFilterGroupingFromView(gv);
				restrictGrouping(gv);
				m_gridItems.doSorting();
			}
		}

		private void gv_ColumnChanged(object sender, EventArgs e)
		{
		}

		private void gv_ColumnDrop(object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e)
		{
			fixColumnsInFilter();
		}

		/// <summary>
		/// Builds a new selection from every selected row handle, expanding group rows into their
		/// data rows. It then swaps it in and fires with both the previous and the new selection.
		/// </summary>
		private void gv_SelectionChanged(object sender, DevExpress.XtraGrid.SelectionChangedEventArgs e)
		{
			// loop through the selected rows
			// collect all the items represented (group rows are collected recursively)
			GridView gv = ( GridView ) m_grid.MainView;
			com.elrevia.starteam.gui.model.ItemCollection sel = new com.elrevia.starteam.gui.model.ItemCollection();
			Items last = m_selection;
			int[] list = gv.GetSelectedRows();
			if (list != null) {
				for (int i = 0; i < list.Length; i++)
					collectSelection(gv, sel, list[i]);
			}
			m_selection = sel;
			fireChanged(new ItemSelectionChangedEventArgs(last, sel));
		}

		public virtual void ExpandAll()
		{
			GridView gv = ( GridView ) m_grid.MainView;
			gv.ExpandAllGroups();
		}

		public virtual void CollapseAll()
		{
			GridView gv = ( GridView ) m_grid.MainView;
			gv.CollapseAllGroups();
		}

		public virtual Items getSelectedItems()
		{
			return m_selection;
		}

		public virtual void selectAll()
		{
			GridView gv = ( GridView ) m_grid.MainView;
			gv.SelectAll();
		}

		/// <summary>
		/// Adds to the current selection without clearing it. The model's index is used as the row
		/// handle, and the item's enclosing groups are expanded.
		/// </summary>
		public virtual void selectItem(Item item)
		{
			GridView gv = ( GridView ) m_grid.MainView;
			gv.BeginSelection();
			int row = m_gridItems.IndexOf(item);
			if (row >= 0) {
				gv.SelectRow(row);
				expandToRow(gv, row);
			}
			gv.EndSelection();
		}

		public virtual void selectItems(Items items)
		{
			GridView gv = ( GridView ) m_grid.MainView;
			gv.BeginSelection();
			int count = items.size();
			for (int i = 0; i < count; i++) {
				int row = m_gridItems.IndexOf(items.getAt(i));
				if (row >= 0) {
					gv.SelectRow(row);
					expandToRow(gv, row);
				}
			}
			gv.EndSelection();
		}

		/// <summary>
		/// Replaces the selection and focuses the first item found. If no item is found, the
		/// focused handle is set to -1.
		/// </summary>
		public virtual void setSelectedItems(Items items)
		{
			GridView gv = ( GridView ) m_grid.MainView;
			gv.BeginSelection();
			gv.ClearSelection();
			int count = items.size();
			int focusrow = -1;
			for (int i = 0; i < count; i++) {
				int row = m_gridItems.IndexOf(items.getAt(i));
				if (row >= 0) {
					gv.SelectRow(row);
					expandToRow(gv, row);
					if (focusrow == -1)
						focusrow = row;
				}
			}
			gv.EndSelection();

			gv.FocusedRowHandle = focusrow;
		}
		/// <summary>
		/// Focuses the lowest handle when lowest plus highest is negative, and the highest
		/// otherwise. For example, handles [-2,3] sum to 1 and focus 3, while [-5,2] sum to -3 and
		/// focus -5.
		/// </summary>
		public virtual void scrollToFirstSelection()
		{
			GridView gv = ( GridView ) m_grid.MainView;
			int[] list = gv.GetSelectedRows();
			if (null != list && list.Length > 0) {
				int lowest = smallest(list);
				int highest = largest(list);
				int first = 0;
				if ( ( lowest + highest ) < 0 ) {
					first = lowest;
				} else {
					first = highest;
				}
				gv.FocusedRowHandle = first;
			}
		}

		/// <summary>
		/// Returns 0 for a null or empty array; smallest does the same.
		/// </summary>
		private int largest(int[] rows)
		{
			int max = 0;
			if (null != rows && 0 < rows.Length) {
				max = rows[0];
				for (int i = 1; i < rows.Length; ++ i)
					if (rows[i] > max)
						max = rows[i];
			}
			return max;
		}

		private int smallest(int[] rows)
		{
			int min = 0;
			if (null != rows && 0 < rows.Length) {
				min = rows[0];
				for (int i = 1; i < rows.Length; ++ i)
					if (rows[i] < min)
						min = rows[i];
			}
			return min;
		}

		/// <summary>
		/// The one-element array lets the recursive calls share a single counter. Group nodes are
		/// matched to handles -1, -2, … in depth-first preorder: nodes A(A1,A2),B map to -1, -2,
		/// -3, -4. The identifiers of expanded nodes are returned for expandGroupNodes.
		/// </summary>
		public virtual System.Object getExpandedGroupNodes()
		{
			GridView gv = ( GridView ) m_grid.MainView;
			com.elrevia.starteam.gui.model.GroupNode[] nodes = getCurrentGrouping();
			java.util.ArrayList list = new java.util.ArrayList();
			int[] count = new int [1];
			count[0] = 0;
			collectExpanded(list, gv, nodes, count);
			return list;
		}

		private void collectExpanded(java.util.ArrayList list, GridView gv, com.elrevia.starteam.gui.model.GroupNode[] nodes, int[] count)
		{
			if (nodes != null) {
				for (int i = 0; i < nodes.Length; i++) {
					count[0] --;
					if (gv.GetRowExpanded(count[0])) {
						com.elrevia.starteam.gui.model.GroupNode gn = nodes[i];
						string text = gn.getText();
						list.add(gn.getObjectIdentifier());
					}
					collectExpanded(list, gv, nodes[i].getChildren(), count);
				}
			}
		}

		/// <summary>
		/// A group row is expanded and the climb continues while its parent is also a group. A data
		/// row has its parent group expanded, and the climb goes on from there.
		/// </summary>
		private void expandToRow(GridView gv, int rowHandle)
		{
			if (gv.IsGroupRow(rowHandle)) {
				gv.SetRowExpanded(rowHandle, true);
				int gparent = gv.GetParentRowHandle(rowHandle);
				if (gv.IsGroupRow(gparent))
					expandToRow(gv, gparent);
			}
			else {
				int parent = gv.GetParentRowHandle(rowHandle);
				if (gv.IsGroupRow(parent)) {
					gv.SetRowExpanded(parent, true);
					expandToRow(gv, parent);
				}
			}
		}

		/// <summary>
		/// Non-negative handles are data rows and are added when they hold an Item. Negative
		/// handles are group rows, whose child rows are walked recursively.
		/// </summary>
		private void collectSelection(GridView gv, com.elrevia.starteam.gui.model.ItemCollection sel, int row)
		{
			if (row >= 0) {
				object o = m_gridItems.GetRow(row);
				if (o is Item) {
					com.quavavio.starteam.Item item = ( com.quavavio.starteam.Item ) o;
					if (item != null)
						sel.add(item);
				}
			}
			else {
				int kids = gv.GetChildRowCount(row);
				for (int i = 0; i < kids; i++) {
					int crow = gv.GetChildRowHandle(row, i);
					collectSelection(gv, sel, crow);
				}
			}
		}

		/// <summary>
		/// Bitwise OR of the flags; for example, 0b0101 with 0b0010 gives 0b0111. Enum.ToObject
		/// turns the result back into the enum type.
		/// </summary>
		public static ColumnOptions addOption(ColumnOptions options, ColumnOptions option)
		{
			int current = (int) options;
			int added = (int) option;
			int both = current | added;
			return ( ColumnOptions ) System.Enum.ToObject(options.GetType(), both);
		}
		public static ColumnOptions removeOption(ColumnOptions options, ColumnOptions option)
		{
			int current = (int) options;
			int removed = (int) option;
			// removed ^ -1 is the bitwise complement, so the AND clears only those bits. For
			// example, 0b0111 minus 0b0010 gives 0b0101, and an option that is not set leaves the
			// value unchanged.
			int both = ( current & ( removed ^ - 1 ) );
			return ( ColumnOptions ) System.Enum.ToObject(options.GetType(), both);
		}

		public virtual com.elrevia.starteam.gui.model.GroupNode[] getCurrentGrouping()
		{
			return m_gridItems.getCurrentGrouping();
		}

		///<summary>
		/// Select any number of grid rows in the widget, where the
		/// java.util.ArrayList argument holds objects of the following kinds:
		/// java.lang.Integer - used to correlate to an item ID
		/// NIVFile - used to correlate to a new file that has never
		///    been added to the server
		/// Object[] - used to correlate to a group node
		/// Normally this function is called right after the group node
		/// identifiers were passed to the expandGroupNodes() function.
		/// When processing the objects in the list, the order of the
		/// objects is significant.
		///</summary> 
		public virtual void selectRowObjects(System.Object info)
		{
			// A null argument or one that is not an ArrayList is ignored. The try/finally always
			// closes the selection batch.
			if (info == null)
				return ;
			if (!(info is java.util.ArrayList))
				return ;
			GridView gv = ( GridView ) m_grid.MainView;
			gv.BeginSelection();
			try {
				gv.ClearSelection();
				java.util.ArrayList list = ( java.util.ArrayList ) info;
				for (int i = 0; i < list.size(); i++) {
					System.Object rowObject = list.get(i);
					if (rowObject is java.lang.Integer) {
						java.lang.Integer itemID = ( java.lang.Integer ) rowObject;
						int row = m_gridItems.findItemByID(itemID.intValue());
						if (row >= 0) {
							gv.SelectRow(row);
							expandToRow(gv, row);
						}
					}
					else if (rowObject is NIVFile) {
						NIVFile niv = ( NIVFile ) rowObject;
						int row = m_gridItems.findNIVFile(niv);
						if (row >= 0) {
							gv.SelectRow(row);
							expandToRow(gv, row);
						}
					}
					else if (rowObject is System.Object[]) {
						// group row
						int row = m_gridItems.getRowHandleForGroupNode(( System.Object[] ) rowObject);
						// Only a negative result, which is a group row handle, is selected.
						if (row < 0)
							gv.SelectRow(row);
					}
				}

			}finally {
				gv.EndSelection();
			}
		}
		///<summary>
		///Expand any collapsed groups in the widget, where each group is
		///identified by an Object[] group node identifier held in the
		///java.util.ArrayList argument.
		///</summary> 
		public virtual void expandGroupNodes(System.Object info)
		{
			// Ignores arguments that are not an ArrayList. Each group found is expanded along with
			// every group above it.
			if (info == null)
				return ;
			if (!(info is java.util.ArrayList))
				return ;
			GridView gv = ( GridView ) m_grid.MainView;
			java.util.ArrayList list = ( java.util.ArrayList ) info;
			for (int i = 0; i < list.size(); i++) {
				System.Object rowObject = list.get(i);
				if (rowObject is System.Object[]) {
					// group row
					int row = m_gridItems.getRowHandleForGroupNode(( System.Object[] ) rowObject);
					if (row < 0)
						expandToRow(gv, row);
				}
			}
		}

		///<summary>
		/// This function translates the selected grid rows to a java.util.ArrayList object
		/// holding objects that can be understood by the selectRowObjects function call.
		/// Selected Item objects are mapped to java.lang.Integer item IDs, new files that
		/// were never added to the server are mapped to NIVFile, and group rows are
		/// mapped to their group node identifiers.
		///</summary> 
		public virtual System.Object getSelectedRowObjects()
		{
			// Returns null when there is no view or no selected-row array. Otherwise it returns
			// entries in GetSelectedRows order.
			java.util.ArrayList list = new java.util.ArrayList();
			GridView gv = ( GridView ) m_grid.MainView;
			if (gv == null)
				return null;
			int[] rows = gv.GetSelectedRows();

			if (rows == null)
				return null;

			int cnt = rows.Length;
			for (int i = 0; i < cnt; i++) {
				int handle = rows[i];
				if (handle >= 0) {
					System.Object rowObject = m_gridItems.GetRow(handle);
					if (rowObject != null && rowObject is Item) {
						com.quavavio.starteam.Item item = ( com.quavavio.starteam.Item ) rowObject;
						// An item ID of -1 on a File marks a file never added to the server, so it
						// is stored as an NIVFile instead of an ID.
						if (item.getItemID() == - 1 && item is com.quavavio.starteam.File) {
							com.quavavio.starteam.File file = ( com.quavavio.starteam.File ) item;
							list.add(new NIVFile(file));
						}
						else
							list.add(new java.lang.Integer(item.getItemID()));
					}
				}
				else {
					com.elrevia.starteam.gui.model.GroupNode gn = m_gridItems.getGroupNodeFromRowHandle(handle);
					if (gn != null)
						list.add(gn.getObjectIdentifier());
				}
			}
			return list;
		}
		
		
		public partial class NIVFile
		{
			private System.String name;
			public virtual bool sameFile(com.quavavio.starteam.Item item)
			{
				// Matches only a new File whose full name equals the stored name.
				return (item != null && item is com.quavavio.starteam.File && item.isNew() && StringImpl.equals(((com.quavavio.starteam.File) item).getFullName(), (System.Object) this.name))?true:false;
			}
			public override System.String ToString()
			{
				// Wraps the name in square brackets; for example, a.txt becomes [a.txt].
				return new StringBuffer().append("[").append(this.name).ToString() + "]";
			}
		}

		/// <summary>
		/// Takes group row captions from the model and, after each base layout pass, writes the
		/// column layout back to the Filter. The myupdate check in fixColumnsInFilter makes that
		/// write-back a no-op during updates made by code.
		/// </summary>
		public class GroupTextGridView : GridView
		{
			private ItemGrid outerInstance;

			public GroupTextGridView(ItemGrid mainClass) : base()
			{
				outerInstance = mainClass;
			}
			public override string GetRowGroupDisplayText(int rowHandle)
			{
				return outerInstance.m_gridItems.getGroupRowText(rowHandle);
			}
			public override void LayoutChanged()
			{
				base.LayoutChanged();
				outerInstance.fixColumnsInFilter();
			}
		}
	}
}
