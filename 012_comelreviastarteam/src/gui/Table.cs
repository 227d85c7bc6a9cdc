/*
 * Abstract grid control that shows an ITableModel in a DevExpress grid. setModel wraps the model
 * in a TableDataSource, and the constructor installs a configured GridView as the main view. Cells
 * are painted by my_CustomDrawCell using the icon and alignment of the model's column. Each
 * selection change hands the selected row objects to subclasses through startSelection,
 * gatherSelection and endSelection.
 */
using System;

using System.Windows.Forms;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;
using java.lang;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

namespace com.elrevia.starteam.gui
{
	public abstract class Table : UserControl
	{
		protected internal DevExpress.XtraGrid.GridControl m_grid = null;
		private ITableModel m_model = null;
		
		/// <summary>
		/// Subclass hooks for a selection pass: startSelection opens it, gatherSelection receives
		/// each selected non-null row object, and endSelection closes it.
		/// </summary>
		public abstract void  startSelection();
		public abstract void  gatherSelection(System.Object o);
		public abstract void  endSelection();
		
		public Table()
			: base()
		{
			InitializeComponent();

			m_grid.SuspendLayout();
			GridView gv = new GridView();
			gv.OptionsSelection.MultiSelect = true;
			gv.OptionsBehavior.Editable = false;
			gv.OptionsView.ShowHorzLines = false;
			gv.OptionsView.ShowVertLines = false;
			gv.OptionsView.ShowNewItemRow = false;
			gv.OptionsView.ShowIndicator = false;
			gv.OptionsView.ColumnAutoWidth = false;
			gv.OptionsView.ShowGroupedColumns = true;
			
			gv.OptionsView.ShowGroupPanel = false;
      
			gv.ViewStyles["FocusedCell"] = "FocusedRow";

			gv.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.my_CustomDrawCell);
			gv.SelectionChanged += new DevExpress.XtraGrid.SelectionChangedEventHandler(this.gv_SelectionChanged);

			// Replaces the grid's default main view with the configured one and disposes the old
			// view; every later cast of MainView to GridView relies on this.
			DevExpress.XtraGrid.Views.Base.BaseView v = m_grid.MainView;
			m_grid.MainView = gv;
			v.Dispose();
			m_grid.DataSource = null;

			m_grid.ResumeLayout();

			// Enter goes to handleEnterPressed and double-clicks go to handleDoubleClick; both do
			// nothing here unless a subclass overrides them.
			m_grid.KeyPress += new KeyPressEventHandler(this.myKeyPressed);
			gv.DoubleClick += new System.EventHandler(this.doDoubleClick);
		}

		private void doDoubleClick(System.Object sender, System.EventArgs args)
		{
			this.handleDoubleClick();
		}
		 
		private void myKeyPressed(System.Object sender, KeyPressEventArgs args)
		{
			char key = args.KeyChar;
			
			if (key == '\r')
			{
				// The keystroke is marked handled only when the override reports that it consumed
				// Enter.
				if(handleEnterPressed())
				{	args.Handled = true;
				}
			}
		}
		
		public virtual bool handleEnterPressed()
		{
			return false;
		}
		
		public virtual void handleDoubleClick()
		{
		}
		
		public virtual void setMultiSelect(bool value)
		{
			GridView gv = (GridView)m_grid.MainView;
			gv.OptionsSelection.MultiSelect = value;
		}
       
		public virtual bool getMultiSelect()
		{
			GridView gv = (GridView)m_grid.MainView;
			return gv.OptionsSelection.MultiSelect;
		}

		private void InitializeComponent()
		{
            this.m_grid = new DevExpress.XtraGrid.GridControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.m_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grid.Location = new System.Drawing.Point(0, 0);
            this.m_grid.Name = "grid";
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.Controls.Add(this.m_grid);
            this.Size = new System.Drawing.Size(536, 320);
            this.ResumeLayout(false);

		}

		#region Code to transfer the ITableModel into the Windows view (row/col counts, headers, etc)    

    public virtual ITableModel getModel()
    {
      return m_model;
    }
    
    public virtual void setModel(ITableModel value)
    {
      m_model = value;
      // Each call builds a new TableDataSource over the model, and the grid reads rows and columns
      // through it.
      m_grid.DataSource = new TableDataSource(m_model);
    }
    
