/*
 * A data-aware image control that shows the picture stored in a blob field of a linked dataset and
 * writes edits back to it. A field data link drives it: DataChange clears the picture and, when
 * AutoDisplay is on, reloads it through LoadPicture, and UpdateData copies the picture back into
 * the field when the record is posted. FPictureLoaded is the shared state that separates a fresh
 * load from a user edit. Only changes made after a load flag the record as modified, and Paint
 * draws the picture only once a load has happened, otherwise a caption. Clipboard cut, copy and
 * paste can be reached through keys, window messages and public methods, and leaving the control
 * pushes pending edits into the record.
 */
namespace Elrevia.Vcl
{
using System.Configuration.Assemblies;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

	[TUnitNameAttribute("Elrevia.Vcl.DBCtrls")]
	public class TDBImage : TCustomControl
	{
		/// <summary>
		/// Owned link to the dataset field; created in the constructor and freed and set to null in
		/// Destroy.
		/// </summary>
		internal TFieldDataLink FDataLink;
		internal TPicture FPicture;
		internal TBorderStyle FBorderStyle;
		internal bool FAutoDisplay;
		internal bool FStretch;
		internal bool FCenter;
		/// <summary>
		/// False after each data change until a picture is loaded. PictureChanged and Paint both
		/// branch on it.
		/// </summary>
		internal bool FPictureLoaded;
		/// <summary>
		/// Read only on the paint-copy path of Paint, where it sets IgnorePalette on a bitmap taken
		/// from the field.
		/// </summary>
		internal bool FQuickDraw;
		
		/// <summary>
		/// The graphic is cleared before the flag is reset, so the change notification from the
		/// next load in LoadPicture counts as a fresh load and not as an edit. With AutoDisplay
		/// off, the picture stays empty and Paint shows the caption until something calls
		/// LoadPicture.
		/// </summary>
		internal void DataChange(object Sender)
		{
			Picture.Graphic = (TGraphic)null;
			FPictureLoaded = false;
			if (FAutoDisplay)
			{
				LoadPicture();
			}
		}
		
		internal string GetDataField()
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
		
		/// <summary>
		/// Picture change handler. The first change after a data change only marks the picture as
		/// loaded, and later changes tell the data link that the record was modified.
		/// </summary>
		internal void PictureChanged(object Sender)
		{
			if (FPictureLoaded)
			{
				FDataLink.Modified();
			}
			FPictureLoaded = true;
			Invalidate();
		}
		
		internal void SetAutoDisplay(bool Value)
		{
			if (FAutoDisplay != Value)
			{
				FAutoDisplay = Value;
				if (Value)
				{
					LoadPicture();
				}
			}
		}
		
		internal void SetBorderStyle(TBorderStyle Value)
		{
			if (FBorderStyle != Value)
			{
				FBorderStyle = Value;
				// The border is a window style chosen in CreateParams, so the window has to be
				// recreated for a new value to show.
				RecreateWnd();
			}
		}
		
		internal void SetCenter(bool Value)
		{
			if (FCenter != Value)
			{
				FCenter = Value;
				Invalidate();
			}
		}
		
		internal void SetDataField([In] string Value)
		{
			FDataLink.FieldName = Value;
		}
		
		/// <summary>
		/// The link's source is left unchanged only when the link is fixed and the component is
		/// still loading. The free notification is registered in every case, so Notification can
		/// drop a data source that gets freed.
		/// </summary>
		internal void SetDataSource(TDataSource Value)
		{
			if ((!FDataLink.DataSourceFixed) || ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0))
			{
				FDataLink.DataSource = Value;
			}
			if (Value != null)
			{
				Value.FreeNotification(this);
			}
		}
		
		/// <summary>
		/// Copies the contents of the given picture with Assign, so the caller keeps the object it
		/// passed in.
		/// </summary>
		internal void SetPicture(TPicture Value)
		{
			FPicture.Assign(Value);
		}
		
