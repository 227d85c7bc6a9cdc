/*
 * A masked edit box that is bound to one field of a dataset record: it shows the field's value and
 * writes typed text back into it. The TFieldDataLink built in the constructor connects the two
 * through four callbacks. DataChange loads the field's text, mask and alignment into the control.
 * EditingChange switches the inner read-only flag, UpdateData pushes Text into the field, and
 * ActiveChange drops a MaxLength that was copied from the field size. Keystrokes, cut, paste and
 * undo call FDataLink.Edit before the text changes, and leaving the control commits the value
 * through UpdateRecord. While the control is unfocused and not left-aligned, WMPaint draws the
 * text itself instead of using the native edit.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.DBCtrls")]
	public  class TDBEdit : Elrevia.Vcl.TCustomMaskEdit, Elrevia.Vcl.IDataControl
	{
		/// <summary>
		/// Link to the data source and field. It is created in the constructor and freed and nulled
		/// in Destroy, so the action and notification methods check it for null.
		/// </summary>
		internal TFieldDataLink FDataLink;
		/// <summary>
		/// Canvas that WMPaint creates on its first custom paint. It is bound to a device context
		/// only for the length of one paint, and Destroy frees it.
		/// </summary>
		internal TControlCanvas FCanvas;
		/// <summary>
		/// Alignment last taken from the field. WMPaint uses it to choose between native and custom
		/// drawing. It falls back to left-justified when no field is bound.
		/// </summary>
		internal TAlignment FAlignment;

		/// <summary>
		/// Set only through SetFocused: true from CMEnter until a CMExit whose commit succeeds.
		/// DataChange uses it to choose between the editable Text and the DisplayText.
		/// </summary>
		internal bool FFocused;

		/// <summary>
		/// The data link calls this when the dataset opens or closes. It clears a MaxLength that
		/// matches the field size, so the next DataChange can copy the size of whatever field is
		/// bound then.
		/// </summary>
		internal void ActiveChange(System.Object Sender)
		{
			ResetMaxLength();
		}

		internal void DataChange(System.Object Sender)
		{
			if (FDataLink.Field != null)
			{
				// When the field's alignment differs from the stored one, the text is emptied
				// before the new alignment is recorded. Later in this same call the text is filled
				// in again.
				if (FAlignment != FDataLink.Field.Alignment)
				{
					EditText = "";
					FAlignment = FDataLink.Field.Alignment;
				}
				// The field's edit mask replaces the control's mask on every data change, so a
				// mask set directly on a bound control does not survive.
				EditMask = FDataLink.Field.EditMask;
				// At run time only, a string field's Size becomes MaxLength while MaxLength is 0.
				// For example, an ftString field of Size 30 gives MaxLength 30. A nonzero
				// MaxLength is kept as it is.
				if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) == 0)
				{
					
					switch (FDataLink.Field.DataType)
					{
						case TFieldType.ftWideString:
						case TFieldType.ftString:
							if (MaxLength == 0)
							{
								MaxLength = FDataLink.Field.Size;
							}
							break;
					}
				}
				// With focus and permission to modify, the editable Text of the field is loaded.
				// Otherwise its formatted DisplayText is loaded. If the link is editing with a
				// pending change, Modified is then set so the control still reports that change.
				if (FFocused && FDataLink.CanModify)
				{
					Text = FDataLink.Field.Text;
				}
				else
				{
					EditText = FDataLink.Field.DisplayText;
					if (FDataLink.Editing && FDataLink.FModified)
					{
						Modified = true;
					}
				}
			}
			else
			{
				// Field = nil
				FAlignment = TAlignment.taLeftJustify;
				// No field is bound, so the mask is removed. At design time the control shows its
				// own Name so it is visible in the designer; at run time it is left blank.
				EditMask = "";
				if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0)
				{
					EditText = Name;
				}
				else
				{
					EditText = "";
				}
			}
		}

		/// <summary>
		/// Typing in the native edit is allowed only while the link is editing. This inner flag is
		/// separate from the public ReadOnly property, which is stored on the link.
		/// </summary>
		internal void EditingChange(System.Object Sender)
		{
			base.ReadOnly = !FDataLink.Editing;
		}

		internal  System.String GetDataField()
		{
			return FDataLink.FieldName;
		}

		internal TDataSource GetDataSource()
		{
			return FDataLink.DataSource;
		}

		internal TField GetField()
		{
			return FDataLink.Field;
		}

		internal bool GetReadOnly()
		{
			return FDataLink.ReadOnly;
		}

		internal TPoint GetTextMargins()
		{
			int I;
			uint DC;
			uint SaveFont;
			TPoint Result;
			if (Elrevia.Vcl.Units.Controls.NewStyleControls)
			{
				if (BorderStyle == TBorderStyle.bsNone)
				{
					I = 0;
				}
				else
				{
					if (Ctl3D)
					{
						I = 1;
					}
					else
					{
						I = 2;
					}
				}
				// The low 16 bits of the EM_GETMARGINS result hold the left margin.
				Result.X = (Windows.SendMessage(Handle, Windows.EM_GETMARGINS, 0, 0) & 65535) + I;
				Result.Y = I;
			}
			else
			{
				if (BorderStyle == TBorderStyle.bsNone)
				{
					I = 0;
				}
				else
				{
					tagTEXTMETRIC SysMetrics;
					tagTEXTMETRIC Metrics;
					
					// A screen device context measures both fonts. The previous font is selected
					// back in and the context is released before the heights are compared.
					DC = Windows.GetDC(0);
					Windows.GetTextMetrics(DC, out SysMetrics);
					SaveFont = Windows.SelectObject(DC, Font.Handle);
					Windows.GetTextMetrics(DC, out Metrics);
					Windows.SelectObject(DC, SaveFont);
					Windows.ReleaseDC(0, DC);
					I = SysMetrics.tmHeight;
					if (I > Metrics.tmHeight)
					{
						I = Metrics.tmHeight;
					}
					I = I / 4;
				}
				Result.X = I;
				Result.Y = I;
			}
			return Result;
		}

		/// <summary>
		/// Sets MaxLength back to 0 only when it equals the current string field's Size, which is
		/// the value DataChange would have copied. For a field of Size 30, MaxLength 30 becomes 0
		/// but MaxLength 20 stays 20. Nothing happens when there is no data source, no dataset or
		/// no field with that name.
		/// </summary>
		internal void ResetMaxLength()
		{
			if ((MaxLength > 0) && ((DataSource != null) && (DataSource.DataSet != null)))
			{
				TField F;
				
				F = DataSource.DataSet.FindField(DataField);
				if (F != null)
				{
					switch (F.DataType)
					{
						case TFieldType.ftWideString:
						case TFieldType.ftString:
							if (F.Size == MaxLength)
							{
								MaxLength = 0;
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// At run time MaxLength is reset before the field name changes. The order matters because
		/// ResetMaxLength looks up the field by the current DataField, which must still be the old
		/// name. At design time the entered MaxLength is kept.
		/// </summary>
		internal void SetDataField([In] System.String Value)
		{
			if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) == 0)
			{
				ResetMaxLength();
			}
			FDataLink.FieldName = Value;
		}

		/// <summary>
		/// The source is assigned unless the link marks it as fixed while the component is loading.
		/// FreeNotification lets Notification learn when the source is removed.
		/// </summary>
		internal void SetDataSource(TDataSource Value)
		{
			{
				if ((!FDataLink.DataSourceFixed || ((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) == 0))
				{
					FDataLink.DataSource = Value;
				}
				if (Value != null)
				{
					Value.FreeNotification(this);
				}
			}
		}

		/// <summary>
		/// Acts only when the value actually changes. A right-aligned or centered unmasked control
		/// is repainted, because WMPaint chooses native or custom drawing by focus. The link is
		/// reset after the flag changes, so any reload it triggers sees the new FFocused value.
		/// </summary>
		internal void SetFocused(bool Value)
		{
			if (FFocused != Value)
			{
				FFocused = Value;
				if ((FAlignment != TAlignment.taLeftJustify) && !IsMasked)
				{
					Invalidate();
				}
				FDataLink.Reset();
			}
		}

		internal void SetReadOnly(bool Value)
		{
			FDataLink.ReadOnly = Value;
		}

		/// <summary>
		/// The link calls this to write the value into the record. ValidateEdit checks the text
		/// against the mask before Text is assigned to the field's Text.
		/// </summary>
		internal void UpdateData(System.Object Sender)
		{
			ValidateEdit();
			FDataLink.Field.Text = Text;
		}

		/// <summary>
		/// Cutting removes text, so the dataset is put into edit mode before the inherited handler
		/// changes the text.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((System.Int32)(Messages.WM_CUT))]
		public virtual void WMCut(ref TMessage Message)
		{
			FDataLink.Edit();
			base.WMCut(ref Message);
		}

		/// <summary>
		/// Pasting changes the text, so edit mode is entered first, as with cut.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((System.Int32)(Messages.WM_PASTE))]
		public virtual void WMPaste(ref TMessage Message)
		{
			FDataLink.Edit();
			base.WMPaste(ref Message);
		}

		/// <summary>
		/// Edit mode is entered, and then the message goes to DefaultHandler as an object and is
		/// copied back after the call.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((System.Int32)(Messages.WM_UNDO))]
		public virtual void WMUndo(ref TMessage Message)
		{
			FDataLink.Edit();
			System.Object Msg = Message;
			DefaultHandler(ref Msg);
			Message = Msg as TMessage;
		}

		/// <summary>
		/// Focus is marked before the inherited enter handling runs. On Far East locales the inner
		/// read-only flag is cleared on entry whenever the link can modify, without waiting for
		/// EditingChange.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((System.Int32)(Elrevia.Vcl.Units.Controls.CM_ENTER))]
		public virtual void CMEnter(ref TWMNoParams Message)
		{
			SetFocused(true);
			base.CMEnter(ref Message);
			if (SysUtils.SysLocale.FarEast && FDataLink.CanModify)
			{
				base.ReadOnly = false;
			}
		}

		/// <summary>
		/// UpdateRecord commits pending text through UpdateData. If it throws, the text is selected
		/// and focus is taken back before the exception continues, so the user stays on the
		/// rejected value. Focus is cleared, and CheckCursor and DoExit run, only after a
		/// successful commit.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((System.Int32)(Elrevia.Vcl.Units.Controls.CM_EXIT))]
		public virtual void CMExit(ref TWMNoParams Message)
		{
			try
			{
				FDataLink.UpdateRecord();
			}
			catch
			{
				SelectAll();
				SetFocus();
				throw;
			}
			SetFocused(false);
			CheckCursor();
			DoExit();
		}// CMExit 

		/// <summary>
		/// Native painting is used when the alignment is left (after any right-to-left swap) or the
		/// control has focus, and this is not a paint copy. Every other case draws the text by
		/// hand.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((System.Int32)(Messages.WM_PAINT))]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			tagPAINTSTRUCT ps = new tagPAINTSTRUCT();
			uint DeviceContext;
			int Left;
			TPoint Position;
			TRect R;
			System.String S;
			TAlignment Value = FAlignment;
			// With right-to-left alignment in use, the alignment value is mirrored before it is
			// compared and used.
			if (UseRightToLeftAlignment())
			{
				Elrevia.Vcl.Units.Controls.ChangeBiDiModeAlignment(ref Value);
			}
			if ((Value == TAlignment.taLeftJustify || FFocused) && ((int)ControlState & (int)TControlState.csPaintCopy) == 0)
			{
				// On Middle East locales with a right-to-left control, the reading, right and
				// left-scrollbar bits of the extended style are cleared and then set again from
				// the current bidi settings and alignment. SetWindowLong runs only when the style
				// actually differs.
				if (SysUtils.SysLocale.MiddleEast && HandleAllocated() && IsRightToLeft())
				{
					uint dwExStyle;
					
					dwExStyle = (uint)(Windows.GetWindowLong(Handle, Windows.GWL_EXSTYLE) & ~(int)Windows.WS_EX_RTLREADING & ~(int)Windows.WS_EX_RIGHT & ~(int)Windows.WS_EX_LEFTSCROLLBAR);
					if (UseRightToLeftReading())
					{
						dwExStyle |= (uint)Windows.WS_EX_RTLREADING;
					}
					if (UseRightToLeftScrollBar())
					{
						dwExStyle |= (uint)Windows.WS_EX_LEFTSCROLLBAR;
					}
					// AlignStyle is indexed first by whether right-to-left alignment is in use and
					// then by the alignment's ordinal.
					dwExStyle |= (uint)DBTextConsts.AlignStyle[UseRightToLeftAlignment() ? 1 : 0, (int)(Value)];
					if (Windows.GetWindowLong(Handle, Windows.GWL_EXSTYLE) != (int)dwExStyle)
					{
						Windows.SetWindowLong(Handle, Windows.GWL_EXSTYLE, (int)dwExStyle);
					}
				}
				base.WMPaint(ref Message);
			}
			else
			{
				// Custom drawing branch. The canvas is created on first use and tied to this
				// control.
				if (FCanvas == null)
				{
					FCanvas = new TControlCanvas();
					FCanvas.Control = this;
				}
				// A device context supplied in the message is used as given. Otherwise BeginPaint
				// supplies one, and the finally block calls EndPaint only in that case.
				DeviceContext = Message.DC;
				if (DeviceContext == 0)
				{
					DeviceContext = Windows.BeginPaint(Handle, out ps);
				}
				FCanvas.Handle = (uint)DeviceContext;
				try
				{
					FCanvas.Font = Font;
					TControlCanvas tmpAlignment = FCanvas;
					R = ClientRect;
					// Without a native 3D border, a single border is drawn by hand in the
					// window-frame colour. The rectangle then shrinks by one pixel on each side,
					// so the text is clipped inside the border.
					if (!Elrevia.Vcl.Units.Controls.NewStyleControls || !Ctl3D)
					{
						if (BorderStyle == TBorderStyle.bsSingle)
						{
							tmpAlignment.Brush.Color = unchecked((TColor)Graphics.clWindowFrame);
							tmpAlignment.FrameRect(R);
							Windows.InflateRect(ref R, -1, -1);
						}
					}
					tmpAlignment.Brush.Color = Color;
					if (!Enabled)
					{
						tmpAlignment.Font.Color = unchecked((TColor)Graphics.clGrayText);
					}
					// In a paint copy the text comes straight from the field's DisplayText, and
					// CharCase is applied here because that text never passed through the edit.
					// Null or empty text becomes an empty string.
					if (((int)ControlState & (int)TControlState.csPaintCopy) != 0 && FDataLink.Field != null)
					{
						S = FDataLink.Field.DisplayText;
						switch (CharCase)
						{
							case TEditCharCase.ecUpperCase:
								
								S = (S?.Length ?? 0) == 0 ? "" : S.ToUpper();
								break;
							
							case TEditCharCase.ecLowerCase:
								
								S = (S?.Length ?? 0) == 0 ? "" : S.ToLower();
								break;
						}
					}
					else
					{
						S = EditText;
					}
					// A password character replaces every character. For example, "abc" with '*'
					// becomes "***", and the width is measured on the masked string.
					if (PasswordChar != '\x0')
					{
						S = Elrevia.Delphi.Units.System.StringOfChar(PasswordChar, (S?.Length ?? 0));
					}
					Position = GetTextMargins();
					// Example with ClientWidth 100, text width 40 and margin X 2: right alignment
					// gives 100-40-2-1 = 57, centre gives (100-40)/2 = 30, and left gives 2. The
					// centre case ignores the margin.
					switch (Value)
					{
						case TAlignment.taLeftJustify:
							Left = Position.X;
							break;
						case TAlignment.taRightJustify:
							Left = ClientWidth - tmpAlignment.TextWidth(S) - Position.X - 1;
							break;
						default: 
							Left = (ClientWidth - tmpAlignment.TextWidth(S)) / 2;
							break;
					}
					if (SysUtils.SysLocale.MiddleEast)
					{
						tmpAlignment.UpdateTextFlags();
					}
					tmpAlignment.TextRect(R, Left, Position.Y, S);
				}
				finally
				{
					// The canvas is detached in finally, so it never keeps a device context after
					// this message, even when drawing fails.
					FCanvas.Handle = 0;
					if (Message.DC == 0)
					{
						Windows.EndPaint(Handle, ref ps);
					}
				}
			}
		}

		/// <summary>
		/// Hands the link to the IDataControl implementation below.
		/// </summary>
		protected internal TDataLink GetDataLink()
		{
			return FDataLink;
		}

		TDataLink IDataControl.GetDataLink() { return this.GetDataLink(); }

		/// <summary>
		/// The link is told the text was modified before the inherited change handling runs.
		/// </summary>
		protected internal override void Change()
		{
			FDataLink.Modified();
			base.Change();
		}

		/// <summary>
		/// Text may change only if the link succeeds in putting the dataset into edit mode.
		/// </summary>
		protected internal override bool EditCanModify()
		{
			return FDataLink.Edit();
		}

		/// <summary>
		/// Delete and Shift+Insert change the text without producing a character for KeyPress, so
		/// they enter edit mode here.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			base.KeyDown(ref Key, Shift);
			if ((Key == Windows.VK_DELETE) || ((Key == Windows.VK_INSERT) && ((int)Shift & (int)TShiftState.ssShift) != 0))
			{
				FDataLink.Edit();
			}
		}

		/// <summary>
		/// A printable character that the field rejects causes a beep and is discarded (Key becomes
		/// 0), so the default branch then skips Edit. Backspace, Ctrl+V (0x16) and Ctrl+X (0x18)
		/// enter edit mode. Escape (0x1B) restores the stored value, selects all and is swallowed.
		/// Any other printable key enters edit mode.
		/// </summary>
		protected internal override void KeyPress(ref System.Char Key)
		{
			base.KeyPress(ref Key);
			if ((Key >= 32) && (FDataLink.Field != null && !FDataLink.Field.IsValidChar(Key)))
			{
				Windows.MessageBeep(0);
				Key = '\x0';
			}
			switch (Key)
			{
				case '\b':
				case '\x16':
				case '\x18':
					FDataLink.Edit();
					break;
				case '\x1B':
					FDataLink.Reset();
					SelectAll();
					Key = '\x0';
					break;
				default:
					if (Key >= 32)
					{
						FDataLink.Edit();
					}
					break;
			}
		}

		/// <summary>
		/// After loading, a MaxLength that was copied from the field size is cleared. At design
		/// time DataChange is called directly so the designer shows the field text or the Name.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			ResetMaxLength();
			if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0)
			{
				DataChange(this);
			}
		}

		/// <summary>
		/// When the bound data source is removed, it is cleared through the property setter. The
		/// null check covers calls made after Destroy has freed the link.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (((Operation == TOperation.opRemove) && ((FDataLink != null) && object.Equals(AComponent, DataSource))))
			{
				DataSource = null;
			}
		}

		/// <summary>
		/// Restores the field's stored value and selects all, the same as pressing Escape.
		/// </summary>
		protected internal override void Reset()
		{
			FDataLink.Reset();
			SelectAll();
		}

		/// <summary>
		/// The inner read-only flag starts as true; only EditingChange or CMEnter clears it. The
		/// four link callbacks set up here drive all data flow into and out of the control.
		/// </summary>
		public TDBEdit(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			base.ReadOnly = true;
			ControlStyle |= TControlStyle.csReplicatable;
			FDataLink = new Elrevia.Vcl.TFieldDataLink();
			FDataLink.Control = this;
			FDataLink.set_OnDataChange(new Elrevia.Vcl.TNotifyEvent(DataChange));
			FDataLink.set_OnEditingChange(new Elrevia.Vcl.TNotifyEvent(EditingChange));
			FDataLink.set_OnUpdateData(new Elrevia.Vcl.TNotifyEvent(UpdateData));
			FDataLink.set_OnActiveChange(new Elrevia.Vcl.TNotifyEvent(ActiveChange));
		}

		/// <summary>
		/// Disposed_ makes a repeated call do nothing. The link and then the canvas are freed and
		/// nulled before the inherited teardown runs.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				{object _obj = FDataLink; Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref _obj); FDataLink = (Elrevia.Vcl.TFieldDataLink)_obj;}
				{object _obj = FCanvas; Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref _obj); FCanvas = (Elrevia.Vcl.TControlCanvas)_obj;}
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// The inherited handling is tried first, and the link is consulted only when the inherited
		/// code does not handle the action.
		/// </summary>
		public override bool ExecuteAction(TBasicAction Action)
		{
			return base.ExecuteAction(Action) || (FDataLink != null) && FDataLink.ExecuteAction(Action);
		}

		/// <summary>
		/// Same order as ExecuteAction: inherited handling first, then the link if it still exists.
		/// </summary>
		public override bool UpdateAction(TBasicAction Action)
		{
			return base.UpdateAction(Action) || (FDataLink != null) && FDataLink.UpdateAction(Action);
		}

		/// <summary>
		/// Delegates to the DBCtrls helper with the bound field, which may be null.
		/// </summary>
		public override bool UseRightToLeftAlignment()
		{
			return DBCtrls.DBUseRightToLeftAlignment(this, Field);
		}

		[System.ComponentModel.Browsable(false)]
		public TField Field
		{
			// Read-only access to the link's current field; it is null when nothing is bound.
			get { return GetField(); }
		}

		//Anchors
		public TAnchors get_Anchors()
		{
			// Most members from here on forward straight to the inherited properties. DataSource
			// and ReadOnly go to the link instead.
			return base.Anchors;
		}

		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		//AutoSelect
		[System.ComponentModel.DefaultValue((sbyte)-1)]
		[System.ComponentModel.Browsable(true)]
		public bool AutoSelect
		{
			get { return base.AutoSelect; }
			set { base.AutoSelect = value; }
		}

		//AutoSize
		[System.ComponentModel.DefaultValue((sbyte)-1)]
		[System.ComponentModel.Browsable(true)]
		public new bool AutoSize
		{
			get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}

		//BevelEdges
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((sbyte)15)]
		public  new TBevelEdges BevelEdges { get { return base.BevelEdges; } [param: In]set { base.BevelEdges = value; } }

		//BevelInner
		[System.ComponentModel.DefaultValue((sbyte)TBevelCut.bvRaised)]
		[System.ComponentModel.Browsable(true)]
		public  new TBevelCut BevelInner { get { return base.BevelInner; } [param: In]set { base.BevelInner = value; } }

		//BevelOuter
		[System.ComponentModel.DefaultValue((sbyte)TBevelCut.bvLowered)]
		[System.ComponentModel.Browsable(true)]
		public  new TBevelCut BevelOuter { get { return base.BevelOuter; } [param: In]set { base.BevelOuter = value; } }

		//BevelKind
		[System.ComponentModel.DefaultValue((sbyte)TBevelKind.bkNone)]
		[System.ComponentModel.Browsable(true)]
		public  TBevelKind BevelKind { get { return base.BevelKind; } [param: In]set { base.BevelKind = value; } }

		//BevelWidth
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(1)]
		public  new TBevelWidth BevelWidth { get { return base.BevelWidth; } [param: In]set { base.BevelWidth = value; } }

		//BiDiMode
		public TBiDiMode get_BiDiMode()
		{
			return base.BiDiMode;
		}

		public void set_BiDiMode(TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}

		public new bool stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}

		///BorderStyle
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((sbyte)1)]
		public TBorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}

		//CharCase
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((sbyte)TEditCharCase.ecNormal)]
		public new TEditCharCase CharCase
		{
			get { return base.CharCase; }
			set { base.CharCase = value; }
		}

		//Color
		public TColor get_Color()
		{
			return base.Color;
		}

		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}

		public new bool stored_Color()
		{
			return base.stored_Color();
		}

		//Constraints
		[System.ComponentModel.Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get { return base.Constraints; }
			[param: In]
			set { base.Constraints = value; }
		}

		//Ctl3D
		public bool get_Ctl3D()
		{
			return base.Ctl3D;
		}

		public void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}

		public new bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}

		//DataField
		[System.ComponentModel.Browsable(true)]
		public  new System.String DataField { get { System.String Result = GetDataField(); return Result; } [param: In]set { SetDataField(value); } }

		//DataSource
		[System.ComponentModel.Browsable(true)]
		public new TDataSource DataSource
		{
			// Setting this goes through SetDataSource, which also registers for free notification.
			get { return GetDataSource(); }
			set { SetDataSource(value); }
		}

		//DragCursor
		[System.ComponentModel.DefaultValue((short)-12)]
		[System.ComponentModel.Browsable(true)]
		public new TCursor DragCursor
		{
			get { return base.DragCursor; }
			set { base.DragCursor = value; }
		}

		//DragKind
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((sbyte)TDragKind.dkDrag)]
		public new TDragKind DragKind
		{
			get { return base.DragKind; }
			set { base.DragKind = value; }
		}

		//DragMode
		[System.ComponentModel.DefaultValue((sbyte)TDragMode.dmManual)]
		[System.ComponentModel.Browsable(true)]
		public new TDragMode DragMode
		{
			get { return base.DragMode; }
			set { base.DragMode = value; }
		}

		//Enabled
		public bool get_Enabled()
		{
			return base.Enabled;
		}

		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}

		//Font
		public TFont get_Font()
		{
			return base.Font;
		}

		public void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public new bool stored_Font()
		{
			return base.stored_Font();
		}

		//ImeMode
		[System.ComponentModel.DefaultValue((sbyte)TImeMode.imDontCare)]
		[System.ComponentModel.Browsable(true)]
		public new TImeMode ImeMode
		{
			get { return base.ImeMode; }
			set { base.ImeMode = value; }
		}

		//ImeName
		[System.ComponentModel.Browsable(true)]
		[Elrevia.Vcl.TImeName]
		public new System.String ImeName
		{
			[return: Elrevia.Vcl.TImeName]
			get { System.String Result = base.ImeName; return Result; }
			[param: Elrevia.Vcl.TImeName]
			set { base.ImeName = value; }
		}

		//MaxLength
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public new int MaxLength
		{
			// DataChange treats 0 as unset and fills it from a string field's Size, while
			// ResetMaxLength puts 0 back.
			get { return base.MaxLength; }
			set { base.MaxLength = value; }
		}

		//ParentBiDiMode
		[System.ComponentModel.DefaultValue((sbyte)-1)]
		[System.ComponentModel.Browsable(true)]
		public new bool ParentBiDiMode
		{
			get { return base.ParentBiDiMode; }
			set { base.ParentBiDiMode = value; }
		}

		//ParentColor
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((sbyte)0)]
		public new bool ParentColor
		{
			get { return base.ParentColor; }
			set { base.ParentColor = value; }
		}

		//ParentCtl3D
		[System.ComponentModel.DefaultValue((sbyte)-1)]
		[System.ComponentModel.Browsable(true)]
		public new bool ParentCtl3D
		{
			get { return base.ParentCtl3D; }
			set { base.ParentCtl3D = value; }
		}

		//ParentFont
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((sbyte)-1)]
		public new bool ParentFont
		{
			get { return base.ParentFont; }
			set { base.ParentFont = value; }
		}

		//ParentShowHint
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((sbyte)-1)]
		public new bool ParentShowHint
		{
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}

		//PasswordChar
		[System.ComponentModel.DefaultValue((char)0)]
		[System.ComponentModel.Browsable(true)]
		public new char PasswordChar
		{
			get { return base.PasswordChar; }
			set { base.PasswordChar = value; }
		}

		//PopupMenu
		[System.ComponentModel.Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}

		//ReadOnly
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((sbyte)0)]
		public new bool ReadOnly
		{
			// This flag lives on the data link, and it is separate from base.ReadOnly, which
			// EditingChange and CMEnter set.
			get { bool Result = GetReadOnly(); return Result; }
			set { SetReadOnly(value); }
		}

		//ShowHint
		public bool get_ShowHint()
		{
			return base.ShowHint;
		}

		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		//TabOrder
		[System.ComponentModel.DefaultValue((sbyte)-1)]
		[System.ComponentModel.Browsable(true)]
		public new Elrevia.Vcl.TTabOrder TabOrder
		{
			get { return base.TabOrder; }
			set { base.TabOrder = value; }
		}

		//TabStop
		[System.ComponentModel.DefaultValue((sbyte)-1)]
		[System.ComponentModel.Browsable(true)]
		public new bool TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}

		//Visible
		public bool get_Visible()
		{
			return base.Visible;
		}

		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}

		//OnChange
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnChange() { return base.OnChange; }

		/// <summary>
		/// The Synchronized event accessors lock on this instance while they read or write the
		/// inherited handler.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(Elrevia.Vcl.TNotifyEvent Value) { base.OnChange = Value; }

		//OnClick
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnClick() { return base.OnClick; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(Elrevia.Vcl.TNotifyEvent Value) { base.OnClick = Value; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		//OnContextPopup
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TContextPopupEvent get_OnContextPopup() { return base.OnContextPopup; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(Elrevia.Vcl.TContextPopupEvent Value) { base.OnContextPopup = Value; }

		//OnDblClick
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnDblClick() { return base.OnDblClick; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(Elrevia.Vcl.TNotifyEvent Value) { base.OnDblClick = Value; }

		//OnDragDrop
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDragDropEvent get_OnDragDrop() { return base.OnDragDrop; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(Elrevia.Vcl.TDragDropEvent Value) { base.OnDragDrop = Value; }

		//OnDragOver
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDragOverEvent get_OnDragOver() { return base.OnDragOver; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(Elrevia.Vcl.TDragOverEvent Value) { base.OnDragOver = Value; }

		//OnEndDock
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TEndDragEvent get_OnEndDock() { return base.OnEndDock; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDock(Elrevia.Vcl.TEndDragEvent Value) { base.OnEndDock = Value; }

		//OnEndDrag
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TEndDragEvent get_OnEndDrag() { return base.OnEndDrag; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(Elrevia.Vcl.TEndDragEvent Value) { base.OnEndDrag = Value; }

		//OnEnter
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnEnter() { return base.OnEnter; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEnter(Elrevia.Vcl.TNotifyEvent Value) { base.OnEnter = Value; }

		//OnExit
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnExit() { return base.OnExit; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExit(Elrevia.Vcl.TNotifyEvent Value) { base.OnExit = Value; }

		//OnKeyDown
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TKeyEvent get_OnKeyDown() { return base.OnKeyDown; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(Elrevia.Vcl.TKeyEvent Value) { base.OnKeyDown = Value; }

		//OnKeyPress
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TKeyPressEvent get_OnKeyPress() { return base.OnKeyPress; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(Elrevia.Vcl.TKeyPressEvent Value) { base.OnKeyPress = Value; }

		//OnKeyUp
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TKeyEvent get_OnKeyUp() { return base.OnKeyUp; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(Elrevia.Vcl.TKeyEvent Value) { base.OnKeyUp = Value; }

		//OnMouseActivate
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TMouseActivateEvent get_OnMouseActivate() { return base.OnMouseActivate; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseActivate(Elrevia.Vcl.TMouseActivateEvent Value) { base.OnMouseActivate = Value; }

		//OnMouseDown
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TMouseEvent get_OnMouseDown() { return base.OnMouseDown; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(Elrevia.Vcl.TMouseEvent Value) { base.OnMouseDown = Value; }

		//OnMouseMove
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TMouseMoveEvent get_OnMouseMove() { return base.OnMouseMove; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(Elrevia.Vcl.TMouseMoveEvent Value) { base.OnMouseMove = Value; }

		//OnMouseUp
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TMouseEvent get_OnMouseUp() { return base.OnMouseUp; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(Elrevia.Vcl.TMouseEvent Value) { base.OnMouseUp = Value; }

		//OnStartDock
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TStartDockEvent get_OnStartDock() { return base.OnStartDock; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDock(Elrevia.Vcl.TStartDockEvent Value) { base.OnStartDock = Value; }

		//OnStartDrag
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TStartDragEvent get_OnStartDrag() { return base.OnStartDrag; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(Elrevia.Vcl.TStartDragEvent Value) { base.OnStartDrag = Value; }

		static TDBEdit()
		{
			// Forces the DBCtrls unit's type initializer to run before TDBEdit is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCtrls).TypeHandle);
		}
	}
}
