// Stand-in for the grid library's view base (DevExpress.XtraGrid.Views.Base): what a grid control asks of
// the view it shows, the cell custom-draw event and the column drop event.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	/// <summary>A view shows the grid control's data source; the control hands it on and off.</summary>
	public abstract class BaseView : Component
	{
		internal GridControl GridControl;

		internal abstract void Attach(GridControl control);
		internal abstract void Detach();
		internal abstract void OnDataSourceChanged();
		internal abstract void RefreshData();

		public virtual void BeginUpdate() { }
		public virtual void EndUpdate() { }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	/// <summary>
	/// One data cell about to be painted. The background is already painted; a handler that draws the
	/// content sets Handled, otherwise the grid draws DisplayText with Style.
	/// </summary>
	public class RowCellCustomDrawEventArgs : EventArgs
	{
		private readonly Graphics graphics;
		private readonly Rectangle bounds;
		private readonly GridColumn column;
		private readonly int rowHandle;
		private readonly string displayText;
		private readonly ViewStyle style;
		private bool handled;

		internal RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridColumn column, int rowHandle, string displayText, ViewStyle style)
		{
			this.graphics = graphics;
			this.bounds = bounds;
			this.column = column;
			this.rowHandle = rowHandle;
			this.displayText = displayText;
			this.style = style;
		}

		public Graphics Graphics { get { return graphics; } }
		public Rectangle Bounds { get { return bounds; } }
		public GridColumn Column { get { return column; } }
		public int RowHandle { get { return rowHandle; } }
		public string DisplayText { get { return displayText; } }
		public ViewStyle Style { get { return style; } }
		public bool Handled { get { return handled; } set { handled = value; } }
	}

	public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);

	/// <summary>The user dropped a dragged column header at a new place.</summary>
	public class DragObjectDropEventArgs : EventArgs
	{
	}
}
