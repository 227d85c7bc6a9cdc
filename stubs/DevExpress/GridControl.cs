// Stand-in for the grid library's grid control (DevExpress.XtraGrid): a Windows Forms control that hosts
// a DataGridView and shows its data source through its main view; and the selection-changed event.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	public class SelectionChangedEventArgs : EventArgs
	{
	}

	public class GridControl : UserControl, ISupportInitialize
	{
		internal readonly GridDataView Grid;
		private BaseView mainView;
		private object dataSource;

		public GridControl()
		{
			Grid = new GridDataView();
			Grid.Dock = DockStyle.Fill;
			Controls.Add(Grid);
			MainView = new GridView();
		}

		public BaseView MainView
		{
			get { return mainView; }
			set
			{
				if (value == mainView)
					return;
				if (mainView != null)
					mainView.Detach();
				mainView = value;
				if (mainView != null)
					mainView.Attach(this);
			}
		}

		/// <summary>An IList, or an IListSource such as a DataTable.</summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				if (mainView != null)
					mainView.OnDataSourceChanged();
			}
		}

		internal IList DataList
		{
			get
			{
				IListSource source = dataSource as IListSource;
				return source != null ? source.GetList() : dataSource as IList;
			}
		}

		public void BeginUpdate()
		{
			if (mainView != null)
				mainView.BeginUpdate();
		}

		public void EndUpdate()
		{
			if (mainView != null)
				mainView.EndUpdate();
		}

		/// <summary>Reads the rows again; the columns stay.</summary>
		public void RefreshDataSource()
		{
			if (mainView != null)
				mainView.RefreshData();
		}

		/// <summary>A list gives no change notices, so a refresh reads the rows again before painting.</summary>
		public override void Refresh()
		{
			RefreshDataSource();
			base.Refresh();
		}

		void ISupportInitialize.BeginInit()
		{
			BeginUpdate();
		}

		void ISupportInitialize.EndInit()
		{
			EndUpdate();
		}

		/// <summary>The rows go before the grid is disposed, which otherwise trips over its selected rows.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				MainView = null;
				Grid.RowCount = 0;
			}
			base.Dispose(disposing);
		}

		internal void RaiseKeyPress(KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}
	}

	/// <summary>
	/// The DataGridView the view paints into; Enter goes to the key handlers instead of moving down.
	/// UserInput tells the view that a selection change comes from the mouse or the keyboard.
	/// </summary>
	internal class GridDataView : DataGridView
	{
		internal bool UserInput;
		/// <summary>Called once a click or key is handled, however many selection changes it made.</summary>
		internal MethodInvoker InputDone;

		internal GridDataView()
		{
			DoubleBuffered = true;
			VirtualMode = true;
			ReadOnly = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			AllowUserToOrderColumns = true;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			BackgroundColor = System.Drawing.SystemColors.Window;
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Enter)
			{
				OnKeyPress(new KeyPressEventArgs('\r'));
				return true;
			}
			UserInput = true;
			try { return base.ProcessDialogKey(keyData); }
			finally { EndInput(); }
		}

		private void EndInput()
		{
			UserInput = false;
			if (InputDone != null)
				InputDone();
		}

		protected override bool ProcessDataGridViewKey(KeyEventArgs e)
		{
			UserInput = true;
			try { return base.ProcessDataGridViewKey(e); }
			finally { EndInput(); }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			UserInput = true;
			try { base.OnMouseDown(e); }
			finally { EndInput(); }
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			UserInput = e.Button != MouseButtons.None;
			try { base.OnMouseMove(e); }
			finally { EndInput(); }
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			UserInput = true;
			try { base.OnMouseUp(e); }
			finally { EndInput(); }
		}
	}
}