    /// <summary>
    /// Rebuilds the grid's columns inside one BeginUpdate/EndUpdate pair while keeping widths: they
    /// are read by position before PopulateColumns and written back by position afterwards.
    /// </summary>
    public virtual void fireStructureChanged()
    {
      GridView gv = (GridView)m_grid.MainView;
      int[] widths = this.getColumnWidths();      
      gv.BeginUpdate();
      
      m_grid.RefreshDataSource();
      gv.PopulateColumns();      
      
      this.setColumnWidths(widths);
      gv.EndUpdate();      
    }

    private int[] getColumnWidths()
    {
      GridView gv = (GridView)m_grid.MainView;
      GridColumnCollection cols = gv.Columns;
      System.Int32 numCols = cols.Count;
      System.Int32[] widths = new System.Int32[numCols];
      for (System.Int32 i = 0; i < numCols; i++)
        widths[i] = cols[i].VisibleWidth;
      return widths;
    }

    private void setColumnWidths(System.Int32[] widths)
    {
      GridView gv = (GridView)m_grid.MainView;
      GridColumnCollection cols = gv.Columns;
      System.Int32 numCols = cols.Count;
      // Make sure we don't out-step the array of widths. If there are
      // more columns than width entries, only set the ones we have data for.
      if (widths.Length < numCols)
        numCols = widths.Length;
      // For example, with 5 saved widths and 7 new columns, columns 0 to 4 get the saved widths
      // and columns 5 and 6 keep the widths the grid gave them.
      for (System.Int32 i = 0; i < numCols; i++)
      {
        // Clear the ColumnOptions.MinWidth bit so that we can
        // make this column really narrow, if necessary.
        GridColumn col = cols[i];
        ColumnOptions opts = col.Options;
        opts = ItemGrid.removeOption(opts, ColumnOptions.MinWidth);
        col.Options = opts;

        col.Width = widths[i];
      }
    }

    public virtual void fireDataChanged()
    {
      m_grid.Refresh();
    }


		#endregion
		#region Drawing methods

		/// <summary>
		/// Paints every cell itself and sets Handled so the grid draws nothing more: the icon goes
		/// unscaled at the cell's top-left corner, and the text goes to its right.
		/// </summary>
		private void my_CustomDrawCell(System.Object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			GridView gv = (GridView)sender;
			
			System.Drawing.Rectangle cb = e.Bounds;
                
			System.Int32 columnIndex = e.Column.AbsoluteIndex;
			ITableColumn col = m_model.getTableColumn(columnIndex);

			// The row handle is mapped to the model's row index; this holds only for
			// data rows, whose handles are non-negative.
			System.Object rowObject = m_model.getRowObject(gv.GetDataSourceRowIndex(e.RowHandle));
			IconInfo icon = col.getIcon(rowObject);
			System.Boolean isBold = col.isBold(rowObject);
			System.String value = col.getDisplayValue(rowObject);
			HAlign alignment = col.getHorizontalAlignment();

			System.Drawing.Image img = IconCache.getIcon(icon);
			System.Int32 textOffset = 0;

			if (img != null)
			{
				e.Graphics.DrawImageUnscaled(img, cb);
                
				// Text starts 2 pixels past the icon, so a 16-pixel-wide icon moves the text 18
				// pixels in and narrows its area by 18.
				textOffset = img.Width + 2;
			}
			// Leading and trailing map to near and far alignment; any other value leaves the
			// style's alignment as it was.
			if (HAlign.LEADING == alignment)
			{
				e.Style.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			}
			else if (HAlign.TRAILING == alignment)
			{
				e.Style.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			}
			System.Drawing.Rectangle textBounds = new System.Drawing.Rectangle(cb.X + textOffset, cb.Y, cb.Width - textOffset, cb.Height);
			// The text drawn is the grid's display text passed through SDKDisplayNames.shorten
			// with a limit of 500.
			System.String text = com.elrevia.starteam.gui.model.SDKDisplayNames.shorten(e.DisplayText, 500);
			e.Style.DrawString(e.Graphics, text, textBounds);
			e.Handled = true;
		}

		#endregion
		#region Selection routines