		internal void SetReadOnly(bool Value)
		{
			FDataLink.ReadOnly = Value;
		}
		
		internal void SetStretch(bool Value)
		{
			if (FStretch != Value)
			{
				FStretch = Value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Called by the data link when the record is updated. A bitmap graphic is written into the
		/// field, and any other graphic, or none at all, clears the field.
		/// </summary>
		internal void UpdateData(object Sender)
		{
			if (Picture.Graphic is TBitmap)
			{
				FDataLink.Field.Assign(Picture.Graphic);
			}
			else
			{
				FDataLink.Field.Clear();
			}
		}
		
		/// <summary>
		/// Repaints so that Paint can draw the focus frame for the newly active control.
		/// </summary>
		[MessageMethod(Controls.CM_ENTER)]
		public virtual void CMEnter(ref TWMNoParams Message)
		{
			Invalidate();
			base.CMEnter(ref Message);
		}
		
		/// <summary>
		/// The record is updated only while the dataset state lies between dsEdit and dsInsert. If
		/// that update throws, focus returns to the control and the exception is rethrown, which
		/// skips the repaint and the base exit handling.
		/// </summary>
		[MessageMethod(Controls.CM_EXIT)]
		public virtual void CMExit(ref TWMNoParams Message)
		{
			try
			{
				if ((DataSource != null) && (DataSource.DataSet != null))
				{
					TDataSetState DataSetState = DataSource.DataSet.State;
					if ((DataSetState >= TDataSetState.dsEdit) && (DataSetState <= TDataSetState.dsInsert))
					{
						FDataLink.UpdateRecord();
					}
				}
			}
			catch
			{
				SetFocus();
				throw;
			}
			Invalidate();
			base.CMExit(ref Message);
		}
		
		/// <summary>
		/// Only the caption branch of Paint draws text, so a repaint is needed only while no
		/// picture is loaded.
		/// </summary>
		[MessageMethod(Controls.CM_TEXTCHANGED)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			base.CMTextChanged(ref Message);
			if (!FPictureLoaded)
			{
				Invalidate();
			}
		}
		
		[MessageMethod(Messages.WM_LBUTTONDOWN)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			if ((TabStop) && (CanFocus()))
			{
				SetFocus();
			}
			base.WMLButtonDown(ref Message);
		}
		
		/// <summary>
		/// A double click loads the field picture on demand. This matters when AutoDisplay is off.
		/// </summary>
		[MessageMethod(Messages.WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			LoadPicture();
			base.WMLButtonDblClk(ref Message);
		}
		
		[MessageMethod(Messages.WM_CUT)]
		public virtual void WMCut(ref TMessage Message)
		{
			CutToClipboard();
		}
		
		[MessageMethod(Messages.WM_COPY)]
		public virtual void WMCopy(ref TMessage Message)
		{
			CopyToClipboard();
		}
		
		[MessageMethod(Messages.WM_PASTE)]
		public virtual void WMPaste(ref TMessage Message)
		{
			PasteFromClipboard();
		}
		
		/// <summary>
		/// CreateParams removes the redraw-on-resize class styles, so resizing is repainted here
		/// instead.
		/// </summary>
		[MessageMethod(Messages.WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
			Invalidate();
		}
		
		protected internal TDataLink GetDataLink()
		{
			return FDataLink;
		}
		
		/// <summary>
		/// A single border becomes a sunken client edge when new-style controls and Ctl3D are both
		/// on, and a plain border otherwise. Removing CS_VREDRAW and CS_HREDRAW stops full-window
		/// redraws on resize, and WMSize invalidates instead.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			if (FBorderStyle == TBorderStyle.bsSingle)
			{
				if ((Controls.NewStyleControls) && (Ctl3D))
				{
					Params.ExStyle |= Windows.WS_EX_CLIENTEDGE;
				}
				else
				{
					Params.Style |= Windows.WS_BORDER;
				}
			}
			Params.WindowClass.style &= ~(uint)(Windows.CS_VREDRAW | Windows.CS_HREDRAW);
		}
		
		/// <summary>
		/// Returns the palette of the current bitmap so the control can realize it. Any other
		/// graphic, or none, gives 0.
		/// </summary>
		[return: HPALETTE]
		protected internal override uint GetPalette()
		{
			uint Result;
			Result = 0;
			if (FPicture.Graphic is TBitmap)
			{
				Result = ((TGraphic)(FPicture.Graphic as TBitmap)).Palette;
			}
			return Result;
		}
		
		/// <summary>
		/// The base handler runs first. Shift is tested before Ctrl, so Shift+Ctrl+Insert pastes.
		/// Delete cuts only together with Shift, and other keys pass through.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			base.KeyDown(ref Key, Shift);
			switch (Key)
			{
				case Windows.VK_INSERT:
					if ((Shift & TShiftState.ssShift) != 0)
					{
						PasteFromClipboard();
					}
					else if ((Shift & TShiftState.ssCtrl) != 0)
					{
						CopyToClipboard();
					}
					break;
				
				case Windows.VK_DELETE:
					if ((Shift & TShiftState.ssShift) != 0)
					{
						CutToClipboard();
					}
					break;
			}
		}
		
		/// <summary>
		/// Key is passed by reference to the base call first, so the switch sees whatever value
		/// that call leaves. The cases map single characters to cut, copy, paste, loading the
		/// picture (Enter) and resetting the data link.
		/// </summary>
		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			switch (Key)
			{
				case '\u0018':
					CutToClipboard();
					break;
				
				case '\u0003':
					CopyToClipboard();
					break;
				
				case '\u0016':
					PasteFromClipboard();
					break;
				
				case '\r':
					LoadPicture();
					break;
				
				case '\u001B':
					FDataLink.Reset();
					break;
				
			}
		}
		
		/// <summary>
		/// FDataLink is checked because Destroy sets it to null. Clearing DataSource here stops the
		/// control from keeping a source that is being removed.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if ((Operation == TOperation.opRemove) && (FDataLink != null) && (object.Equals(AComponent, DataSource)))
			{
				DataSource = null;
			}
		}
		
