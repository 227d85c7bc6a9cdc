/*
 * Shows one data-bound panel repeated over a grid of ColCount by RowCount cells, one cell per
 * record buffered by the data link, with a scroll bar on the side the grid scrolls. Only the cell
 * of the active record holds the live panel; every other cell is painted by switching the link's
 * ActiveRecord, painting the panel into an off-screen bitmap and copying it into the cell. Size
 * and count setters clamp their value and call AdjustSize, which sets the bounds and calls Reset;
 * Reset sizes the link buffer and calls DataSetChanged, which moves the panel and refreshes the
 * scroll bar. Keys, child keys and scroll messages become grid key codes handled by DoKey, which
 * moves or edits the dataset through Scroll. FPanelIndex and FPanelCount tie layout, painting and
 * hit testing together.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.DBCGrids")]
	public class TDBCtrlGrid : TWinControl
	{
        /// <summary>
        /// Link whose buffered records map one to one onto grid cells; DrawPanel switches its
        /// ActiveRecord while painting the other cells.
        /// </summary>
        internal TDBCtrlGridLink FDataLink;
        internal TDBCtrlPanel FPanel;
        internal TCanvas FCanvas;
        internal int FColCount;
        internal int FRowCount;
        internal int FPanelWidth;
        internal int FPanelHeight;
        /// <summary>
        /// Cell index of the active record, copied from the link's ActiveRecord in DataSetChanged
        /// and used to place the live panel.
        /// </summary>
        internal int FPanelIndex;
        /// <summary>
        /// Number of cells that hold records, set in DataSetChanged; it is zero only when the link
        /// is inactive outside design mode, and the panel is hidden then.
        /// </summary>
        internal int FPanelCount;
        /// <summary>
        /// Nesting count for the off-screen bitmap: CreatePanelBitmap and DestroyPanelBitmap must
        /// be called in pairs, and only the outermost pair allocates and frees.
        /// </summary>
        internal int FBitmapCount;
        /// <summary>
        /// Bitmap sized like the panel that receives each cell's image before it is copied to the
        /// screen.
        /// </summary>
        internal uint FPanelBitmap;
        /// <summary>
        /// Bitmap that was selected into FPanelDC before FPanelBitmap, kept so it can be selected
        /// back before deletion.
        /// </summary>
        internal uint FSaveBitmap;
        internal uint FPanelDC;
        internal TDBCtrlGridOrientation FOrientation;
        internal TDBCtrlGridBorder FPanelBorder;
        internal bool FAllowInsert;
        internal bool FAllowDelete;
        internal bool FShowFocus;
        internal bool FFocused;
        /// <summary>
        /// True only while a mouse click moves the record, so DataSetChanged does not pull focus
        /// back to the control that had it.
        /// </summary>
        internal bool FClicking;
        /// <summary>
        /// True while SelectedColor differs from Color; it decides whether SelectedColor is stored
        /// and whether a Color change carries over to it.
        /// </summary>
        internal bool FSelColorChanged;
        /// <summary>
        /// Scroll bar (SB_VERT or SB_HORZ) picked by orientation in CreateWnd and used for every
        /// scroll info call.
        /// </summary>
        internal int FScrollBarKind;
        internal TColor FSelectedColor;
        internal TPaintPanelEvent FOnPaintPanel;

		protected internal TDBCtrlPanel Panel
		{
			get
			{
				return FPanel;
			}
		}

        /// <summary>
        /// Makes the runtime run the static initializer of DBCGrids before the grid is first used.
        /// </summary>
        static TDBCtrlGrid()
        {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBCGrids).TypeHandle);
        }

        /// <summary>
        /// Defaults are one column, three rows and 200 by 72 panels; AdjustSize at the end turns
        /// them into bounds of 200 by 216 plus the scroll bar thickness on one side.
        /// </summary>
        public TDBCtrlGrid(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			ControlStyle = TControlStyle.csOpaque | TControlStyle.csDoubleClicks;
			TabStop = true;
			FDataLink = new TDBCtrlGridLink(this);
			FCanvas = new TCanvas();
			FPanel = new TDBCtrlPanel(this, default(GridPanelMarker));
			FColCount = 1;
			FRowCount = 3;
			FPanelWidth = 200;
			FPanelHeight = 72;
			FPanelBorder = TDBCtrlGridBorder.gbRaised;
			FAllowInsert = true;
			FAllowDelete = true;
			FShowFocus = true;
			// Starting equal to Color keeps FSelColorChanged false, so CMColorChanged keeps the
			// two colors in step until SelectedColor is set to something else.
			FSelectedColor = Color;
			AdjustSize();
        }

		/// <summary>
		/// Disposed_ makes repeat calls do nothing. Each field passes through an object local
		/// because FreeAndNil takes an object reference; the fields end up null, which
		/// ExecuteAction and UpdateAction check.
		/// </summary>
		public override void Destroy()
		{
			object canvas;
			object dataLink;

			if (!Disposed_)
			{
				canvas = FCanvas;
				SysUtils.FreeAndNil(ref canvas);
				FCanvas = canvas as TCanvas;

				dataLink = FDataLink;
				SysUtils.FreeAndNil(ref dataLink);
				FDataLink = dataLink as TDBCtrlGridLink;

				base.Destroy();
				Disposed_ = true;
			}
		}

        /// <summary>
        /// Returns true at once when the grid or one of its child controls (edit mode) has focus;
        /// otherwise calls SetFocus and reports whether focus arrived. Scroll messages and clicks
        /// act only on true.
        /// </summary>
        internal bool AcquireFocus()
		{
			bool Result = false;

			if (!Focused() && !EditMode)
			{
				SetFocus();
				Result = Focused();
			}
			else
			{
				Result = true;
			}

			return Result;
		}

        /// <summary>
        /// Grid size is cells times panel size plus the scroll bar thickness: 2 columns by 3 rows
        /// of 200 by 72 give 400 by 216, widened by the vertical bar or heightened by the
        /// horizontal one.
        /// </summary>
        internal void AdjustSize()
		{
			int W = FPanelWidth * FColCount;
			int H = FPanelHeight * FRowCount;

			if (FOrientation == TDBCtrlGridOrientation.goVertical)
			{
				W += Windows.GetSystemMetrics(Windows.SM_CXVSCROLL);
			}
			else
			{
				H += Windows.GetSystemMetrics(Windows.SM_CYHSCROLL);
			}

			// The SetBounds override derives the panel size back from these bounds; since it comes
			// out unchanged it skips its own Reset, so Reset is called here instead.
			SetBounds(Left, Top, W, H);
			Reset();
		}
		
        /// <summary>
        /// Only the first nested call creates the screen-compatible bitmap at the live panel's size
        /// and selects it into a memory DC; later calls just raise the count.
        /// </summary>
        internal void CreatePanelBitmap()
		{
			if (FBitmapCount == 0)
			{
				uint Screen = Windows.GetDC(0);
				FPanelBitmap = Windows.CreateCompatibleBitmap(Screen, FPanel.Width, FPanel.Height);
				Windows.ReleaseDC(0, Screen);
				FPanelDC = Windows.CreateCompatibleDC(0);
				FSaveBitmap = Windows.SelectObject(FPanelDC, FPanelBitmap);
			}
			
			FBitmapCount++;
		}

        /// <summary>
        /// With Reset true the panel is simply placed at the new cell; otherwise focus held inside
        /// the panel is parked on the panel during the move and handed back afterwards.
        /// </summary>
        internal void DataSetChanged(bool Reset)
		{
			int NewIndex = 0;
			int NewCount = 0;
			TWinControl WasControl;
			TRect Rect;
			
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
			{
				// Design mode shows a single panel whether or not data is connected.
				NewCount = 1;
			}
			else if (FDataLink.Active)
			{
				NewIndex = FDataLink.ActiveRecord;
				NewCount = FDataLink.RecordCount;
				
				// An active but empty dataset still gets one cell, so there is a panel to type a
				// new record into.
				if (NewCount == 0)
				{
					NewCount = 1;
				}
			}

			WasControl = null;
			// Example: vertical, 2 columns, 72-pixel rows, NewIndex 3 gives column 1, row 1, so
			// the panel goes to (200,72)-(400,144).
			Rect = GetPanelBounds(NewIndex);

			// Without a window handle there is no focus to save and no window to move, so the
			// layout path is used.
			if (Reset || !HandleAllocated())
			{
				FPanel.BoundsRect = Rect;
			}
			else
			{
				WasControl = Controls.FindControl(Windows.GetFocus());

				// A child of the panel is focused but would move with the panel, so focus goes to
				// the panel and WasControl remembers the child for later.
				if (!object.Equals(WasControl, FPanel) && FPanel.ContainsControl(WasControl))
				{
					FPanel.SetFocus();
				}
				else
				{
					WasControl = null;
				}

				if (NewIndex != FPanelIndex)
				{
					// Moving without redraw and then invalidating the panel with its children
					// repaints it once, at its new place.
					Windows.SetWindowPos(FPanel.Handle, 0, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top, Windows.SWP_NOZORDER | Windows.SWP_NOREDRAW);
					Windows.RedrawWindow(FPanel.Handle, IntPtr.Zero, 0, Windows.RDW_INVALIDATE | Windows.RDW_ALLCHILDREN);
				}
			}
			
			FPanelIndex = NewIndex;
			FPanelCount = NewCount;
			// Hidden only when FPanelCount is zero, that is, when the link is inactive outside
			// design mode.
			FPanel.Visible = FPanelCount > 0;
			FPanel.Invalidate();
			
			// After a record move the other cells show different records, so the whole grid is
			// invalidated and painted at once.
			if (!Reset)
			{
				Invalidate();
				Update();
			}
			
			UpdateScrollBar();
			
			// Hands focus back to the saved child unless a click is in progress, when
			// WMLButtonDown passes the click on to the control under the mouse.
			if (WasControl != null && !FClicking && WasControl.CanFocus())
			{
				WasControl.SetFocus();
			}
		}

		/// <summary>
		/// At zero the old bitmap goes back into the DC first, since a bitmap still selected into a
		/// DC cannot be deleted.
		/// </summary>
		internal void DestroyPanelBitmap()
		{
			FBitmapCount--;
			
			if (FBitmapCount == 0)
			{
				Windows.SelectObject(FPanelDC, FSaveBitmap);
				Windows.DeleteDC(FPanelDC);
				Windows.DeleteObject(FPanelBitmap);
			}
		}

        /// <summary>
        /// Needs CreatePanelBitmap to have run. For a cell with a record the link's active record
        /// is switched so the panel's data controls show that record, the panel is painted into the
        /// memory DC and the record is restored; empty cells get just the background. The image is
        /// then copied into the cell.
        /// </summary>
        internal void DrawPanel(uint DC, int Index)
		{
			TRect Rect = GetPanelBounds(Index);
			int OldRecNo;
			if (Index < FPanelCount)
			{
				OldRecNo = FDataLink.ActiveRecord;
				FDataLink.ActiveRecord = Index;
				FPanel.PaintTo(FPanelDC, 0, 0);
				FDataLink.ActiveRecord = OldRecNo;
			}
			else
			{
				DrawPanelBackground(FPanelDC, FPanel.ClientRect, true, false);
			}
			
			Windows.BitBlt(DC, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top, FPanelDC, 0, 0, Windows.SRCCOPY);
		}

        /// <summary>
        /// With Erase the panel color is set to SelectedColor or Color and R is filled with it; a
        /// raised inner edge is drawn when PanelBorder is gbRaised, with or without Erase.
        /// </summary>
        internal void DrawPanelBackground(uint DC, [In] TRect R, bool Erase, bool Selected)
        {
            uint Brush;
			if (Erase)
			{
				if (Selected)
				{
					FPanel.Color = FSelectedColor;
				}
				else
				{
					FPanel.Color = Color;
				}
				
				Brush = Windows.CreateSolidBrush((uint)Graphics.ColorToRGB(FPanel.Color));
				Windows.FillRect(DC, ref R, Brush);
				Windows.DeleteObject(Brush);
			}
			
			if (FPanelBorder == TDBCtrlGridBorder.gbRaised)
			{
				// DrawEdge takes the rectangle by reference, so it gets a copy.
				TRect edgeRect = R;
				Windows.DrawEdge(DC, ref edgeRect, Windows.BDR_RAISEDINNER, Windows.BF_RECT);
			}
		}

        /// <summary>
        /// Searches the panel's tab order in a circle from StartControl for the next focusable tab
        /// stop, and sets WrapFlag to 1 or -1 when the search wrapped past the end or the start,
        /// telling SelectNext to move one record.
        /// </summary>
        internal TWinControl FindNext(TWinControl StartControl, bool GoForward, ref int WrapFlag)
		{
			int Start;
			TList TabList;
			TWinControl TestControl;
            TabList = new TList();
            try
            {
                int I = 0;
				Start = 0;
				TestControl = StartControl;

				FPanel.GetTabOrderList(TabList);
				if (TabList.Count > 0)
				{
					I = TabList.IndexOf(StartControl);
					// An unknown start is put at the last item going forward or the first going
					// back, so the first step lands on the first or last item.
					if (I == -1)
					{
						if (GoForward)
						{
							I = TabList.Count - 1;
						}
						else
						{
							I = 0;
						}
					}
					
					Start = I;
					do
					{
						if (GoForward)
						{
							Start++;
							if (Start == TabList.Count)
							{
								Start = 0;
							}
						}
						else
						{
							if (Start == 0)
							{
								Start = TabList.Count;
							}
							Start = Start - 1;
						}
						
						TestControl = (TabList.get_Items(Start) as TWinControl);
						if (TestControl.CanFocus() && TestControl.TabStop)
						{
							break;
						}
					} while (Start != I);
				}

				WrapFlag = 0;
				
				if (GoForward)
				{
					if (Start <= I)
					{
						WrapFlag = 1;
					}
				}
				else 
				{
					if (Start >= I)
					{
						WrapFlag = -1;
					}
				}
			}
            finally
            {
				TabList.Free();
            }
			
			return TestControl;
		}

        internal TDataSource GetDataSource()
		{
			return FDataLink.DataSource;
		}

        /// <summary>
        /// True only when the focused window belongs to a control inside the grid but is not the
        /// grid itself.
        /// </summary>
        internal bool GetEditMode()
		{
			int editMode;
			
			if (Focused() || !ContainsControl(Controls.FindControl(Windows.GetFocus())))
			{
				editMode = 0;
			}
			else
			{
				editMode = 1;
			}
			
			return editMode != 0;
		}

        /// <summary>
        /// Vertical orientation fills cells row by row, horizontal fills them column by column.
        /// Example: horizontal with 3 rows, index 4 gives column 1, row 1.
        /// </summary>
        internal TRect GetPanelBounds(int Index)
		{
			int row, col;

			if (FOrientation == TDBCtrlGridOrientation.goVertical)
			{
				col = Index % FColCount;
				row = Index / FColCount;
			}
			else
			{
				col = Index / FRowCount;
				row = Index % FRowCount;
			}
			
			TRect Result = new TRect();
			Result.Left = FPanelWidth * col;
			Result.Top = FPanelHeight * row;
			Result.Right = Result.Left + FPanelWidth;
			Result.Bottom = Result.Top + FPanelHeight;

			return Result;
		}

        /// <summary>
        /// Hit test against the active record's cell only; false when no cell holds a record.
        /// </summary>
        internal bool PointInPanel([In] TSmallPoint P)
		{
			bool Result;
			
			if (FPanelCount > 0)
			{
				var tempVar = new TPoint();
				tempVar.X = P.X;
				tempVar.Y = P.Y;
				Result = Types.PtInRect(GetPanelBounds(FPanelIndex), tempVar);
			}
			else
			{
				Result = false;
			}
			
			return Result;
		}

        /// <summary>
        /// The link buffers one record per cell, for example 6 for 2 columns by 3 rows, and one at
        /// design time; the layout is then rebuilt.
        /// </summary>
        internal void Reset()
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
			{
				FDataLink.BufferCount = 1;
			}
			else
			{
				FDataLink.BufferCount = FColCount * FRowCount;
			}
			
			DataSetChanged(true);
		}

        /// <summary>
        /// Moves the dataset by Inc records. ScrollLock keeps the active record in the same cell
        /// and scrolls the window under it; otherwise the record moves between cells and the window
        /// scrolls by whole rows or columns only when it leaves the buffer.
        /// </summary>
        internal void Scroll(int Inc, bool ScrollLock)
		{
			int Count, N;
			
			if (FDataLink.Active && Inc != 0)
			{
                TDataSet DataSet;
                DataSet = FDataLink.DataSet;
                // While inserting, a move only ends the insert: a modified record is posted, an
                // unmodified one is cancelled, except when moving forward at Eof, where the blank
                // record stays.
                if (DataSet.State == TDataSetState.dsInsert)
				{
					DataSet.UpdateRecord();
					
					if (DataSet.Modified)
					{
						DataSet.Post();
					}
					else if (Inc < 0 || !DataSet.Eof)
					{
						DataSet.Cancel();
					}
				}
				else
				{
					// Pending edits are settled before moving, and controls stay disabled across
					// the several MoveBy calls below so intermediate records are not shown;
					// EnableControls runs in the finally.
					DataSet.CheckBrowseMode();
					DataSet.DisableControls();
                    try
                    {
                        if (ScrollLock)
						{
							if (Inc > 0)
							{
								// The inner MoveBy aims Inc records past the last cell and the
								// outer one comes back by the difference. Example: BufferCount 6,
								// FPanelIndex 2, Inc 2: MoveBy(5), and if all 5 succeed,
								// MoveBy(-3), a net move of 2.
								DataSet.MoveBy(Inc - DataSet.MoveBy(Inc + FDataLink.BufferCount - FPanelIndex - 1));
							}
							else
							{
								// The same idea above the first cell. Example: FPanelIndex 2, Inc
								// -1: MoveBy(-3), then MoveBy(-1 - (-3)) = MoveBy(2), a net move
								// of -1.
								DataSet.MoveBy(Inc - DataSet.MoveBy(Inc - FPanelIndex));
							}
						}
						else
						{
							// N is the cell the record would reach; inside the buffer a plain move
							// is enough.
							N = FPanelIndex + Inc;
							if (N >= 0 && N < FDataLink.BufferCount)
							{
								DataSet.MoveBy(Inc);
							}
							else if (DataSet.MoveBy(Inc) == Inc)
							{
								if (FOrientation == TDBCtrlGridOrientation.goVertical)
								{
									Count = FColCount;
								}
								else
								{
									Count = FRowCount;
								}
								
								// temp reaches the far end of the row or column containing N, so a
								// whole line scrolls into view. Example: vertical, 2 columns, N =
								// 6, Inc > 0: temp = 2 - 1 - 0 = 1. C# remainder keeps the
								// dividend's sign, which the Inc < 0 formula relies on for
								// negative N.
								int temp = 0;
								if (Inc > 0)
								{
									temp = Count - 1 - N % Count;
								}
								else
								{
									temp = 1 - Count - (N + 1) % Count;
								}
								// Moves by temp and then back by however far that move went, so
								// the current record ends where MoveBy(Inc) left it.
								DataSet.MoveBy(-DataSet.MoveBy(temp));
							}
						}

                        // A one-record move forward that leaves the dataset at Eof appends a new
                        // record when inserts are allowed and the dataset can be modified.
                        if (Inc == 1 && DataSet.Eof && FAllowInsert && DataSet.CanModify)
						{
							DataSet.Append();
						}
					}
					finally
					{
                        DataSet.EnableControls();
					}
				}
			}
		}

        /// <summary>
        /// Turns scroll bar codes into grid keys for DoKey, and only once the grid has focus. Codes
        /// not listed here leave gkNull, which DoKey ignores.
        /// </summary>
        internal unsafe void ScrollMessage(ref TWMScroll Message)
		{
			tagSCROLLINFO ScrollInfo = new tagSCROLLINFO();

			if (AcquireFocus())
			{
				TDBCtrlGridKey Key = TDBCtrlGridKey.gkNull;
				switch (Message.ScrollCode)
				{
					case Windows.SB_LINEUP:
						Key = TDBCtrlGridKey.gkScrollUp;
						break;
					case Windows.SB_LINEDOWN:
						Key = TDBCtrlGridKey.gkScrollDown;
						break;
					case Windows.SB_PAGEUP:
						Key = TDBCtrlGridKey.gkPageUp;
						break;
					case Windows.SB_PAGEDOWN:
						Key = TDBCtrlGridKey.gkPageDown;
						break;
					case Windows.SB_TOP:
						Key = TDBCtrlGridKey.gkHome;
						break;
					case Windows.SB_BOTTOM:
						Key = TDBCtrlGridKey.gkEnd;
						break;
                    case Windows.SB_THUMBPOSITION:
                        // For sequenced datasets the thumb position is a record number: 1 or less
                        // goes to the first record, RecordCount or more to the last, and anything
                        // else sets RecNo directly and returns without DoKey.
                        if (FDataLink.Active && FDataLink.DataSet.IsSequenced())
                        {
                            // Win32 requires cbSize to be set before GetScrollInfo fills the
                            // structure.
                            ScrollInfo.cbSize = (uint)Marshal.SizeOf(typeof(tagSCROLLINFO));
                            ScrollInfo.fMask = Windows.SIF_ALL;
                            Windows.GetScrollInfo(Handle, FScrollBarKind, ref ScrollInfo);

                            if (ScrollInfo.nTrackPos <= 1)
                            {
                                Key = TDBCtrlGridKey.gkHome;
                            }
                            else if (ScrollInfo.nTrackPos >= FDataLink.DataSet.RecordCount)
                            {
                                Key = TDBCtrlGridKey.gkEnd;
                            }
                            else
                            {
                                FDataLink.DataSet.RecNo = ScrollInfo.nTrackPos;
                                return;
                            }
                        }
                        else
                        {
                            // Non-sequenced datasets use the 0..4 range set by UpdateScrollBar or
                            // CreateWnd; a thumb released at 2 does nothing.
                            switch (Message.Pos)
                            {
                                case 0:
                                    Key = TDBCtrlGridKey.gkHome;
                                    break;
                                case 1:
                                    Key = TDBCtrlGridKey.gkPageUp;
                                    break;
                                case 3:
                                    Key = TDBCtrlGridKey.gkPageDown;
                                    break;
                                case 4:
                                    Key = TDBCtrlGridKey.gkEnd;
                                    break;
                            }
                        }
                        break;
				}
				DoKey(Key);
			}
		}

        /// <summary>
        /// Tab navigation among the panel's controls that moves one record when the tab order
        /// wraps, so Tab from the last control goes to the first control of the next record.
        /// </summary>
        internal void SelectNext(bool GoForward)
		{
			TCustomForm ParentForm = Forms.GetParentForm(this, true);
			TWinControl StartControl, NextControl;
			int WrapFlag = 0;
			TDataSetState DataSetState;

			if (ParentForm != null)
			{
				StartControl = ParentForm.ActiveControl;
				if (ContainsControl(StartControl))
				{
					NextControl = FindNext(StartControl, GoForward, ref WrapFlag);
					DataSetState = FDataLink.DataSet.State;
					
					// Outside the state range from dsEdit up to before dsCalcFields, focus is
					// parked on the panel before the scroll.
					if (DataSetState < TDataSetState.dsEdit || DataSetState >= TDataSetState.dsCalcFields)
					{
						FPanel.SetFocus();
					}

                    // If the record move fails, focus returns to the control Tab started from and
                    // the exception is rethrown.
                    try
                    {
                        if (WrapFlag != 0)
						{
							Scroll(WrapFlag, false);
						}
					}
					catch
					{
						StartControl.SetFocus();
						throw;
					}
					
					// The control found before the scroll may not be focusable on the new record,
					// so the search runs once more from it.
					if (!NextControl.CanFocus())
					{
						NextControl = FindNext(NextControl, GoForward, ref WrapFlag);
					}
					
					NextControl.SetFocus();
				}
			}
		}
		
        /// <summary>
        /// Columns are clamped to 1..100; the layout is rebuilt only on a real change. SetRowCount
        /// below does the same for rows.
        /// </summary>
        internal void SetColCount(int Value)
		{
			if (Value < 1)
			{
				Value = 1;
			}
			if (Value > 100)
			{
				Value = 100;
			}
			
			if (FColCount != Value)
			{
				FColCount = Value;
				AdjustSize();
			}
		}

        /// <summary>
        /// The grid's source is set first, because UpdateDataLinks binds every data control inside
        /// the panel to the grid's DataSource.
        /// </summary>
        internal void SetDataSource(TDataSource Value)
		{
			FDataLink.DataSource = Value;
			UpdateDataLinks(FPanel, true);
		}

		/// <summary>
		/// Turning edit mode on focuses the first control in the panel's tab order, if there is
		/// one; turning it off focuses the grid itself.
		/// </summary>
		internal void SetEditMode(bool Value)
		{
			TWinControl WinCtl;

			if (GetEditMode() != Value)
			{
				if (Value)
				{
					WinCtl = FPanel.FindNextControl(null, true, true, false);
					
					if (WinCtl != null)
					{
						WinCtl.SetFocus();
					}
				}
				else
				{
					SetFocus();
				}
			}
		}

        /// <summary>
        /// The window is recreated so CreateWnd picks the other scroll bar, and AdjustSize moves
        /// the scroll bar allowance to the other side.
        /// </summary>
        internal void SetOrientation(TDBCtrlGridOrientation Value)
		{
			if (FOrientation != Value)
			{
				FOrientation = Value;
				RecreateWnd();
				AdjustSize();
			}
		}

        internal void SetPanelBorder(TDBCtrlGridBorder Value)
		{
			if (FPanelBorder != Value)
			{
				FPanelBorder = Value;
				Invalidate();
				FPanel.Invalidate();
			}
		}

        /// <summary>
        /// Panel height is clamped to 1..65535; SetPanelWidth below does the same for width.
        /// </summary>
        internal void SetPanelHeight(int Value)
		{
			if (Value < 1)
			{
				Value = 1;
			}
			
			if (Value > 65535)
			{
				Value = 65535;
			}
			
			if (FPanelHeight != Value)
			{
				FPanelHeight = Value;
				AdjustSize();
			}
		}

		/// <summary>
		/// Moves the dataset by the cell difference, e.g. from cell 1 to cell 4 is MoveBy(3);
		/// values at or above PanelCount are ignored, as is an inactive link.
		/// </summary>
		internal void SetPanelIndex(int Value)
		{
			if (FDataLink.Active && Value < PanelCount)
			{
				FDataLink.DataSet.MoveBy(Value - FPanelIndex);
			}
		}

        internal void SetPanelWidth(int Value)
		{
			if (Value < 1)
			{
				Value = 1;
			}
			
			if (Value > 65535)
			{
				Value = 65535;
			}
			
			if (FPanelWidth != Value)
			{
				FPanelWidth = Value;
				AdjustSize();
			}
		}

        internal void SetRowCount(int Value)
		{
			if (Value < 1)
			{
				Value = 1;
			}
			
			if (Value > 100)
			{
				Value = 100;
			}
			
			if (FRowCount != Value)
			{
				FRowCount = Value;
				AdjustSize();
			}
		}

        /// <summary>
        /// FSelColorChanged is recomputed against Color, so setting SelectedColor back to Color
        /// makes it follow Color again.
        /// </summary>
        internal void SetSelectedColor(TColor Value)
		{
			if (Value != FSelectedColor)
			{
				FSelectedColor = Value;
				
				FSelColorChanged = !(Value == Color);
				Invalidate();
				FPanel.Invalidate();
			}
		}

        /// <summary>
        /// Walks the control tree below Control. When inserting, each control must have
        /// csReplicatable or a database error is raised, and each data-aware control is bound to
        /// the grid's DataSource and fixed there; otherwise links are only unfixed.
        /// </summary>
        internal void UpdateDataLinks(TControl Control, bool Inserting)
		{
			int I;
			TWinControl WinControl;
			
			if (Inserting && (Control.ControlStyle & TControlStyle.csReplicatable) == 0)
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(VDBConsts), "Elrevia.Vcl.VDBConsts:SNotReplicatable"), null);
			}
			
			if (Control is IDataControl)
			{
				TDataLink DataLink = ((IDataControl)Control).GetDataLink();
				if (DataLink != null)
				{
					DataLink.DataSourceFixed = false;
					if (Inserting)
					{
						DataLink.DataSource = DataSource;
						DataLink.DataSourceFixed = true;
					}
				}
			}

			if (Control is TWinControl)
			{
				WinControl = (Control as TWinControl);
				for (I = 0; I <= WinControl.ControlCount - 1; I++)
				{
					UpdateDataLinks(WinControl.get_Controls(I), Inserting);
				}
			}
		}

        /// <summary>
        /// Sequenced datasets get a record-based range: with 20 records and 6 cells, nMin 1, nPage
        /// 6, nMax 25, so the thumb can reach record 20. Others get 0..4 with position 0 at Bof, 4
        /// at Eof and 2 between.
        /// </summary>
        internal unsafe void UpdateScrollBar()
		{
			TDataSet DataSet;
			tagSCROLLINFO foo = new tagSCROLLINFO();
			tagSCROLLINFO bar = new tagSCROLLINFO();

			if (FDataLink.Active && HandleAllocated())
			{
				DataSet = FDataLink.DataSet;
				foo.cbSize = (uint)Marshal.SizeOf(typeof(tagSCROLLINFO));
				foo.fMask = Windows.SIF_ALL;
				Windows.GetScrollInfo(Handle, FScrollBarKind, ref foo);
				bar = foo;
				
				if (DataSet.IsSequenced())
				{
					bar.nMin = 1;
					bar.nPage = (uint)(RowCount * ColCount);
					bar.nMax = DataSet.RecordCount + (int)bar.nPage - 1;
					TDataSetState DSState = DataSet.State;
					// In insert and later states the position is left unchanged.
					if (DSState < TDataSetState.dsInsert)
					{
						bar.nPos = DataSet.RecNo;
					}
				}
				else
				{
					bar.nMin = 0;
					bar.nPage = 0;
					bar.nMax = 4;
					
					if (DataSet.Bof)
					{
						bar.nPos = 0;
					}
					else if (DataSet.Eof)
					{
						bar.nPos = 4;
					}
					else
					{
						bar.nPos = 2;
					}
				}
				
				// SetScrollInfo is called only when one of the four fields differs from what the
				// window already has.
				if (bar.nMin != foo.nMin || bar.nMax != foo.nMax || bar.nPage != foo.nPage || bar.nPos != foo.nPos)
				{
					Windows.SetScrollInfo(Handle, FScrollBarKind, ref bar, true);
				}
			}
		}

        /// <summary>
        /// A click on a cell other than the active one moves the record there. If a control of the
        /// panel, now at that spot, lies under the mouse, the original message is resent to it in
        /// its own coordinates so the click reaches that control; otherwise the grid takes focus.
        /// </summary>
        [MessageMethod(Messages.WM_LBUTTONDOWN)]
        public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			int I;
			uint hWindow;

            if (FDataLink.Active)
            {
                TSmallPoint MousePos = Message.Pos;
                TPoint P = new TPoint();
                P.X = MousePos.X;
                P.Y = MousePos.Y;

                for (I = 0; I <= FPanelCount - 1; I++)
                {
                    if (I != FPanelIndex && Types.PtInRect(GetPanelBounds(I), P))
                    {
                        FClicking = true;
                        try
                        {
                            SetPanelIndex(I);
                        }
                        finally
                        {
                            FClicking = false;
                        }
                        // P holds client coordinates and is converted to screen coordinates for
                        // WindowFromPoint.
                        P = ClientToScreen(P);
                        hWindow = Windows.WindowFromPoint(P);
                        if (Windows.IsChild(FPanel.Handle, hWindow))
                        {
                            Windows.ScreenToClient(hWindow, ref P);
                            TSmallPoint ChildPos = new TSmallPoint();
                            ChildPos.X = (short)P.X;
                            ChildPos.Y = (short)P.Y;
                            Message.Pos = ChildPos;
                            TMessage Original = Message.OriginalMessage;
                            Windows.SendMessage(hWindow, (uint)Original.Msg, Original.WParam, Original.LParam);
                            return;
                        }
                        break;
                    }
                }
            }

            if (AcquireFocus())
            {
                // A click on the active panel itself, not on one of its controls, leaves edit mode
                // and raises Click.
                if (PointInPanel(Message.Pos))
                {
                    EditMode = false;
					Click();
                }
                base.WMLButtonDown(ref Message);
            }
		}

        /// <summary>
        /// DblClick fires only for the active panel; the base handler runs either way.
        /// </summary>
        [MessageMethod(Messages.WM_LBUTTONDBLCLK)]
        public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			if (PointInPanel(Message.Pos))
			{
				DblClick();
			}
			
			base.WMLButtonDblClk(ref Message);
		}

        [MessageMethod(Messages.WM_HSCROLL)]
        public virtual void WMHScroll(ref TWMScroll Message)
		{
			ScrollMessage(ref Message);
		}

        [MessageMethod(Messages.WM_VSCROLL)]
        public virtual void WMVScroll(ref TWMScroll Message)
		{
			ScrollMessage(ref Message);
		}

        [MessageMethod(Messages.WM_ERASEBKGND)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			// A result of 1 marks the background as handled; PaintWindow covers the whole client
			// area itself.
			Message.Result = 1;
		}

        [MessageMethod(Messages.WM_PAINT)]
        public virtual void WMPaint(ref TWMPaint Message)
		{
			PaintHandler(ref Message);
		}

        /// <summary>
        /// FFocused changes the panel's look, so the panel is repainted on focus gain and loss.
        /// </summary>
        [MessageMethod(Messages.WM_SETFOCUS)]
        public virtual void WMSetFocus(ref TWMSetFocus Message)
		{
			FFocused = true;
			FPanel.Repaint();
		}

        [MessageMethod(Messages.WM_KILLFOCUS)]
        public virtual void WMKillFocus(ref TWMKillFocus Message)
		{
			FFocused = false;
			FPanel.Repaint();
		}

        [MessageMethod(Messages.WM_GETDLGCODE)]
        public virtual void WMGetDlgCode(ref TWMNoParams Message)
		{
			// Asks the dialog manager to pass arrow keys and characters to the grid, where KeyDown
			// turns them into record moves.
			Message.Result = Windows.DLGC_WANTARROWS | Windows.DLGC_WANTCHARS;
		}

        [MessageMethod(Messages.WM_SIZE)]
        public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
			Invalidate();
		}

        /// <summary>
        /// Keys reported by a child control (not by the grid itself) go first to OnKeyDown with the
        /// child as sender, which may change the key, and are then mapped to grid keys; a mapped
        /// key sets Result to 1 and skips the base handler.
        /// </summary>
        [MessageMethod(Controls.CM_CHILDKEY)]
        public virtual void CMChildKey(ref TCMChildKey Message)
		{
			TDBCtrlGridKey Key;
			TShiftState Shift;

            if (Message.Sender != Handle)
            {
                Key = TDBCtrlGridKey.gkNull;
                Shift = DBCGrids.GetShiftState();
                if (OnKeyDown != null)
                {
                    ushort CharCode = Message.CharCode;
                    OnKeyDown(Controls.FindControl(Message.Sender), ref CharCode, Shift);
                    Message.CharCode = CharCode;
                }

                switch (Message.CharCode)
                {
                    case Windows.VK_TAB:
                        // Tab without Ctrl moves between records' controls unless the child asks
                        // for tabs; Shift selects the direction.
                        if ((Shift & TShiftState.ssCtrl) == 0 &&
                            (Windows.SendMessage(Message.Sender, Messages.WM_GETDLGCODE, 0, 0) &
                             Windows.DLGC_WANTTAB) == 0)
                        {
                            if ((Shift & TShiftState.ssShift) != 0)
                            {
                                Key = TDBCtrlGridKey.gkPriorTab;
                            }
                            else
                            {
                                Key = TDBCtrlGridKey.gkNextTab;
                            }
                        }
                        break;
                    case Windows.VK_RETURN:
                        // Return toggles edit mode only when the child does not want all keys.
                        if ((Windows.SendMessage(Message.Sender, Messages.WM_GETDLGCODE, 0, 0) &
                            Windows.DLGC_WANTALLKEYS) == 0)
						{
							Key = TDBCtrlGridKey.gkEditMode;
						}
						break;
					case Windows.VK_F2:
						Key = TDBCtrlGridKey.gkEditMode;
						break;
					case Windows.VK_ESCAPE:
						Key = TDBCtrlGridKey.gkCancel;
						break;
				}

				if (Key != TDBCtrlGridKey.gkNull)
				{
					DoKey(Key);
					Message.Result = 1;
					return;
				}
			}
			base.CMChildKey(ref Message);
		}

        /// <summary>
        /// SelectedColor follows Color until it has been set to a different value.
        /// </summary>
        [MessageMethod(Controls.CM_COLORCHANGED)]
        public virtual void CMColorChanged(ref TMessage Message)
		{
			base.CMColorChanged(ref Message);
			if (!FSelColorChanged)
			{
				FSelectedColor = Color;
			}
		}

        protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// WS_CLIPCHILDREN keeps cell painting off the live panel's area; the class redraw
			// styles are removed, and WMSize invalidates instead.
			Params.Style |= Windows.WS_CLIPCHILDREN;
			Params.WindowClass.style &= ~(uint)(Windows.CS_HREDRAW | Windows.CS_VREDRAW);
		}

        protected internal override void CreateWnd()
		{
			base.CreateWnd();
			
			if (FOrientation == TDBCtrlGridOrientation.goVertical)
			{
				FScrollBarKind = Windows.SB_VERT;
			}
			else
			{
				FScrollBarKind = Windows.SB_HORZ;
			}

			// Without an active link the 0..4 range is set so the position mapping in
			// ScrollMessage has a range to work in.
			if (!FDataLink.Active)
			{
				Windows.SetScrollRange(Handle, FScrollBarKind, 0, 4, false);
			}

			UpdateScrollBar();
		}

        /// <summary>
        /// Reports the panel instead of the grid as the parent for child components; GetChildren
        /// and ReadState also go through the panel.
        /// </summary>
        protected internal override System.ComponentModel.Component GetChildParent()
		{
			return FPanel;
		}

        /// <summary>
        /// Raises OnPaintPanel with the cell index when a handler is set.
        /// </summary>
        protected internal virtual void PaintPanel(int Index)
		{
			if (FOnPaintPanel != null)
			{
				FOnPaintPanel(this, Index);
			}
		}

        /// <summary>
        /// At design time the client area is hatched and cells 1 onward get only their border, cell
        /// 0 being the live panel. At run time the bitmap is created once for the loop: the active
        /// cell updates the live panel and every other cell goes through DrawPanel. Strips left
        /// over past the last row or column are then filled with Color.
        /// </summary>
        protected internal override void PaintWindow(uint DC)
		{
			uint Brush;
			int Index;
			TRect T;
			
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
			{
				FPanel.Update();
				Brush = Windows.CreateHatchBrush(Windows.HS_BDIAGONAL, (uint)Graphics.ColorToRGB(Graphics.clBtnShadow));
				Windows.SetBkColor(DC, (uint)Graphics.ColorToRGB(Color));
				T = ClientRect;
				Windows.FillRect(DC, ref T, Brush);
				Windows.DeleteObject(Brush);
				for (Index = 1; Index <= FColCount * FRowCount - 1; Index++)
				{
                    DrawPanelBackground(DC, GetPanelBounds(Index), false, false);
                }
			}
			else
			{
				CreatePanelBitmap();
				try
				{
					for (Index = 0; Index <= FColCount * FRowCount - 1; Index++)
					{
						if (FPanelCount != 0 && Index == FPanelIndex)
						{
							FPanel.Update();
						}
						else
						{
							DrawPanel(DC, Index);
						}
					}
				}
                finally
                {
					DestroyPanelBitmap();
                }
			}
			if (HandleAllocated())
			{
				if (Height != FPanel.Height * FRowCount)
				{
					Brush = Windows.CreateSolidBrush((uint)Graphics.ColorToRGB(Color));
					// Example: Height 230 with three 72-pixel panels leaves the strip from 216 to
					// 230 below the last row.
					T = Types.Rect(0, FPanel.Height * FRowCount, Width, Height);
					Windows.FillRect(DC, ref T, Brush);
					Windows.DeleteObject(Brush);
				}
				
				if (Width != FPanel.Width * FColCount)
				{
					Brush = Windows.CreateSolidBrush((uint)Graphics.ColorToRGB(Color));
					T = Types.Rect(FPanelWidth * FColCount, 0, Width, Height);
					Windows.FillRect(DC, ref T, Brush);
					Windows.DeleteObject(Brush);
				}
			}
		}

        protected internal override void ReadState(TReader Reader)
		{
			base.ReadState(Reader);
			// After loading, the panel's tab list is rebuilt from the controls just read.
			FPanel.FixupTabList();
		}

        /// <summary>
        /// The base handler runs first, so OnKeyDown can change or clear Key before it is mapped.
        /// </summary>
        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			TDBCtrlGridKey DBCtlKey;

			base.KeyDown(ref Key, Shift);
			
			DBCtlKey = TDBCtrlGridKey.gkNull;

            switch (Key)
			{
				case Windows.VK_LEFT:
					DBCtlKey = TDBCtrlGridKey.gkLeft;
					break;
				case Windows.VK_RIGHT:
					DBCtlKey = TDBCtrlGridKey.gkRight;
					break;
				case Windows.VK_UP:
					DBCtlKey = TDBCtrlGridKey.gkUp;
					break;
				case Windows.VK_DOWN:
					DBCtlKey = TDBCtrlGridKey.gkDown;
					break;
				case Windows.VK_PRIOR:
					DBCtlKey = TDBCtrlGridKey.gkPageUp;
					break;
				case Windows.VK_NEXT:
					DBCtlKey = TDBCtrlGridKey.gkPageDown;
					break;
				case Windows.VK_HOME:
					DBCtlKey = TDBCtrlGridKey.gkHome;
					break;
				case Windows.VK_END:
					DBCtlKey = TDBCtrlGridKey.gkEnd;
					break;
				case Windows.VK_RETURN:
				case Windows.VK_F2:
					DBCtlKey = TDBCtrlGridKey.gkEditMode;
					break;
				case Windows.VK_INSERT:
					// GetKeyState is negative while Ctrl is down: Insert alone inserts,
					// Ctrl+Insert appends.
					if (Windows.GetKeyState(Windows.VK_CONTROL) >= 0)
					{
						DBCtlKey = TDBCtrlGridKey.gkInsert;
					}
					else
					{
						DBCtlKey = TDBCtrlGridKey.gkAppend;
					}
					break;
				case Windows.VK_DELETE:
					// Only Ctrl+Delete deletes the record; plain Delete maps to nothing.
					if (Windows.GetKeyState(Windows.VK_CONTROL) < 0)
					{
						DBCtlKey = TDBCtrlGridKey.gkDelete;
					}
					break;
				case Windows.VK_ESCAPE:
					DBCtlKey = TDBCtrlGridKey.gkCancel;
					break;
			}

			DoKey(DBCtlKey);
        }

		/// <summary>
		/// Does nothing while the link is inactive. Vertically, up and down move by FColCount
		/// records (one row) and left and right by one; horizontally, left and right move by
		/// FRowCount (one column) and up and down by one. Page keys move by a whole buffer with the
		/// record kept in its cell.
		/// </summary>
		public void DoKey(TDBCtrlGridKey Key)
		{
			TDataSet DataSet;
			int Inc, Columns;

			if (FDataLink.Active)
			{
				if (FOrientation == TDBCtrlGridOrientation.goVertical)
				{
					Columns = 1;
					Inc = FColCount;
				}
				else
				{
					Columns = FRowCount;
					Inc = 1;
				}
				
				DataSet = FDataLink.DataSet;

                switch (Key)
				{
					case TDBCtrlGridKey.gkNull:
						break;
					case TDBCtrlGridKey.gkEditMode:
						EditMode = !EditMode;
						break;
					case TDBCtrlGridKey.gkPriorTab:
						SelectNext(false);
						break;
					case TDBCtrlGridKey.gkNextTab:
						SelectNext(true);
						break;
					case TDBCtrlGridKey.gkLeft:
						Scroll(-Columns, false);
						break;
					case TDBCtrlGridKey.gkRight:
						Scroll(Columns, false);
						break;
					case TDBCtrlGridKey.gkUp:
						Scroll(-Inc, false);
						break;
					case TDBCtrlGridKey.gkDown:
						Scroll(Inc, false);
						break;
					case TDBCtrlGridKey.gkScrollUp:
						Scroll(-Inc, true);
						break;
					case TDBCtrlGridKey.gkScrollDown:
						Scroll(Inc, true);
						break;
					case TDBCtrlGridKey.gkPageUp:
						Scroll(-FDataLink.BufferCount, true);
						break;
					case TDBCtrlGridKey.gkPageDown:
						Scroll(FDataLink.BufferCount, true);
						break;
					case TDBCtrlGridKey.gkHome:
						DataSet.First();
						break;
					case TDBCtrlGridKey.gkEnd:
						DataSet.Last();
						break;
					case TDBCtrlGridKey.gkInsert:
						// Insert and append need AllowInsert and a modifiable dataset, then put
						// focus into the panel's first control.
						if (FAllowInsert && DataSet.CanModify)
						{
							DataSet.Insert();
							EditMode = true;
						}
						break;
					case TDBCtrlGridKey.gkAppend:
						if (FAllowInsert && DataSet.CanModify)
						{
							DataSet.Append();
							EditMode = true;
						}
						break;
					case TDBCtrlGridKey.gkDelete:
						if (FAllowDelete && DataSet.CanModify)
						{
							DataSet.Delete();
							EditMode = false;
						}
						break;
					case TDBCtrlGridKey.gkCancel:
						DataSet.Cancel();
						EditMode = false;
						break;
				}
			}
		}

        public override bool ExecuteAction(TBasicAction Action)
		{
			int handled;
			
			// The base class gets the action first and the data link second; the null check covers
			// the link after Destroy.
			if (!base.ExecuteAction(Action) && (FDataLink == null || !FDataLink.ExecuteAction(Action)))
			{
				handled = 0;
			}
			else
			{
				handled = 1;
			}
			
			return handled != 0;
		}

        /// <summary>
        /// Children are listed from the panel, where the data controls live.
        /// </summary>
        public override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			FPanel.GetChildren(Proc, Root);
		}

        /// <summary>
        /// Left empty: the grid reports no tab-order children; tab movement among the panel's
        /// controls goes through SelectNext.
        /// </summary>
        public override void GetTabOrderList(TList List)
		{
		}

        /// <summary>
        /// Works back from the outer size to the panel size, dropping the scroll bar side and using
        /// integer division: if the bar is 17 pixels, width 417 with 2 columns gives 200. Each
        /// dimension is at least 1, and Reset runs only when the size changes, before the base
        /// bounds are applied.
        /// </summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			int available;
			int panelCount;
			int scrollBarWidth;
			int scrollBarHeight;
			int NewPanelWidth;
			int NewPanelHeight;
			
			if (FOrientation == TDBCtrlGridOrientation.goVertical)
			{
				scrollBarWidth = Windows.GetSystemMetrics(Windows.SM_CXVSCROLL);
				scrollBarHeight = 0;
			}
			else
			{
				scrollBarWidth = 0;
				scrollBarHeight = Windows.GetSystemMetrics(Windows.SM_CYHSCROLL);
			}
			
			available = AWidth - scrollBarWidth;
			panelCount = FColCount;

			NewPanelWidth = available / panelCount;
			available = AHeight - scrollBarHeight;
			panelCount = FRowCount;
			NewPanelHeight = available / panelCount;
			
			if (NewPanelWidth < 1)
			{
				NewPanelWidth = 1;
			}
			
			if (NewPanelHeight < 1)
			{
				NewPanelHeight = 1;
			}
			
			if (FPanelWidth != NewPanelWidth || FPanelHeight != NewPanelHeight)
			{
				FPanelWidth = NewPanelWidth;
				FPanelHeight = NewPanelHeight;
				Reset();
			}
			
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
		}

        public override bool UpdateAction(TBasicAction Action)
		{
			int handled;
			
			if (!base.UpdateAction(Action) && (FDataLink == null || !FDataLink.UpdateAction(Action)))
			{
				handled = 0;
			}
			else
			{
				handled = 1;
			}
			
			return handled != 0;
		}
	
		[Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
				return FCanvas;
			}
		}
		
		/// <summary>
		/// True while focus is on a control inside the grid; setting it moves focus into the panel
		/// or back to the grid.
		/// </summary>
		[Browsable(false)]
		public bool EditMode
		{
			get
			{
				return GetEditMode();
			}
			set
			{
				SetEditMode(value);
			}
		}
		
		[Browsable(false)]
		public int PanelCount
		{
			get
			{
				return FPanelCount;
			}
		}
		
		/// <summary>
		/// The setter moves the dataset rather than the panel; the panel follows through
		/// DataSetChanged.
		/// </summary>
		[Browsable(false)]
		public int PanelIndex
		{
			get
			{
				return FPanelIndex;
			}
			set
			{
				SetPanelIndex(value);
			}
		}
		
		[Browsable(true)]
		[DefaultValue(TAlign.alNone)]
		public new TAlign Align
		{
			get
			{
				return base.Align;
			}
			set
			{
				base.Align = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(true)]
		public bool AllowDelete
		{
			get
			{
				return FAllowDelete;
			}
			set
			{
				FAllowDelete = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(true)]
		public bool AllowInsert
		{
			get
			{
				return FAllowInsert;
			}
			set
			{
				FAllowInsert = value;
			}
		}
		
		[Browsable(true)]
		public new TAnchors Anchors
		{
			get
			{
				return base.Anchors;
			}
			set
			{
				base.Anchors = value;
			}
		}

		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[DefaultValue(1)]
		[Browsable(true)]
		public int ColCount
		{
			get
			{
				return FColCount;
			}
			set
			{
				SetColCount(value);
			}
		}

		[Browsable(true)]
		public new TColor Color
		{
			get
			{
				return base.Color;
			}
			set
			{
				base.Color = value;
			}
		}

		public new bool stored_Color()
		{
			return base.stored_Color();
		}

		[Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}
			set
			{
				base.Constraints = value;
			}
		}

		[Browsable(true)]
		public TDataSource DataSource
		{
			get
			{
				return GetDataSource();
			}
			set
			{
				SetDataSource(value);
			}
		}
		
		[Browsable(true)]
		[DefaultValue((short)-12)]
		public new TCursor DragCursor
		{
			get
			{
				return base.DragCursor;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(TDragMode.dmManual)]
		public new TDragMode DragMode
		{
			get
			{
				return base.DragMode;
			}
			set
			{
				base.DragMode = value;
			}
		}
		
		[Browsable(true)]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}

        public new TFont Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

		public new bool stored_Font()
		{
			return base.stored_Font();
		}

		[Browsable(true)]
		[DefaultValue(TDBCtrlGridOrientation.goVertical)]
		public TDBCtrlGridOrientation Orientation
		{
			get
			{
				return FOrientation;
			}
			set
			{
				SetOrientation(value);
			}
		}

		[DefaultValue(TDBCtrlGridBorder.gbRaised)]
		[Browsable(true)]
		public TDBCtrlGridBorder PanelBorder
		{
			get
			{
				return FPanelBorder;
			}
			set
			{
				SetPanelBorder(value);
			}
		}

		[DefaultValue(72)]
		[Browsable(true)]
		public int PanelHeight
		{
			get
			{
				return FPanelHeight;
			}
			set
			{
				SetPanelHeight(value);
			}
		}

		[DefaultValue(200)]
		[Browsable(true)]
		public int PanelWidth
		{
			get
			{
				return FPanelWidth;
			}
			set
			{
				SetPanelWidth(value);
			}
		}
		
		[Browsable(true)]
		[DefaultValue(true)]
		public new bool ParentColor
		{
			get
			{
				return base.ParentColor;
			}
			set
			{
				base.ParentColor = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(true)]
		public new bool ParentFont
		{
			get
			{
				return base.ParentFont;
			}
			set
			{
				base.ParentFont = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(true)]
		public new bool ParentShowHint
		{
			get
			{
				return base.ParentShowHint;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		
		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				return base.PopupMenu;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(-1)]
		public new TTabOrder TabOrder
		{
			get
			{
				return base.TabOrder;
			}
			set
			{
				base.TabOrder = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(true)]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(3)]
		public int RowCount
		{
			get
			{
				return FRowCount;
			}
			set
			{
				SetRowCount(value);
			}
		}

		[Browsable(true)]
		public TColor SelectedColor
		{
			get
			{
				return FSelectedColor;
			}
			set
			{
				SetSelectedColor(value);
			}
		}

		/// <summary>
		/// SelectedColor is stored only while it differs from Color.
		/// </summary>
		public bool stored_SelectedColor()
		{
			return FSelColorChanged;
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public bool ShowFocus
		{
			get
			{
				return FShowFocus;
			}
			set
			{
				FShowFocus = value;
			}
		}

		[Browsable(true)]
		public new bool ShowHint
		{
			get
			{
				return base.ShowHint;
			}
			set
			{

				base.ShowHint = value;
			}
		}

		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		
		[Browsable(true)]
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}

        public new TNotifyEvent OnClick
        {
            // Synchronized accessors lock on the grid instance around the base property; the other
            // event properties below follow the same pattern.
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnClick;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnClick = value;
			}
		}

        [MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		public new TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnDblClick;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnDblClick = value;
			}
		}

		public new TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnDragDrop;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnDragDrop = value;
			}
		}

		public new TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnDragOver;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnDragOver = value;
			}
		}

		public new TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnEndDrag;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnEndDrag = value;
			}
		}

		public new TNotifyEvent OnEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnEnter;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnEnter = value;
			}
		}

		public new TNotifyEvent OnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnExit;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnExit = value;
			}
		}

		public new TKeyEvent OnKeyDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnKeyDown;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnKeyDown = value;
			}
		}

		public new TKeyPressEvent OnKeyPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnKeyPress;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnKeyPress = value;
			}
		}

		public new TKeyEvent OnKeyUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnKeyUp;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnKeyUp = value;
			}
		}

		public new TMouseActivateEvent OnMouseActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnMouseActivate;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseActivate = value;
			}
		}

		public new TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnMouseDown;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseDown = value;
			}
		}

		public new TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnMouseMove;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseMove = value;
			}
		}

		public new TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnMouseUp;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseUp = value;
			}
		}

        [MethodImpl(MethodImplOptions.Synchronized)]
		public TPaintPanelEvent get_OnPaintPanel()
		{
			return FOnPaintPanel;
		}

        [MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPaintPanel(TPaintPanelEvent Value)
		{
			FOnPaintPanel = Value;
		}

		/// <summary>
		/// Holds a single handler: add replaces any earlier one, and remove clears it only when the
		/// same delegate instance is passed.
		/// </summary>
		public event TPaintPanelEvent OnPaintPanel
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnPaintPanel(value);
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnPaintPanel(), value))
				{
					set_OnPaintPanel(null);
				}
			}
		}

		public new TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return base.OnStartDrag;
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnStartDrag = value;
			}
		}
	}
}