		/// <summary>
		/// Each change rebuilds the whole selection from the grid's currently selected rows rather
		/// than applying only what changed.
		/// </summary>
		private void gv_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			GridView gv = (GridView) m_grid.MainView;
			
			startSelection();

			int[] rows = gv.GetSelectedRows();
			if (rows != null)
            {
				for (int i = 0; i < rows.Length; i++)
					collectSelection(gv, rows[i]);
            }

			endSelection();
		}
		
		/// <summary>
		/// Returns null unless exactly one row is selected; getSelectedRows has already mapped that
		/// row to the model's row index.
		/// </summary>
		public virtual object getSingleSelection()
		{
            int[] rows = getSelectedRows();
			if (rows == null || rows.Length != 1)
				return null;
			return m_model.getRowObject(rows[0]);
		}
		
		/// <summary>
		/// Returns the selected row objects in the order the grid lists the selected rows, or null
		/// when the grid returns no array.
		/// </summary>
		public virtual object[] getMultiSelection()
		{
			int[] rows = getSelectedRows();
			if (rows == null)
				return null;
			object[] objects = new object[rows.Length];
			for (int idx = 0; idx < objects.Length; idx++)
				objects[idx] = m_model.getRowObject(rows[idx]);
			return objects;
		}

		public virtual int[] getSelectedRows()
		{
			GridView gv = (GridView)m_grid.MainView;
			int[] rows = gv.GetSelectedRows();
			// Row handles are mapped to the model's row indices.
			for (int idx = 0; rows != null && idx < rows.Length; idx++)
				rows[idx] = gv.GetDataSourceRowIndex(rows[idx]);
			return rows;
		}
		
		/// <summary>
		/// Non-negative handles are data rows, and their non-null objects go to gatherSelection;
		/// negative handles are group rows, whose children are walked recursively.
		/// </summary>
		private void collectSelection(GridView gv, int row)
		{
			if (row >= 0)  // active row, non<0 folder (group) rows
			{
				System.Object o = m_model.getRowObject(gv.GetDataSourceRowIndex(row));
				if(o != null)
					gatherSelection(o);
			}
			else
			{
				int count = gv.GetChildRowCount(row);
				for (int idx = 0; idx < count; idx++)
				{
					int child = gv.GetChildRowHandle(row, idx);
					collectSelection(gv, child);
				}
			}
		}

		public virtual void selectAll()
		{
			GridView gv = (GridView)m_grid.MainView;
			gv.SelectAll();
		}

		public virtual void clearSelection()
		{
			GridView gv = (GridView)m_grid.MainView;
			gv.ClearSelection();
		}

		public virtual void BeginSelection()
		{
			GridView gv = (GridView)m_grid.MainView;
			gv.BeginSelection();
		}
		
		/// <summary>
		/// Does nothing when the object is not among the model's rows; otherwise it selects the row
		/// at the index getRowIndex found.
		/// </summary>
		public virtual void selectObject(object o)
		{
			GridView gv = (GridView)m_grid.MainView;

			int idx = getRowIndex(o);
			if (idx >= 0)
				gv.SelectRow(idx);
		}


		public virtual void EndSelection()
		{
			GridView gv = (GridView)m_grid.MainView;
			gv.EndSelection();
		}

		/// <summary>
		/// Linear scan that compares by reference, so an equal but distinct object is not found;
		/// returns the first match, or -1.
		/// </summary>
		private int getRowIndex(object o)
		{
			int nRows = m_model.getRowCount();
			for (int idx = 0; idx < nRows; idx++)
			{
				if (o == m_model.getRowObject(idx))
					return idx;
			}
			return -1;
		}
		#endregion

		#region Methods called by AbstractTable to register event handling code

		public virtual void addGridViewClickHandler(EventHandler eh)
		{
			GridView gv = (GridView)m_grid.MainView;
			gv.Click += eh;
		}
		
		public virtual void addGridViewDoubleClickHandler(EventHandler eh)
		{
			GridView gv = (GridView)m_grid.MainView;
			gv.DoubleClick += eh;
		}
		
		public virtual void addGridViewKeyPressHandler(KeyPressEventHandler eh)
		{
			GridView gv = (GridView)m_grid.MainView;
			gv.KeyPress += eh;
		}
    #endregion
	}
}
