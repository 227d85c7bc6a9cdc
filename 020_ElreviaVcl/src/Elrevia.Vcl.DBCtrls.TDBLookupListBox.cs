using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// A lookup control that shows RowCount records of the list dataset, one row each, and
	/// selects the record clicked or reached with the keys.
	/// </summary>
	[TUnitName("Elrevia.Vcl.DBCtrls")]
	public class TDBLookupListBox : TDBLookupControl
	{
		internal int FRecordIndex;
		internal int FRecordCount;
		internal int FRowCount;
		internal TBorderStyle FBorderStyle = TBorderStyle.bsSingle;
		internal bool FPopup;
		internal bool FKeySelected;
		internal bool FTracking;
		internal bool FLockPosition;
		internal string FSelectedItem = "";

		public TDBLookupListBox(Component AOwner) : base(AOwner)
		{
			ControlStyle = ControlStyle | TControlStyle.csDoubleClicks;
			Width = 121;
			// The RowCount setter also sets Height. With 7 rows of 16 pixels and a 4-pixel border,
			// Height is 116.
			RowCount = 7;
		}

		/// <summary>How many rows the box shows; its height follows.</summary>
		public int RowCount
		{
			get { return FRowCount; }
			set
			{
				// RowCount is kept within 1..100.
				if (value < 1)
				{
					value = 1;
				}
				if (value > 100)
				{
					value = 100;
				}
				FRowCount = value;
				Height = value * GetTextHeight() + GetBorderSize();
			}
		}

		public TBorderStyle BorderStyle
		{
			get { return FBorderStyle; }
			set
			{
				if (FBorderStyle != value)
				{
					FBorderStyle = value;
					RecreateWnd();
					// Reassigning RowCount recomputes Height for the new border size.
					RowCount = FRowCount;
				}
			}
		}

		/// <summary>The text of the selected record's list field.</summary>
		[Browsable(false)]
		public string SelectedItem
		{
			get { return FSelectedItem; }
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			if (FBorderStyle == TBorderStyle.bsSingle)
			{
				if (Elrevia.Vcl.Units.Controls.NewStyleControls && Ctl3D)
				{
					Params.ExStyle |= Windows.WS_EX_CLIENTEDGE;
				}
				else
				{
					Params.Style |= Windows.WS_BORDER;
				}
			}
		}

		/// <summary>Keeps the height a whole number of rows.</summary>
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			int rowHeight = GetTextHeight();
			int border = GetBorderSize();
			if (rowHeight > 0 && FRowCount > 0)
			{
				// Height snaps down to whole rows, at least one. Example: height 120, border 4,
				// rows of 16 → 7 rows → 116.
				int rows = Math.Max(1, (AHeight - border) / rowHeight);
				AHeight = rows * rowHeight + border;
			}
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
		}

		protected internal override void KeyValueChanged()
		{
			// While SelectCurrent runs, FLockPosition stops the list from being moved away from
			// the record just picked. A key that is not found moves the list to its first record.
			if (ListActive && !FLockPosition)
			{
				if (!LocateKey())
				{
					ListLink.DataSet.First();
				}
			}
			FSelectedItem = FListField != null && ListActive ? FListField.DisplayText : "";
			Invalidate();
		}

		protected internal override void UpdateListFields()
		{
			try
			{
				base.UpdateListFields();
				if (ListActive)
				{
					// The list link buffers one record per visible row.
					ListLink.BufferCount = FRowCount;
				}
			}
			finally
			{
				// Runs in finally, so the box is refreshed even if the base update throws.
				if (ListActive)
				{
					KeyValueChanged();
				}
				else
				{
					ListLinkDataChanged();
				}
			}
		}

		protected internal override void ListLinkDataChanged()
		{
			if (ListActive)
			{
				FRecordIndex = ListLink.ActiveRecord;
				FRecordCount = ListLink.RecordCount;
				// A row counts as selected once a key value is set or the list is not at its
				// start.
				FKeySelected = !Variants.VarIsNull(FKeyValue) || !ListLink.DataSet.Bof;
			}
			else
			{
				FRecordIndex = 0;
				FRecordCount = 0;
				FKeySelected = false;
			}
			Invalidate();
		}

		/// <summary>Selects the list dataset's current record.</summary>
		internal void SelectCurrent()
		{
			FLockPosition = true;
			try
			{
				SelectKeyValue(FKeyField.Value);
			}
			finally
			{
				FLockPosition = false;
			}
		}

		/// <summary>Selects the record of the row at Y.</summary>
		internal void SelectItemAt(int X, int Y)
		{
			// Max(1) guards the division below when the text height is 0.
			int rowHeight = Math.Max(1, GetTextHeight());
			if (Y < 0)
			{
				Y = 0;
			}
			if (Y >= ClientHeight)
			{
				Y = ClientHeight - 1;
			}
			// The row under Y minus the active row. Example: Y = 40 with rows of 16 is row 2, and
			// from active row 0 the list moves by 2.
			int delta = Y / rowHeight - FRecordIndex;
			// Raised only around the move. The finally keeps it balanced if the move throws.
			FListDataChanging++;
			try
			{
				ListLink.DataSet.MoveBy(delta);
			}
			finally
			{
				FListDataChanging--;
			}
			SelectCurrent();
		}

		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			base.KeyDown(ref Key, Shift);
			// Navigation keys only change the selection when the control can modify its data.
			if (!CanModify())
			{
				return;
			}
			int delta = 0;
			switch (Key)
			{
				case Windows.VK_UP:
				case Windows.VK_LEFT:
					delta = -1;
					break;
				case Windows.VK_DOWN:
				case Windows.VK_RIGHT:
					delta = 1;
					break;
				case Windows.VK_PRIOR:
					// Page keys move RowCount - 1 rows, e.g. 6 rows for a 7-row box.
					delta = 1 - FRowCount;
					break;
				case Windows.VK_NEXT:
					delta = FRowCount - 1;
					break;
				case Windows.VK_HOME:
					// ±int.MaxValue mark Home and End, which call First and Last instead of
					// MoveBy.
					delta = -int.MaxValue;
					break;
				case Windows.VK_END:
					delta = int.MaxValue;
					break;
			}
			if (delta != 0)
			{
				SearchText = "";
				FListDataChanging++;
				try
				{
					if (delta == -int.MaxValue)
					{
						ListLink.DataSet.First();
					}
					else if (delta == int.MaxValue)
					{
						ListLink.DataSet.Last();
					}
					else if (!FKeySelected && delta > 0)
					{
						// Nothing selected yet: the first step down selects the row under the top.
						ListLink.DataSet.MoveBy(delta - 1);
					}
					else
					{
						ListLink.DataSet.MoveBy(delta);
					}
				}
				finally
				{
					FListDataChanging--;
				}
				SelectCurrent();
			}
		}

		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			ProcessSearchKey(Key);
		}

		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (Button == TMouseButton.mbLeft)
			{
				SearchText = "";
				// A popup list never takes the focus. A normal box that fails to get the focus
				// ignores the click.
				if (!FPopup)
				{
					SetFocus();
					if (!HasFocus)
					{
						return;
					}
				}
				if (CanModify())
				{
					if ((Shift & TShiftState.ssDouble) != 0)
					{
						DblClick();
					}
					else
					{
						// Capture keeps MouseMove and MouseUp reaching the box while the pointer
						// is outside it.
						MouseCapture = true;
						FTracking = true;
						SelectItemAt(X, Y);
					}
				}
			}
			base.MouseDown(Button, Shift, X, Y);
		}

		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			if (FTracking)
			{
				SelectItemAt(X, Y);
			}
			base.MouseMove(Shift, X, Y);
		}

		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (FTracking)
			{
				FTracking = false;
				MouseCapture = false;
				SelectItemAt(X, Y);
			}
			base.MouseUp(Button, Shift, X, Y);
		}

		/// <summary>Paints one row per record of the list window, the selected one highlighted.</summary>
		protected internal override void Paint()
		{
			Canvas.Font = Font;
			int rowHeight = Math.Max(1, GetTextHeight());
			int width = ClientWidth;
			for (int I = 0; I < FRowCount; I++)
			{
				TRect R = new TRect(0, I * rowHeight, width, (I + 1) * rowHeight);
				string text = "";
				bool selected = false;
				if (ListActive && I < FRecordCount)
				{
					// The active record is moved to each row only to read it, and is restored in
					// finally.
					int saved = ListLink.ActiveRecord;
					ListLink.ActiveRecord = I;
					try
					{
						text = FListField != null ? FListField.DisplayText : "";
						// object.Equals compares the boxed values, so the key value and the field
						// value must be the same CLR type to match.
						selected = FKeySelected && FKeyField != null && object.Equals(FKeyField.Value, FKeyValue);
					}
					finally
					{
						ListLink.ActiveRecord = saved;
					}
				}
				Canvas.Brush.Color = selected ? (TColor)Graphics.clHighlight : Color;
				Canvas.Font.Color = selected ? (TColor)Graphics.clHighlightText : Font.Color;
				Canvas.TextRect(R, 2, R.Top, text);
				if (selected && HasFocus)
				{
					Canvas.DrawFocusRect(R);
				}
			}
		}

		public TMouseEvent get_OnMouseUp()
		{
			return OnMouseUp;
		}

		public void set_OnMouseUp(TMouseEvent Value)
		{
			OnMouseUp = Value;
		}
	}

	/// <summary>
	/// The list a lookup combo box drops down: a list box in a pop-up window that does not take
	/// the focus or activation from the combo box.
	/// </summary>
	[TUnitName("Elrevia.Vcl.DBCtrls")]
	public class TPopupDataList : TDBLookupListBox
	{
		public TPopupDataList(Component AOwner) : base(AOwner)
		{
			ControlStyle = ControlStyle | TControlStyle.csNoDesignVisible | TControlStyle.csReplicatable;
			FPopup = true;
			TabStop = false;
			ParentCtl3D = false;
			Ctl3D = false;
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// Style is replaced, not combined, so styles from the base, including
			// WS_EX_CLIENTEDGE's counterpart WS_BORDER logic, give way to a bordered top-level
			// popup.
			Params.Style = unchecked((uint)Windows.WS_POPUP) | Windows.WS_BORDER;
			Params.ExStyle |= Windows.WS_EX_TOOLWINDOW;
			// CS_SAVEBITS keeps the screen under the window as a bitmap and restores it when the
			// window closes.
			Params.WindowClass.style |= Windows.CS_SAVEBITS;
		}

		/// <summary>A click on the list does not activate it.</summary>
		[MessageMethod(Messages.WM_MOUSEACTIVATE)]
		public void WMMouseActivate(ref TMessage Message)
		{
			Message.Result = Windows.MA_NOACTIVATE;
		}
	}
}