		/// <summary>
		/// Paints either the picture or a caption, then a focus frame. In paint-copy state the
		/// image comes straight from the blob field and not from Picture. It is drawn into a
		/// temporary TPicture that the finally block frees, and that block also restores any
		/// palette selected here.
		/// </summary>
		protected internal override void Paint()
		{
			TCanvas Canvas2;
			Canvas2 = Canvas;
			Canvas2.Brush.Style = TBrushStyle.bsSolid;
			Canvas2.Brush.Color = Color;
			if ((FPictureLoaded) || ((ControlState & TControlState.csPaintCopy) != 0))
			{
				TPicture Pict = new TPicture();
				uint OldPalette;
				OldPalette = 0;
				try
				{
					if (((ControlState & TControlState.csPaintCopy) != 0) && (FDataLink.Field != null) && FDataLink.Field.IsBlob())
					{
						Pict.Assign(FDataLink.Field);
						if (Pict.Graphic is TBitmap)
						{
							Pict.Bitmap.IgnorePalette = FQuickDraw;
						}
					}
					else
					{
						Pict.Assign(Picture);
						// A palette is selected and realized only while the control has focus and
						// the graphic has a palette. OldPalette stays 0 otherwise, so the finally
						// block restores nothing.
						if ((Focused()) && (Pict.Graphic != null) && (Pict.Graphic.Palette != 0))
						{
							OldPalette = Windows.SelectPalette(Canvas2.Handle, Pict.Graphic.Palette, false);
							Windows.RealizePalette(Canvas2.Handle);
						}
					}
					if (Stretch)
					{
						// Stretch mode with no graphic, or an empty one, only fills the client
						// area with the background colour.
						if ((Pict.Graphic == null) || (Pict.Graphic.Empty))
						{
							Canvas2.FillRect(ClientRect);
						}
						else
						{
							Canvas2.StretchDraw(ClientRect, Pict.Graphic);
						}
					}
					else
					{
						// Unstretched, the picture keeps its own size. For example, a 65x45
						// picture in a 105x105 client area with Center on is offset by (20, 30),
						// which gives the rectangle (20, 30)-(85, 75). Without Center it sits at
						// the top-left corner.
						TRect R;
						Windows.SetRect(out R, 0, 0, Pict.Width, Pict.Height);
						if (Center)
						{
							Types.OffsetRect(ref R, (ClientWidth - Pict.Width) / 2, (ClientHeight - Pict.Height) / 2);
						}
						Canvas2.StretchDraw(R, Pict.Graphic);
						// Excluding the picture rectangle lets FillRect paint only the background
						// around it. Passing 0 to SelectClipRgn afterwards removes the clipping
						// for the drawing that follows.
						Windows.ExcludeClipRect(Canvas2.Handle, R.Left, R.Top, R.Right, R.Bottom);
						Canvas2.FillRect(ClientRect);
						Windows.SelectClipRgn(Canvas2.Handle, 0);
					}
				}
				finally
				{
					if (OldPalette != 0)
					{
						Windows.SelectPalette(Canvas2.Handle, OldPalette, true);
					}
					Pict.Free();
				}
			}
			else
			{
				// Caption shown when no picture is loaded: the field's display label, or the
				// control's name when there is no field, in parentheses and centred. For example,
				// text 40x13 in a 105x105 area starts at (32, 46) after integer division.
				Canvas2.Font = Font;
				string S;
				if (FDataLink.Field != null)
				{
					S = FDataLink.Field.DisplayLabel;
				}
				else
				{
					S = Name;
				}
				S = "(" + S + ")";
				TSize Size;
				Size = Canvas2.TextExtent(S);
				TRect R;
				R = ClientRect;
				Canvas2.TextRect(R, (R.Right - Size.cx) / 2, (R.Bottom - Size.cy) / 2, S);
			}
			TCustomForm ParentForm;
			ParentForm = Forms.GetParentForm(this, true);
			// The frame is drawn only when this control is the active control of its parent form,
			// and never at design time or in paint-copy state.
			if (((ParentForm != null) && (object.Equals(ParentForm.ActiveControl, this))) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0))
			{
				if ((ControlState & TControlState.csPaintCopy) == 0)
				{
					Canvas2.Brush.Color = Graphics.clWindowFrame;
					Canvas2.FrameRect(ClientRect);
				}
			}
		}
		
		/// <summary>
		/// Starts with a 105x105 size, a single border, AutoDisplay and Center on, and a tab stop.
		/// The picture's change event and the data link's data-change and update events are all
		/// wired to this instance.
		/// </summary>
		public TDBImage(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			ControlStyle = ControlStyle | TControlStyle.csOpaque | TControlStyle.csReplicatable | TControlStyle.csNeedsBorderPaint;
			if (!Controls.NewStyleControls)
			{
				ControlStyle |= TControlStyle.csFramed;
			}
			Width = 105;
			Height = 105;
			TabStop = true;
			ParentColor = false;
			FPicture = new TPicture();
			FPicture.OnChange = new TNotifyEvent(PictureChanged);
			FBorderStyle = TBorderStyle.bsSingle;
			FAutoDisplay = true;
			FCenter = true;
			FDataLink = new TFieldDataLink();
			FDataLink.Control = this;
			FDataLink.set_OnDataChange(new TNotifyEvent(DataChange));
			FDataLink.set_OnUpdateData(new TNotifyEvent(UpdateData));
		}
		
		/// <summary>
		/// Disposed_ makes a repeat call do nothing. The picture and the data link are freed and
		/// set to null before the base destroy runs.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				object PictureObject = FPicture;
				SysUtils.FreeAndNil(ref PictureObject);
				FPicture = PictureObject as TPicture;
				object DataLinkObject = FDataLink;
				SysUtils.FreeAndNil(ref DataLinkObject);
				FDataLink = DataLinkObject as TFieldDataLink;
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		public void CopyToClipboard()
		{
			if (Picture.Graphic != null)
			{
				Clipbrd.Clipboard().Assign(Picture);
			}
		}
		
		/// <summary>
		/// Acts only when a graphic exists and the data link can enter edit mode. Clearing the
		/// graphic after the copy goes through PictureChanged, which marks the record as modified
		/// once a picture has been loaded.
		/// </summary>
		public void CutToClipboard()
		{
			if ((Picture.Graphic != null) && (FDataLink.Edit()))
			{
				CopyToClipboard();
				Picture.Graphic = (TGraphic)null;
			}
		}
		
		/// <summary>
		/// The base handling is tried first. The data link gets the action only if the base did not
		/// handle it and the link still exists.
		/// </summary>
		public override bool ExecuteAction(TBasicAction Action)
		{
			return (base.ExecuteAction(Action)) || ((FDataLink != null) && (FDataLink.ExecuteAction(Action)));
		}
		
		/// <summary>
		/// Does nothing once a picture is loaded. A field that exists but is not a blob leaves both
		/// the picture and the flag unchanged.
		/// </summary>
		public void LoadPicture()
		{
			if (!FPictureLoaded)
			{
				if ((FDataLink.Field == null) || (FDataLink.Field.IsBlob()))
				{
					Picture.Assign(FDataLink.Field);
				}
			}
		}
		
		/// <summary>
		/// Pastes only when the clipboard holds a bitmap and the data link can enter edit mode. The
		/// bitmap is assigned into Picture.Bitmap.
		/// </summary>
		public void PasteFromClipboard()
		{
			if ((Clipbrd.Clipboard().HasFormat(Windows.CF_BITMAP)) && (FDataLink.Edit()))
			{
				Picture.Bitmap.Assign(Clipbrd.Clipboard());
			}
		}
		
		/// <summary>
		/// Same order as ExecuteAction: the base is tried first, then the data link if it still
		/// exists.
		/// </summary>
		public override bool UpdateAction(TBasicAction Action)
		{
			return (base.UpdateAction(Action)) || ((FDataLink != null) && (FDataLink.UpdateAction(Action)));
		}
		
		[System.ComponentModel.Browsable(false)]
		public TField Field
		{
			get
			{
				return GetField();
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TPicture Picture
		{
			get
			{
				return FPicture;
			}
			set
			{
				SetPicture(value);
			}
		}
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short) 0)]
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
		
		/// <summary>
		/// This get_, set_ and stored_ group, and the ones like it below, only republish the
		/// matching inherited member through the base class.
		/// </summary>
		public new TAnchors get_Anchors()
		{
			return base.Anchors;
		}
		
		public new void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}
		
		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		
		[System.ComponentModel.DefaultValue((short) -1), System.ComponentModel.Browsable(true)]
		public bool AutoDisplay
		{
			get
			{
				return FAutoDisplay;
			}
			set
			{
				SetAutoDisplay(value);
			}
		}
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short) 1)]
		public TBorderStyle BorderStyle
		{
			get
			{
				return FBorderStyle;
			}
			set
			{
				SetBorderStyle(value);
			}
		}
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(unchecked((short) -1))]
		public bool Center
		{
			get
			{
				return FCenter;
			}
			set
			{
				SetCenter(value);
			}
		}
		
		public new TColor get_Color()
		{
			return base.Color;
		}
		
		public new void set_Color(TColor Value)
		{
			base.Color = Value;
		}
		
		public new bool stored_Color()
		{
			return base.stored_Color();
		}
		
		[System.ComponentModel.Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}
			[param: In]
			set
			{
				base.Constraints = value;
			}
		}
		
		public new bool get_Ctl3D()
		{
			return base.Ctl3D;
		}
		
		public new void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}
		
		public new bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}
		
		/// <summary>
		/// Stored in the data link, which resolves the name to Field.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public string DataField
		{
			get
			{
				return GetDataField();
			}
			[param: In]
			set
			{
				SetDataField(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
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
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short) -12)]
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
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short) 0)]
		public new TDragKind DragKind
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
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short) 0)]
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
		
		public new bool get_Enabled()
		{
			return base.Enabled;
		}
		
		public new void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		
		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		
		public new TFont get_Font()
		{
			return base.Font;
		}
		
		public new void set_Font(TFont Value)
		{
			base.Font = Value;
		}
		
		public new bool stored_Font()
		{
			return base.stored_Font();
		}
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short) 0)]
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
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(unchecked((short) -1))]
		public new bool ParentCtl3D
		{
			get
			{
				return base.ParentCtl3D;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(unchecked((short) -1))]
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
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(unchecked((short) -1))]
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
		
		[System.ComponentModel.Browsable(true)]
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
		
		[System.ComponentModel.DefaultValue((short) 0), System.ComponentModel.Browsable(true)]
		public bool ReadOnly
		{
			get
			{
				return GetReadOnly();
			}
			set
			{
				SetReadOnly(value);
			}
		}
		
		/// <summary>
		/// Only paint-copy drawing reads this value, so setting it does not trigger a repaint.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(unchecked((short) -1))]
		public bool QuickDraw
		{
			get
			{
				return FQuickDraw;
			}
			set
			{
				FQuickDraw = value;
			}
		}
		
		public new bool get_ShowHint()
		{
			return base.ShowHint;
		}
		
		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		
		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		
		[System.ComponentModel.DefaultValue((short) 0), System.ComponentModel.Browsable(true)]
		public bool Stretch
		{
			get
			{
				return FStretch;
			}
			set
			{
				SetStretch(value);
			}
		}
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(unchecked((short) -1))]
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
		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(unchecked((short) -1))]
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
		
		public new bool get_Visible()
		{
			return base.Visible;
		}
		
		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}
		
		/// <summary>
		/// The event accessors below are marked Synchronized, so each call holds a lock on the
		/// instance while it reads or writes the inherited handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TContextPopupEvent get_OnContextPopup()
		{
			return base.OnContextPopup;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.OnContextPopup = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragDropEvent get_OnDragDrop()
		{
			return base.OnDragDrop;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragOverEvent get_OnDragOver()
		{
			return base.OnDragOver;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDock()
		{
			return base.OnEndDock;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(TEndDragEvent Value)
		{
			base.OnEndDock = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDrag()
		{
			return base.OnEndDrag;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnEnter()
		{
			return base.OnEnter;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEnter(TNotifyEvent Value)
		{
			base.OnEnter = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnExit()
		{
			return base.OnExit;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExit(TNotifyEvent Value)
		{
			base.OnExit = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyEvent get_OnKeyDown()
		{
			return base.OnKeyDown;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyDown(TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyPressEvent get_OnKeyPress()
		{
			return base.OnKeyPress;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.OnKeyPress = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyEvent get_OnKeyUp()
		{
			return base.OnKeyUp;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyUp(TKeyEvent Value)
		{
			base.OnKeyUp = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseActivateEvent get_OnMouseActivate()
		{
			return base.OnMouseActivate;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.OnMouseActivate = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDockEvent get_OnStartDock()
		{
			return base.OnStartDock;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(TStartDockEvent Value)
		{
			base.OnStartDock = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDragEvent get_OnStartDrag()
		{
			return base.OnStartDrag;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(TStartDragEvent Value)
		{
			base.OnStartDrag = Value;
		}
		
		/// <summary>
		/// Forces the class constructor of Units.DBCtrls to run before TDBImage is first used.
		/// </summary>
		static TDBImage()
		{
			RuntimeHelpers.RunClassConstructor(typeof (Units.DBCtrls).TypeHandle);
		}
	}
}
