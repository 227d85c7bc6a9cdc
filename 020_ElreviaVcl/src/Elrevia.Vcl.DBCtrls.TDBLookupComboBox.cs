/*
 * A data-aware lookup combo box that shows the display text of the current key value and drops
 * down a child popup list, FDataList, for picking a new key. Mouse and keyboard input reach
 * DropDown, which fills and positions the popup list. The popup closes through CloseUp, called
 * from ListMouseUp, CMDialogKey, KeyPress, focus loss or cancel mode; CloseUp hides the list and
 * commits the list's key through SelectKeyValue only when the close is accepted. FListVisible,
 * FTracking and FPressed hold the shared popup and button state. The FListDataChanging counter
 * keeps ListLinkDataChanged from clearing the key while this control is moving the list dataset
 * itself. KeyValueChanged refreshes the cached FText and FAlignment that Paint draws, and most
 * published properties simply forward to the base class.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl {
	[TUnitNameAttribute("Elrevia.Vcl.DBCtrls")]
	public class TDBLookupComboBox : TDBLookupControl {
		/// <summary>
		/// Popup list created and parented in the constructor; its ListSource is set only while
		/// dropped down (by DropDown) and set back to null by CloseUp.
		/// </summary>
		internal TPopupDataList FDataList;
		/// <summary>
		/// Width of the drop button strip, taken from the system vertical scrollbar width;
		/// TrackButton uses it for hit-testing and Paint uses it for layout.
		/// </summary>
		internal int FButtonWidth;
		/// <summary>
		/// Cached display text, set by KeyValueChanged, drawn by Paint and returned by the Text
		/// property.
		/// </summary>
		internal string FText;
		/// <summary>
		/// Upper bound on visible popup rows; set to 7 in the constructor and read only when
		/// DropDown runs.
		/// </summary>
		internal int FDropDownRows;
		/// <summary>
		/// Popup width; zero or less means DropDown uses the control's own Width.
		/// </summary>
		internal int FDropDownWidth;
		internal TDropDownAlign FDropDownAlign;
		/// <summary>
		/// True from the end of a successful DropDown until CloseUp; it gates most keyboard and
		/// mouse routing.
		/// </summary>
		internal bool FListVisible;
		/// <summary>
		/// Whether the button is drawn pressed; only TrackButton changes it.
		/// </summary>
		internal bool FPressed;
		/// <summary>
		/// Set by MouseDown while the mouse is captured after a press that opened the list; cleared
		/// by StopTracking.
		/// </summary>
		internal bool FTracking;
		internal TAlignment FAlignment;
		/// <summary>
		/// When true, KeyValueChanged takes the text from FDataField instead of looking the key up
		/// in the list dataset.
		/// </summary>
		internal bool FLookupMode;
		/// <summary>
		/// Hot-tracking flag, used only for the themed button look.
		/// </summary>
		internal bool FMouseInControl;
		internal TNotifyEvent FOnDropDown;
		internal TNotifyEvent FOnCloseUp;

		/// <summary>
		/// Wired as the popup list's OnMouseUp in the constructor, so X and Y are list-relative; a
		/// left release inside the list's client rect accepts, and anywhere else cancels.
		/// </summary>
		internal void ListMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (Button == TMouseButton.mbLeft)
				CloseUp(Types.PtInRect(FDataList.ClientRect, Types.Point(X, Y)));
		}

		/// <summary>
		/// TrackButton(-1, -1) tests a point that lies outside the button rect, so it clears
		/// FPressed and repaints if the button was drawn pressed; mouse capture is then released.
		/// </summary>
		internal void StopTracking()
		{
			if (FTracking)
			{
				TrackButton(-1, -1);
				FTracking = false;
				MouseCapture = false;
			}
		}

		/// <summary>
		/// Hit-tests the button strip at the right edge. For example, with ClientWidth 145 and
		/// FButtonWidth 17 the rect spans x 128..145. It repaints only when the pressed state
		/// actually changes.
		/// </summary>
		internal void TrackButton(int X, int Y)
		{
			var NewState = Types.PtInRect(Types.Rect(ClientWidth - FButtonWidth, 0, 
				ClientWidth, ClientHeight), Types.Point(X, Y));
			if (FPressed != NewState)
			{
				FPressed = NewState;
				Repaint();
			}
		}


		/// <summary>
		/// While the list is open, the Enter code 13 accepts and 27 cancels; Result = 1 consumes
		/// the key so the dialog does not also act on it. Any other key, or a closed list, goes to
		/// the base handler.
		/// </summary>
		[MessageMethod(45061)]
		public virtual void CMDialogKey(ref TWMKey Message)
		{
			ushort Key = ((TWMKey)Message).CharCode;
			if ((Key == 13 || Key == 27) && FListVisible)
			{
				CloseUp(((TWMKey)Message).CharCode == 13);
				((TWMNoParams)Message).Result = 1;
			}
			else
				base.CMDialogKey(ref Message);
		}

		/// <summary>
		/// Cancel mode raised by this control or by its own popup list is ignored, so clicks inside
		/// either do not close the list.
		/// </summary>
		[MessageMethod(45316)]
		public virtual void CMCancelMode(ref TCMCancelMode Message)
		{
			if (!object.Equals(((TCMCancelMode)Message).Sender, this) && !object.Equals(((TCMCancelMode)Message).Sender, FDataList))
				CloseUp(false);
		}

		/// <summary>
		/// Recreating the window lets CreateParams pick the new border style, and Height = 0 makes
		/// SetBounds recompute the height for that border.
		/// </summary>
		[MessageMethod(45072)]
		public virtual void CMCtl3DChanged(ref TMessage Message)
		{
			if (Elrevia.Vcl.Units.Controls.NewStyleControls)
			{
				RecreateWnd();
				Height = 0;
			}
			base.CMCtl3DChanged(ref Message);
		}

		/// <summary>
		/// Height = 0 goes through SetBounds, which ignores the value and recomputes the height
		/// from the new font's text height.
		/// </summary>
		[MessageMethod(45070)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			Height = 0;
		}

		/// <summary>
		/// Drops any drop-button press in progress before the base handling runs.
		/// </summary>
		[MessageMethod(31)]
		public virtual void WMCancelMode(ref TWMNoParams Message)
		{
			StopTracking();
			base.WMCancelMode(ref Message);
		}

		/// <summary>
		/// Losing focus always closes the list without committing.
		/// </summary>
		[MessageMethod(8)]
		public virtual void WMKillFocus(ref TWMKillFocus Message)
		{
			base.WMKillFocus(ref Message);
			CloseUp(false);
		}

		/// <summary>
		/// Keeps the popup list's BiDiMode in step with the combo's.
		/// </summary>
		[MessageMethod(45116)]
		public virtual void CMBiDiModeChanged(ref TMessage Message)
		{
			base.CMBiDiModeChanged(ref Message);
			FDataList.BiDiMode = BiDiMode;
		}

		/// <summary>
		/// The hot state is set only with themes enabled and when bit 16 of ComponentState is
		/// clear; Invalidate redraws the button as hot.
		/// </summary>
		[MessageMethod(45075)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
			if (Themes.ThemeServices().ThemesEnabled && !FMouseInControl && ((int)TComponentHelper.get_ComponentState(this) & 16) == 0)
			{
				FMouseInControl = true;
				Invalidate();
			}
		}

		[MessageMethod(45076)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			if (Themes.ThemeServices().ThemesEnabled && FMouseInControl)
			{
				FMouseInControl = false;
				Invalidate();
			}
		}

		
		/// <summary>
		/// Returns the FDataLink field unchanged.
		/// </summary>
		protected internal TDataLink GetDataLink()
		{
			var Result = FDataLink;
			return Result;
		}

		/// <summary>
		/// Uses a sunken client edge when new-style controls and Ctl3D are both on, and a plain
		/// border otherwise.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			if (Elrevia.Vcl.Units.Controls.NewStyleControls && Ctl3D)
					Params.ExStyle |= Windows.WS_EX_CLIENTEDGE;
			else
				Params.Style |= Windows.WS_BORDER;
		}

		/// <summary>
		/// Draws the text area first and the drop button second, each in its own rectangle computed
		/// from FButtonWidth.
		/// </summary>
		protected internal override void Paint()
		{
			Canvas.Font = Font;
			Canvas.Brush.Color = Color;
			// The focus highlight is drawn only when focused, with the list closed and bit 128 of
			// ControlState clear.
			var DrawFocus = HasFocus && !FListVisible && ((int)ControlState & 128) == 0;
			if (Enabled)
				Canvas.Font.Color = Font.Color;
			else
				Canvas.Font.Color = Graphics.clGrayText;
			if (DrawFocus)
			{
				Canvas.Font.Color = Graphics.clHighlightText;
				Canvas.Brush.Color = Graphics.clHighlight;
			}
			TAlignment Align;
			string Str;
			// With bit 128 of ControlState set and a lookup data field, the field's own display
			// text and alignment replace the cached FText.
			if (((int)ControlState & 128) != 0 && FDataField != null && FDataField.Lookup)
			{
				Str = FDataField.DisplayText;
				Align = FDataField.Alignment;
			}
			else
			{
				// Shows the component Name when bit 16 of ComponentState is set and no data field
				// is bound.
				if (((int)TComponentHelper.get_ComponentState(this) & 16) != 0 && FDataField == null)
					Str = Name;
				else
					Str = FText;

				Align = FAlignment;
			}
			if (UseRightToLeftAlignment())
				Elrevia.Vcl.Units.Controls.ChangeBiDiModeAlignment(ref Align);
			// W is the text area width. With W = 128 and a 60-pixel text: right justify gives X =
			// 128 - 60 - 3 = 65, center gives (128 - 60) / 2 = 34, and left keeps X = 2.
			var W = ClientWidth - FButtonWidth;
			int X = 2;
			switch (Align)
			{
				case TAlignment.taRightJustify:
					X = W - Canvas.TextWidth(Str) - 3;
					break;
				case TAlignment.taCenter:
					X = (W - Canvas.TextWidth(Str)) / 2;
					break;
			}
			TRect R;
			Windows.SetRect(out R, 1, 1, W - 1, ClientHeight - 1);
			// Right-to-left on a Middle East locale puts the button on the left, so the text and
			// its rect shift right by the button width.
			if (SysUtils.SysLocale.MiddleEast && BiDiMode == TBiDiMode.bdRightToLeft)
			{
				X += FButtonWidth;
				R.Left += FButtonWidth;
				R.Right = ClientWidth;
			}
			if (SysUtils.SysLocale.MiddleEast)
				((TControlCanvas)Canvas).UpdateTextFlags();
			Canvas.TextRect(R, X, 2, Str);
			if (DrawFocus)
				Canvas.DrawFocusRect(R);
			// The button rect defaults to the right strip W..ClientWidth and moves to
			// 0..FButtonWidth in the same right-to-left case.
			Windows.SetRect(out R, W, 0, ClientWidth, ClientHeight);
			if (SysUtils.SysLocale.MiddleEast && BiDiMode == TBiDiMode.bdRightToLeft)
			{
				R.Left = 0;
				R.Right = FButtonWidth;
			}
			// Themed state priority: disabled (list inactive or control disabled), then pressed,
			// then hot (only while the list is closed), then normal.
			if (Themes.ThemeServices().ThemesEnabled)
			{
				TThemedComboBox Button;
				if (!ListActive || !Enabled)
					Button = TThemedComboBox.tcDropDownButtonDisabled;
				else
					if (FPressed)
					Button = TThemedComboBox.tcDropDownButtonPressed;
				else
					if (FMouseInControl && !FListVisible)
					Button = TThemedComboBox.tcDropDownButtonHot;
				else
					Button = TThemedComboBox.tcDropDownButtonNormal;

				TThemedElementDetails Details = Themes.ThemeServices().GetElementDetails(Button);
				Themes.ThemeServices().DrawElement(Canvas.Handle, Details, R);
			}
			else
			{
				// The unthemed path maps the same states onto DrawFrameControl flags, but it has
				// no hot state.
				int Flags;
				if (!ListActive || !Enabled)
					Flags = Windows.DFCS_INACTIVE | Windows.DFCS_SCROLLCOMBOBOX;
				else
					if (FPressed)
					Flags = Windows.DFCS_FLAT | Windows.DFCS_PUSHED | Windows.DFCS_SCROLLCOMBOBOX;
				else
					Flags = Windows.DFCS_SCROLLCOMBOBOX;
				Windows.DrawFrameControl(Canvas.Handle, ref R, Windows.DFC_SCROLL, (uint)Flags);
			}
		}

		/// <summary>
		/// The counter is raised for the whole call so list-dataset moves made here do not make
		/// ListLinkDataChanged clear the key; finally lowers it again even if a step throws.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			try
			{
				FListDataChanging = FListDataChanging + 1;
				base.KeyDown(ref Key, Shift);
				if (ListActive)
				{
					if (Key == Windows.VK_UP || Key == Windows.VK_DOWN)
					{
						// With bit 2 of Shift set, Up or Down toggles the popup, and the key is
						// zeroed so nothing else handles it.
						if (((int)Shift & 2) != 0)
						{
							if (FListVisible)
								CloseUp(true);
							else
								DropDown();
							Key = 0;
						}
						else
							if (!FListVisible)
						{
							if (!LocateKey())
								ListLink.DataSet.First();
							else
							{
								int Operand;
								if (Key == Windows.VK_UP)
									Operand = -1;
								else
									Operand = 1;
								ListLink.DataSet.MoveBy(Operand);
							}
							SelectKeyValue(FKeyField.Value);
							Key = 0;
						}
					}
				}
				// Any key still unhandled while the list is open is forwarded to the popup list so
				// it can scroll its own selection.
				if (Key != 0 && FListVisible)
					((TDBLookupListBox)FDataList).KeyDown(ref Key, Shift);
			}
			finally
			{
				FListDataChanging = FListDataChanging - 1;
			}
		}

		/// <summary>
		/// With the list open, '\r' accepts, 27 cancels and other characters go to the popup list;
		/// with it closed, characters feed ProcessSearchKey.
		/// </summary>
		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			if (FListVisible)
			{
				char TempKey = Key;
				if (TempKey == '\r' || TempKey == 27)
					CloseUp(Key == '\r');

				else
					((TDBLookupListBox)FDataList).KeyPress(ref Key);
			}
			else
				ProcessSearchKey(Key);
		}

		/// <summary>
		/// Chooses the text source: the data field in lookup mode, else the list field of the
		/// located key record, else empty text with left alignment (when the list is inactive or
		/// the key is not found).
		/// </summary>
		protected internal override void KeyValueChanged()
		{
			if (FLookupMode)
			{
				FText = FDataField.DisplayText;
				FAlignment = FDataField.Alignment;
			}
			else
				if (ListActive && LocateKey())
			{
				FText = FListField.DisplayText;
				FAlignment = FListField.Alignment;
			}
			else
			{
				FText = "";
				FAlignment = TAlignment.taLeftJustify;
			}
			Invalidate();
		}

		/// <summary>
		/// Clears the key to Null only when no data field is bound, the list is active, the dataset
		/// is at Bof, and neither this control's counter nor the popup list's counter is raised.
		/// The counters keep either control's own navigation from wiping the key.
		/// </summary>
		protected internal override void ListLinkDataChanged()
		{
			if (FDataField == null && ListActive && FListDataChanging == 0 && FDataList.FListDataChanging == 0 && ListLink.DataSet.Bof)
				SetKeyValue(Variants.Null());
		}

		/// <summary>
		/// SetFocus runs first; if focus did not arrive, the method returns without calling base. A
		/// left press anywhere on the control closes an open list without committing; otherwise,
		/// with an active list, it captures the mouse, starts tracking and drops down.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{

			if (Button == TMouseButton.mbLeft)
			{
				SetFocus();
				if (!HasFocus)
					return;
				if (FListVisible)
					CloseUp(false);

				else
					if (ListActive)
				{
					MouseCapture = true;
					FTracking = true;
					TrackButton(X, Y);
					DropDown();
				}
			}
			base.MouseDown(Button, Shift, X, Y);
		}

		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			if (FTracking)
			{
				TrackButton(X, Y);
				if (FListVisible)
				{

					// Converts the point from this control's client coordinates to the popup
					// list's client coordinates by way of screen coordinates.
					var P = FDataList.ScreenToClient(ClientToScreen(Types.Point(X, Y)));
					if (Types.PtInRect(FDataList.ClientRect, P))
					{
						// Once a drag enters the list, tracking stops and a synthetic
						// left-button-down is sent to the list, so the list handles the rest of
						// the drag and its release reaches ListMouseUp. The return skips
						// base.MouseMove.
						StopTracking();
						Windows.SendMessage(FDataList.Handle, Windows.WM_LBUTTONDOWN, 0, WinUtils.PointToLParam(P));
						return;
					}
				}
			}
			base.MouseMove(Shift, X, Y);
		}

		/// <summary>
		/// A release that never entered the list only ends tracking and leaves the list open.
		/// </summary>
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			StopTracking();
			base.MouseUp(Button, Shift, X, Y);
		}

		/// <summary>
		/// Refreshes the shown text after the base class has resolved the list fields.
		/// </summary>
		protected internal override void UpdateListFields()
		{
			base.UpdateListFields();
			KeyValueChanged();
		}


		/// <summary>
		/// Height = 0 goes through SetBounds, which computes the real height. The popup list stays
		/// hidden until DropDown positions and shows it with SetWindowPos.
		/// </summary>
		public TDBLookupComboBox(Component AOwner) : base(AOwner)
		{
			ControlStyle = ControlStyle | (TControlStyle)2048;
			Width = 145;
			Height = 0;
			FDataList = new TPopupDataList(this);
			FDataList.Visible = false;
			FDataList.Parent = this;
			FDataList.set_OnMouseUp(new TMouseEvent(ListMouseUp));
			FButtonWidth = Windows.GetSystemMetrics(Windows.SM_CXVSCROLL);
			FDropDownRows = 7;
		}
		
		/// <summary>
		/// Does nothing if the list is not open. It cancels any mouse capture, refocuses the combo
		/// and reads the list's KeyValue before ListSource is cleared. The value is committed only
		/// if Accept is true and CanModify allows it, while OnCloseUp fires on both accept and
		/// cancel.
		/// </summary>
		public virtual void CloseUp(bool Accept)
		{
			if (FListVisible)
			{
				if (Windows.GetCapture() != 0)
					Windows.SendMessage(Windows.GetCapture(), Windows.WM_CANCELMODE, 0, 0);
				SetFocus();
				object SaveValue = FDataList.KeyValue;
				Windows.SetWindowPos(FDataList.Handle, 0, 0, 0, 0, 0, Windows.SWP_HIDEWINDOW | Windows.SWP_NOMOVE | Windows.SWP_NOSIZE | Windows.SWP_NOZORDER | Windows.SWP_NOACTIVATE);
				FListVisible = false;
				FDataList.ListSource = null;
				Invalidate();
				SearchText = "";
				if (Accept && CanModify())
					SelectKeyValue(SaveValue);
				if (FOnCloseUp != null)
					FOnCloseUp(this);
			}
		}
		
		/// <summary>
		/// The counter guards ListLinkDataChanged as in KeyDown. OnDropDown fires before the popup
		/// is configured, so a handler can still change the width, rows or alignment it reads.
		/// </summary>
		public virtual void DropDown()
		{
			try
			{
				FListDataChanging = FListDataChanging + 1;
				int Y;
				TDropDownAlign DropAlign;
				TPoint P;
				string FieldNames = default(string);
				if (!FListVisible && ListActive)
				{
					if (FOnDropDown != null)
						FOnDropDown(this);
					FDataList.Color = Color;
					FDataList.Font = Font;
					if (FDropDownWidth > 0)
						FDataList.Width = FDropDownWidth;

					else
						FDataList.Width = Width;
					FDataList.ReadOnly = !CanModify();
					// Row count is capped by the record count only when that count is positive.
					// For example, 3 records with 7 rows gives 3, and 0 records gives 7.
					if (ListLink.DataSet.RecordCount > 0 && FDropDownRows > ListLink.DataSet.RecordCount)
						FDataList.RowCount = ListLink.DataSet.RecordCount;
					else
						FDataList.RowCount = FDropDownRows;
					FDataList.KeyField = FKeyFieldName;
					// Joins every list field name with a trailing semicolon, e.g. fields Name and
					// City give "Name;City;".
					int StartLooop = 0;
					int Stop = ((TList)ListFields).Count - 1;
					int Start = StartLooop;
					if (Stop >= Start)
					{
						Stop += 1;
						do
						{
							FieldNames = FieldNames + (((TList)ListFields).get_Items(Start) as TField).FieldName + ";";
							Start += 1;
						} while (Start != Stop);
					}
					FDataList.ListField = FieldNames;
					FDataList.ListFieldIndex = ((TList)ListFields).IndexOf(FListField);
					FDataList.ListSource = ListLink.DataSource;
					// KeyValue is set after ListSource so the list can locate that key in its
					// source.
					FDataList.KeyValue = KeyValue;
					// Positions the list just below the control and flips it above when it would
					// pass the screen bottom. For example, P.Y 700, Height 21, list height 120 and
					// screen height 768 give Y = 721; since 841 > 768, Y becomes 580.
					P = Parent.ClientToScreen(Types.Point(Left, Top));
					Y = P.Y + Height;
					if (Y + FDataList.Height > Forms.Screen.Height)
						Y = P.Y - FDataList.Height;
					DropAlign = FDropDownAlign;
					// Under right-to-left alignment, left and right drop alignment swap.
					if (DBCtrls.DBUseRightToLeftAlignment(this, FListField))
					{
						if (DropAlign == TDropDownAlign.daLeft)
							DropAlign = TDropDownAlign.daRight;
						else if (DropAlign == TDropDownAlign.daRight)
							DropAlign = TDropDownAlign.daLeft;
					}
					// daRight lines up the right edges; a 200-wide list under a 145-wide combo
					// shifts left by 55, and daCenter shifts it by 27.
					switch (DropAlign)
					{
						case TDropDownAlign.daRight:
							P.X -= FDataList.Width - Width;
							break;
						case TDropDownAlign.daCenter:
							P.X -= (FDataList.Width - Width) / 2;
							break;
					}
					// Shown without activation so focus stays in the combo, and without resizing;
					// only the position changes.
					Windows.SetWindowPos(FDataList.Handle, 0, P.X, Y, 0, 0, Windows.SWP_NOACTIVATE | Windows.SWP_NOSIZE | Windows.SWP_SHOWWINDOW);
					FListVisible = true;
					Repaint();
				}
			}
			finally
			{
				FListDataChanging = FListDataChanging - 1;
			}
		}
				
		/// <summary>
		/// The data link handles the action only when the base class did not.
		/// </summary>
		public override bool ExecuteAction(TBasicAction Action)
		{
			return base.ExecuteAction(Action) || FDataLink != null && FDataLink.ExecuteAction(Action);
		}
		
		/// <summary>
		/// The requested height is ignored; the height is always text height plus border size plus
		/// 4.
		/// </summary>
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			base.SetBounds(ALeft, ATop, AWidth, GetTextHeight() + GetBorderSize() + 4);
		}
				
		public override bool UpdateAction(TBasicAction Action)
		{
			return base.UpdateAction(Action) || FDataLink != null && FDataLink.UpdateAction(Action);
		}
		
		/// <summary>
		/// Right-to-left alignment is decided from the bound Field, not from BiDiMode alone.
		/// </summary>
		public override bool UseRightToLeftAlignment()
		{
			return DBCtrls.DBUseRightToLeftAlignment(this, this.Field);
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public object KeyValue
		{
			[return: Variant]get
			
			{
				return base.KeyValue;
			}
			
			[param: System.Runtime.InteropServices.In]
			[param: Variant]set
			
			{
				base.KeyValue = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public bool ListVisible
		{
			// Read-only; only DropDown and CloseUp change the underlying flag.
			get {bool Result = FListVisible; return Result;}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public string Text
		{
			get {string Result = FText; return Result;}
		}
		/// <summary>
		/// The properties from here on re-publish inherited members by forwarding to base, and each
		/// stored_ method returns the base storage check.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TAnchors Anchors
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

		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)15)]
		public TBevelEdges BevelEdges
		{
			get
			{
				return base.BevelEdges;
			}

			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelEdges = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)2)]
		public TBevelCut BevelInner
		{
			get
			{
				return base.BevelInner;
			}

			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelInner = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)1)]
		public TBevelCut BevelOuter
		{
			get
			{
				return base.BevelOuter;
			}

			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelOuter = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)0)]
		public TBevelKind BevelKind
		{
			get
			{
				return base.BevelKind;
			}

			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelKind = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue(1)]
		public TBevelWidth BevelWidth
		{
			get
			{
				return base.BevelWidth;
			}

			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelWidth = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public TBiDiMode BiDiMode
		{
			get
			{
				return base.BiDiMode;
			}

			set
			{
				base.BiDiMode = value;
			}
		}

		public bool stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TColor Color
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

		public bool stored_Color()
		{
			return base.stored_Color();
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}

			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Constraints = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Ctl3D
		{
			get
			{
				return base.Ctl3D;
			}

			set
			{
				base.Ctl3D = value;
			}
		}

		public bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public string DataField
		{
			get
			{
				return base.DataField;
			}

			[param: System.Runtime.InteropServices.In]
			set
			{
				base.DataField = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}

			set
			{
				base.DataSource = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short) - 12)]
		public TCursor DragCursor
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
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)0)]
		public TDragKind DragKind
		{
			get
			{
				return base.DragKind;
			}

			set
			{
				base.DragKind = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)0)]
		public TDragMode DragMode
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
		/// <summary>
		/// Read only when DropDown runs, so a change takes effect on the next drop down.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)0)]
		public TDropDownAlign DropDownAlign
		{
			get {TDropDownAlign Result = FDropDownAlign; return Result;}
            set { FDropDownAlign = value; }
        }
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue(7)]
		public int DropDownRows
		{
			// No range check here; DropDown uses the value as-is as the row limit.
			get {int Result = FDropDownRows; return Result;}
            set
			{
				FDropDownRows = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue(0)]
		public int DropDownWidth
		{
			// Values of zero or less make the popup match the control width.
			get {int Result = FDropDownWidth; return Result;}
            set
			{
				FDropDownWidth = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Enabled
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

		public bool stored_Enabled()
		{
			return base.stored_Enabled();
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TFont Font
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

		public bool stored_Font()
		{
			return base.stored_Font();
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)3)]
		public TImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}

			set
			{
				base.ImeMode = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[TImeNameAttribute]
		public string ImeName
		{
			[return: TImeNameAttribute]get
			
			{
				return base.ImeName;
			}

			[param: TImeNameAttribute]set
			
			{
				base.ImeName = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public string KeyField
		{
			get {string Result = base.KeyField; return Result;}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.KeyField = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public string ListField
		{
			get {string Result = base.ListField; return Result;}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.ListField = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue(0)]
		public int ListFieldIndex
		{
			get {int Result = base.ListFieldIndex; return Result;}
            set
			{
				base.ListFieldIndex = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public TDataSource ListSource
		{
			get {TDataSource Result = base.ListSource; return Result;}
            set
			{
				base.ListSource = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)0)]
		public TShortCut NullValueKey
		{
			get {TShortCut Result = base.NullValueKey; return Result;}
            set
			{
				base.NullValueKey = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short) - 1)]
		public bool ParentBiDiMode
		{
			get {bool Result = base.ParentBiDiMode; return Result;}
            set
			{
				base.ParentBiDiMode = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)0)]
		public bool ParentColor
		{
			get {bool Result = base.ParentColor; return Result;}
            set
			{
				base.ParentColor = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short) - 1)]
		public bool ParentCtl3D
		{
			get {bool Result = base.ParentCtl3D; return Result;}
            set
			{
				base.ParentCtl3D = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short) - 1)]
		public bool ParentFont
		{
			get {bool Result = base.ParentFont; return Result;}
            set
			{
				base.ParentFont = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short) - 1)]
		public bool ParentShowHint
		{
			get {bool Result = base.ParentShowHint; return Result;}
            set
			{
				base.ParentShowHint = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public TPopupMenu PopupMenu
		{
			get {TPopupMenu Result = base.PopupMenu; return Result;}
            set
			{
				base.PopupMenu = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short)0)]
		public bool ReadOnly
		{
			get {bool Result = base.ReadOnly; return Result;}
            set
			{
				base.ReadOnly = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ShowHint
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

		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short) - 1)]
		public TTabOrder TabOrder
		{
			get {TTabOrder Result = base.TabOrder; return Result;}
            set
			{
				base.TabOrder = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[DefaultValue((short) - 1)]
		public bool TabStop
		{
			get {bool Result = base.TabStop; return Result;}
            set
			{
				base.TabStop = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Visible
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

		public bool stored_Visible()
		{
			return base.stored_Visible();
		}

		/// <summary>
		/// The get_ and set_ pairs below forward event handlers to base under a lock on this
		/// instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		/// <summary>
		/// Accessors for the handler field that CloseUp invokes.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCloseUp()
		{
			return FOnCloseUp;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCloseUp(TNotifyEvent Value)
		{
			FOnCloseUp = Value;
		}

        /// <summary>
        /// Holds one handler only: add replaces any current handler, and remove clears it only when
        /// the same delegate reference is passed.
        /// </summary>
        public event TNotifyEvent OnCloseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnCloseUp(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_OnCloseUp(), value))
                    set_OnCloseUp(null);
            }
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			return base.OnContextPopup;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.OnContextPopup = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			return base.OnDragDrop;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			return base.OnDragOver;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}

		/// <summary>
		/// Accessors for the handler field that DropDown invokes before configuring the list.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDropDown()
		{
			return FOnDropDown;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDropDown(TNotifyEvent Value)
		{
			FOnDropDown = Value;
		}

        /// <summary>
        /// Same single-handler rule as OnCloseUp: a second add replaces the first.
        /// </summary>
        public event TNotifyEvent OnDropDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDropDown(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_OnDropDown(), value))
                    set_OnDropDown(null);
            }
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			return base.OnEndDock;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.OnEndDock = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			return base.OnEndDrag;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			return base.OnEnter;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.OnEnter = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			return base.OnExit;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.OnExit = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			return base.OnKeyDown;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress()
		{
			return base.OnKeyPress;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.OnKeyPress = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp()
		{
			return base.OnKeyUp;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value)
		{
			base.OnKeyUp = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseActivateEvent get_OnMouseActivate()
		{
			return base.OnMouseActivate;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.OnMouseActivate = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			return base.OnStartDock;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.OnStartDock = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			return base.OnStartDrag;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.OnStartDrag = Value;
		}

		/// <summary>
		/// Forces the DBCtrls unit's static constructor to run before this type is first used.
		/// </summary>
		static TDBLookupComboBox()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Vcl.Units.DBCtrls)).TypeHandle);
		}
	}
}
