// Stand-in for the `Elrevia.Vcl` Controls unit: TControl, TWinControl, TCustomControl and TGraphicControl as plain objects that keep their properties, parent/child tree, focus and events and dispatch messages to their message methods. No window is created and nothing is drawn: `Elrevia.Vcl` does that through user32/gdi32, which do not exist here; a window handle is a number the control hands out.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	public enum TAlign { alNone }

	[Flags]
	public enum TAnchors { akLeft = 1, akTop = 2 }

	public enum TAlignment { taLeftJustify, taRightJustify, taCenter }

	public enum TBiDiMode { bdLeftToRight, bdRightToLeft, bdRightToLeftNoAlign }

	public enum TCursor : short { crDefault = 0, crHourGlass = -11, crDrag = -12, crSQLWait = -17 }

	public enum TDragMode { dmManual }

	public enum TDragKind { dkDrag }

	public enum TDragState { }

	public enum TMouseButton { mbLeft }

	public enum TMouseActivate { }

	[Flags]
	public enum TShiftState { ssShift = 1, ssAlt = 2, ssCtrl = 4, ssDouble = 64 }

	[Flags]
	public enum TControlStyle
	{
		csAcceptsControls = 1 << 0, csCaptureMouse = 1 << 1, csClickEvents = 1 << 3, csFramed = 1 << 4,
		csSetCaption = 1 << 5, csOpaque = 1 << 6, csDoubleClicks = 1 << 7, csNoDesignVisible = 1 << 10,
		csReplicatable = 1 << 11,
		csNeedsBorderPaint = 1 << 17
	}

	[Flags]
	public enum TControlState
	{
		csLButtonDown = 1 << 0,
		csCreating = 1 << 6, csPaintCopy = 1 << 7, csCustomPaint = 1 << 8
	}

	public enum TBorderStyle { bsNone, bsSingle }

	public enum TBevelCut { bvNone, bvLowered, bvRaised }

	public enum TBevelKind { bkNone }

	[Flags]
	public enum TBevelEdges { beLeft = 1, beTop = 2, beRight = 4, beBottom = 8 }

	public enum TImeMode { imDisable, imClose, imOpen, imDontCare }

	/// <summary>The width of a bevel, in pixels.</summary>
	public struct TBevelWidth
	{
		private readonly int value;

		private TBevelWidth(int value) { this.value = value; }

		public static implicit operator TBevelWidth(int value) { return new TBevelWidth(value); }
		public static implicit operator int(TBevelWidth value) { return value.value; }
	}

	/// <summary>A position in the tab order (-1 for none).</summary>
	public struct TTabOrder
	{
		private readonly short value;

		private TTabOrder(short value) { this.value = value; }

		public static implicit operator TTabOrder(int value) { return new TTabOrder((short)value); }
		public static implicit operator int(TTabOrder value) { return value.value; }
	}

	/// <summary>Marks a string property that names an input method editor.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class TImeNameAttribute : Attribute { }

	/// <summary>Marks a string property that is a caption.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class TCaptionAttribute : Attribute { }

	/// <summary>Marks an integer that is a palette handle.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HPALETTEAttribute : Attribute { }

	public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);

	public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);

	public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);

	public delegate void TKeyPressEvent(object Sender, ref char Key);

	public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);

	public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);

	public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);

	public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);

	public delegate void TStartDockEvent(object Sender, ref TDragDockObject DragObject);

	public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);

	public delegate void TMouseActivateEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest, ref TMouseActivate MouseActivate);

	/// <summary>A window procedure.</summary>
	public delegate void TWndMethod(ref TMessage Message);

	/// <summary>What is being dragged.</summary>
	public class TDragObject : TPersistent
	{
	}

	public class TDragDockObject : TDragObject
	{
	}

	/// <summary>A pop-up menu a control shows on right click.</summary>
	public class TPopupMenu : TComponent
	{
		public TPopupMenu(Component AOwner) : base(AOwner) { }
	}

	/// <summary>The size limits of a control (0 for none).</summary>
	public class TSizeConstraints : TPersistent
	{
		public TSizeConstraints(TControl Control) { this.Control = Control; }

		public TControl Control { get; private set; }
		public int MaxHeight { get; set; }
		public int MaxWidth { get; set; }
		public int MinHeight { get; set; }
		public int MinWidth { get; set; }

		public override void Assign(TPersistent Source)
		{
			TSizeConstraints source = Source as TSizeConstraints;
			if (source == null)
			{
				base.Assign(Source);
				return;
			}
			MaxHeight = source.MaxHeight;
			MaxWidth = source.MaxWidth;
			MinHeight = source.MinHeight;
			MinWidth = source.MinWidth;
		}
	}

	/// <summary>A window handle and the window procedure instance it was created with.</summary>
	public class THwndWrapper
	{
		[HWND]
		public uint Handle;

		public IntPtr FObjInstance;
	}

	/// <summary>What a control offers to code that only knows it as a control.</summary>
	public interface IControl
	{
		TFont GetFont();
		string GetText();
	}

	/// <summary>What a windowed control offers to code that only knows it as one.</summary>
	public interface IWinControl : IControl
	{
		void CreateParams(ref TCreateParams Params);
	}

	/// <summary>
	/// The base of all controls: position and size, parent, visibility, font, color, text and the
	/// mouse events. Messages reach the control's methods marked [MessageMethod(n)] through
	/// WndProc and Dispatch; DefaultHandler takes the rest.
	/// </summary>
	public class TControl : TComponent, IControl
	{
		internal TWinControl FParent;
		private int FLeft;
		private int FTop;
		private int FWidth;
		private int FHeight;
		private bool FVisible = true;
		private bool FEnabled = true;
		private TColor FColor = (TColor)Graphics.clWindow;
		private bool FParentColor = true;
		private TFont FFont;
		private bool FParentFont = true;
		private bool FShowHint;
		private bool FParentShowHint = true;
		private string FText = "";
		private TAlign FAlign;
		private TAnchors FAnchors = TAnchors.akLeft | TAnchors.akTop;
		private TBiDiMode FBiDiMode;
		private bool FParentBiDiMode = true;
		private TCursor FDragCursor = TCursor.crDrag;
		private TDragKind FDragKind;
		private TDragMode FDragMode;
		private TSizeConstraints FConstraints;
		private TPopupMenu FPopupMenu;
		internal bool FAutoSize;
		private bool FMouseCapture;
		private bool FTransparent;

		public TControlStyle ControlStyle;
		public TControlState ControlState;

		public TNotifyEvent OnClick;
		public TNotifyEvent OnDblClick;
		public TMouseEvent OnMouseDown;
		public TMouseMoveEvent OnMouseMove;
		public TMouseEvent OnMouseUp;
		public TDragDropEvent OnDragDrop;
		public TDragOverEvent OnDragOver;
		public TEndDragEvent OnEndDrag;
		public TEndDragEvent OnEndDock;
		public TStartDragEvent OnStartDrag;
		public TStartDockEvent OnStartDock;
		public TContextPopupEvent OnContextPopup;
		public TMouseActivateEvent OnMouseActivate;
		public TNotifyEvent OnResize;

		public TControl(Component AOwner) : base(AOwner)
		{
			FFont = new TFont();
			FFont.OnChange = FontChanged;
			FConstraints = new TSizeConstraints(this);
			ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
		}

		private void FontChanged(object Sender)
		{
			FParentFont = false;
			Perform(Controls.CM_FONTCHANGED, 0, 0);
		}

		// ---- tree and geometry ----

		public TWinControl Parent
		{
			get { return FParent; }
			set { SetParent(value); }
		}

		protected internal virtual void SetParent(TWinControl AParent)
		{
			if (FParent == AParent)
				return;
			if (AParent == this)
				throw new EInvalidOperation("A control cannot be its own parent");
			if (FParent != null)
				FParent.RemoveControl(this);
			if (AParent != null)
			{
				AParent.InsertControl(this);
				if (FParentFont)
					FFont.Assign(AParent.Font);
				if (FParentColor)
					FColor = AParent.Color;
			}
		}

		/// <summary>Sets the initial size in a constructor, without calling the virtual SetBounds.</summary>
		internal void InitSize(int AWidth, int AHeight)
		{
			FWidth = AWidth;
			FHeight = AHeight;
		}

		public int Left { get { return FLeft; } set { SetBounds(value, FTop, FWidth, FHeight); } }
		public int Top { get { return FTop; } set { SetBounds(FLeft, value, FWidth, FHeight); } }
		public int Width { get { return FWidth; } set { SetBounds(FLeft, FTop, value, FHeight); } }
		public int Height { get { return FHeight; } set { SetBounds(FLeft, FTop, FWidth, value); } }

		public TRect BoundsRect
		{
			get { return new TRect(FLeft, FTop, FLeft + FWidth, FTop + FHeight); }
			set { SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top); }
		}

		/// <summary>
		/// Size constraints are ignored, and the control is invalidated even when the bounds stay
		/// the same. The VCL's SetBounds first fits the size to Constraints and does nothing if the
		/// bounds are unchanged.
		/// </summary>
		public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			bool resized = AWidth != FWidth || AHeight != FHeight;
			FLeft = ALeft;
			FTop = ATop;
			FWidth = AWidth;
			FHeight = AHeight;
			if (resized)
			{
				Perform(Messages.WM_SIZE, 0, (AWidth & 0xFFFF) | (AHeight << 16));
				if (OnResize != null)
					OnResize(this);
			}
			Invalidate();
		}

		public virtual TRect ClientRect { get { return new TRect(0, 0, ClientWidth, ClientHeight); } }
		public virtual int ClientWidth { get { return FWidth; } set { Width = value; } }
		public virtual int ClientHeight { get { return FHeight; } set { Height = value; } }

		/// <summary>The offset of the client area from the screen origin (the parents' positions).</summary>
		protected internal TPoint GetClientOrigin()
		{
			// Only each parent's Left and Top are added, with no borders or caption counted; in
			// the VCL a windowed parent's client origin comes from its system window.
			TPoint result = new TPoint(FLeft, FTop);
			for (TWinControl parent = FParent; parent != null; parent = parent.FParent)
			{
				result.X += parent.Left;
				result.Y += parent.Top;
			}
			return result;
		}

		public TPoint ClientToScreen(TPoint Point)
		{
			TPoint origin = GetClientOrigin();
			return new TPoint(Point.X + origin.X, Point.Y + origin.Y);
		}

		public TPoint ScreenToClient(TPoint Point)
		{
			TPoint origin = GetClientOrigin();
			return new TPoint(Point.X - origin.X, Point.Y - origin.Y);
		}

		public TSizeConstraints Constraints { get { return FConstraints; } set { FConstraints.Assign(value); } }
		public TAlign Align { get { return FAlign; } set { FAlign = value; } }
		public TAnchors Anchors { get { return FAnchors; } set { FAnchors = value; } }
		public bool stored_Anchors() { return FAnchors != (TAnchors.akLeft | TAnchors.akTop); }

		public bool AutoSize { get { return FAutoSize; } set { SetAutoSize(value); } }

		protected internal virtual void SetAutoSize(bool Value)
		{
			FAutoSize = Value;
		}

		// ---- appearance ----

		public bool Visible
		{
			get { return FVisible; }
			set
			{
				if (FVisible != value)
				{
					FVisible = value;
					Perform(Controls.CM_VISIBLECHANGED, value ? 1 : 0, 0);
				}
			}
		}

		public bool stored_Visible() { return !FVisible; }

		public virtual bool Enabled
		{
			get { return FEnabled; }
			set
			{
				if (FEnabled != value)
				{
					FEnabled = value;
					Perform(Controls.CM_ENABLEDCHANGED, 0, 0);
				}
			}
		}

		public bool stored_Enabled() { return !FEnabled; }

		/// <summary>Whether OnClick is written to the form file (always: no action supplies it here).</summary>
		public bool stored_OnClick() { return true; }

		public TColor Color
		{
			get { return FColor; }
			set
			{
				if (FColor != value)
				{
					FColor = value;
					FParentColor = false;
					Perform(Controls.CM_COLORCHANGED, 0, 0);
				}
			}
		}

		public bool stored_Color() { return !FParentColor; }

		public bool ParentColor
		{
			get { return FParentColor; }
			set
			{
				FParentColor = value;
				if (value && FParent != null)
				{
					FColor = FParent.Color;
					Perform(Controls.CM_COLORCHANGED, 0, 0);
				}
			}
		}

		public TFont Font { get { return FFont; } set { FFont.Assign(value); } }
		public bool stored_Font() { return !FParentFont; }

		public TFont GetFont() { return FFont; }

		public bool ParentFont
		{
			get { return FParentFont; }
			set
			{
				FParentFont = value;
				if (value && FParent != null)
				{
					FFont.Assign(FParent.Font);
					FParentFont = true;
				}
			}
		}

		public bool ShowHint { get { return FShowHint; } set { FShowHint = value; FParentShowHint = false; } }
		public bool stored_ShowHint() { return !FParentShowHint; }
		public bool ParentShowHint { get { return FParentShowHint; } set { FParentShowHint = value; } }

		public TBiDiMode BiDiMode
		{
			get { return FBiDiMode; }
			set
			{
				if (FBiDiMode != value)
				{
					FBiDiMode = value;
					FParentBiDiMode = false;
					Perform(Controls.CM_BIDIMODECHANGED, 0, 0);
				}
			}
		}

		public bool stored_BiDiMode() { return !FParentBiDiMode; }
		public bool ParentBiDiMode { get { return FParentBiDiMode; } set { FParentBiDiMode = value; } }

		/// <summary>
		/// These checks go by BiDiMode alone; the VCL's also require a right-to-left system locale
		/// (SysLocale.MiddleEast).
		/// </summary>
		public bool IsRightToLeft() { return FBiDiMode != TBiDiMode.bdLeftToRight; }
		public virtual bool UseRightToLeftAlignment() { return FBiDiMode == TBiDiMode.bdRightToLeft; }
		public virtual bool UseRightToLeftReading() { return FBiDiMode != TBiDiMode.bdLeftToRight; }
		public virtual bool UseRightToLeftScrollBar() { return FBiDiMode == TBiDiMode.bdRightToLeft || FBiDiMode == TBiDiMode.bdRightToLeftNoAlign; }

		public TCursor DragCursor { get { return FDragCursor; } set { FDragCursor = value; } }
		public TDragKind DragKind { get { return FDragKind; } set { FDragKind = value; } }
		public virtual TDragMode DragMode { get { return FDragMode; } set { FDragMode = value; } }
		public TPopupMenu PopupMenu { get { return FPopupMenu; } set { FPopupMenu = value; } }
		public bool Transparent { get { return FTransparent; } set { FTransparent = value; Invalidate(); } }
		public bool stored_Transparent() { return FTransparent; }

		/// <summary>The control's text (its caption).</summary>
		public string Text { get { return GetText(); } set { SetText(value); } }
		public string Caption { get { return GetText(); } set { SetText(value); } }

		public virtual string GetText() { return FText; }

		protected internal virtual void SetText(string Value)
		{
			if ((FText ?? "") != (Value ?? ""))
			{
				FText = Value ?? "";
				Perform(Controls.CM_TEXTCHANGED, 0, 0);
			}
		}

		public bool MouseCapture { get { return FMouseCapture; } set { FMouseCapture = value; } }

		// ---- painting ----

		public virtual void Invalidate() { }
		public virtual void Update() { }
		public virtual void Repaint() { Invalidate(); Update(); }
		public void Refresh() { Repaint(); }

		/// <summary>The palette the control draws with (0 for none).</summary>
		[return: HPALETTE]
		protected internal virtual uint GetPalette() { return 0; }

		// ---- events ----

		protected internal virtual void Click()
		{
			if (OnClick != null)
				OnClick(this);
		}

		protected internal virtual void DblClick()
		{
			if (OnDblClick != null)
				OnDblClick(this);
		}

		protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (OnMouseDown != null)
				OnMouseDown(this, Button, Shift, X, Y);
		}

		protected internal virtual void MouseMove(TShiftState Shift, int X, int Y)
		{
			if (OnMouseMove != null)
				OnMouseMove(this, Shift, X, Y);
		}

		protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (OnMouseUp != null)
				OnMouseUp(this, Button, Shift, X, Y);
		}

		public virtual bool ExecuteAction(TBasicAction Action) { return false; }
		public virtual bool UpdateAction(TBasicAction Action) { return false; }

		// ---- streaming ----

		public virtual void GetChildren(TGetChildProc Proc, Component Root) { }
		protected internal virtual Component GetChildParent() { return this; }
		protected internal virtual void ReadState(TReader Reader) { }

		// ---- messages ----

		/// <summary>Sends a message to the control and returns its result.</summary>
		public int Perform(uint Msg, int WParam, int LParam)
		{
			return Perform(unchecked((int)Msg), WParam, LParam);
		}

		public int Perform(int Msg, int WParam, int LParam)
		{
			// The message goes straight to WndProc; the VCL sends it through the replaceable
			// WindowProc property, which this stub does not have.
			TMessage message = new TMessage(Msg, WParam, LParam);
			WndProc(ref message);
			return message.Result;
		}

		protected internal virtual void WndProc(ref TMessage Message)
		{
			switch (Message.Msg)
			{
				case Messages.WM_LBUTTONDOWN:
					ControlState |= TControlState.csLButtonDown;
					break;
				// No button-up message method is declared here, so messages never lead to Click;
				// the VCL's WMLButtonUp calls Click when the press began on the control and ended
				// inside it.
				case Messages.WM_LBUTTONUP:
					ControlState &= ~TControlState.csLButtonDown;
					break;
			}
			Dispatch(ref Message);
		}

		/// <summary>
		/// Calls the method marked [MessageMethod(Message.Msg)] of the control's class (the most
		/// derived one), giving it a view of the message of the type it takes; DefaultHandler takes
		/// a message no method handles.
		/// </summary>
		public void Dispatch(ref TMessage Message)
		{
			MethodInfo method = FindMessageMethod(GetType(), Message.Msg);
			if (method == null)
			{
				object boxed = Message;
				DefaultHandler(ref boxed);
				Message = boxed as TMessage ?? Message;
				return;
			}
			Type viewType = method.GetParameters()[0].ParameterType.GetElementType();
			TMessage view = (TMessage)typeof(TMessage).GetMethod("View").MakeGenericMethod(viewType).Invoke(null, new object[] { Message });
			object[] args = { view };
			method.Invoke(this, args);
			view = (TMessage)args[0];
			Message.Result = view.Result;
		}

		private static readonly Dictionary<Type, Dictionary<int, MethodInfo>> messageMethods = new Dictionary<Type, Dictionary<int, MethodInfo>>();

		private static MethodInfo FindMessageMethod(Type type, int Msg)
		{
			Dictionary<int, MethodInfo> table;
			lock (messageMethods)
			{
				if (!messageMethods.TryGetValue(type, out table))
				{
					table = new Dictionary<int, MethodInfo>();
					for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
					{
						foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object[] marks = m.GetCustomAttributes(typeof(MessageMethodAttribute), false);
							ParameterInfo[] parameters = m.GetParameters();
							if (marks.Length == 0 || parameters.Length != 1 || !parameters[0].ParameterType.IsByRef)
								continue;
							Type viewType = parameters[0].ParameterType.GetElementType();
							if (!typeof(TMessage).IsAssignableFrom(viewType))
								continue;
							int id = ((MessageMethodAttribute)marks[0]).MessageId;
							if (!table.ContainsKey(id))
								table[id] = m;
						}
					}
					messageMethods[type] = table;
				}
			}
			MethodInfo result;
			return table.TryGetValue(Msg, out result) ? result : null;
		}

		/// <summary>Handles a message no message method takes: nothing to do without a window.</summary>
		public virtual void DefaultHandler(ref object Message)
		{
		}

		[MessageMethod(Messages.WM_LBUTTONDOWN)]
		public void WMLButtonDown(ref TWMMouse Message)
		{
			// Shift is always empty and the mouse is never captured here; the VCL builds Shift
			// from the message's key flags and sets MouseCapture when csCaptureMouse is in
			// ControlStyle.
			MouseDown(TMouseButton.mbLeft, (TShiftState)0, Message.XPos, Message.YPos);
		}

		[MessageMethod(Messages.WM_LBUTTONDBLCLK)]
		public void WMLButtonDblClk(ref TWMMouse Message)
		{
			if ((ControlStyle & TControlStyle.csDoubleClicks) != 0)
				DblClick();
		}

		[MessageMethod(Messages.WM_CANCELMODE)]
		public void WMCancelMode(ref TWMNoParams Message)
		{
			MouseCapture = false;
		}

		[MessageMethod(Controls.CM_FONTCHANGED)]
		public void CMFontChanged(ref TMessage Message)
		{
			Invalidate();
		}

		[MessageMethod(Controls.CM_COLORCHANGED)]
		public void CMColorChanged(ref TMessage Message)
		{
			Invalidate();
		}

		[MessageMethod(Controls.CM_TEXTCHANGED)]
		public void CMTextChanged(ref TMessage Message)
		{
			Invalidate();
		}

		[MessageMethod(Controls.CM_BIDIMODECHANGED)]
		public void CMBiDiModeChanged(ref TMessage Message)
		{
			Invalidate();
		}

		[MessageMethod(Controls.CM_MOUSEENTER)]
		public void CMMouseEnter(ref TMessage Message)
		{
		}

		[MessageMethod(Controls.CM_MOUSELEAVE)]
		public void CMMouseLeave(ref TMessage Message)
		{
		}

		public override void Destroy()
		{
			SetParent(null);
			base.Destroy();
		}
	}

	/// <summary>
	/// A control that can hold other controls, take the focus and receive keys. Its window is not
	/// created here: Handle hands out a number once CreateWnd (with CreateParams) has run.
	/// </summary>
	public class TWinControl : TControl, IWinControl
	{
		private readonly List<TControl> FControls = new List<TControl>();
		private uint FHandle;
		private static uint nextHandle = 0x10000;
		private TTabOrder FTabOrder = -1;
		private bool FTabStop;
		private bool FCtl3D = true;
		private bool FParentCtl3D = true;
		private TBevelEdges FBevelEdges = TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom;
		private TBevelCut FBevelInner = TBevelCut.bvRaised;
		private TBevelCut FBevelOuter = TBevelCut.bvLowered;
		private TBevelKind FBevelKind;
		private TBevelWidth FBevelWidth = 1;
		private TImeMode FImeMode = TImeMode.imDontCare;
		private string FImeName = "";

		public TNotifyEvent OnEnter;
		public TNotifyEvent OnExit;
		public TKeyEvent OnKeyDown;
		public TKeyPressEvent OnKeyPress;
		public TKeyEvent OnKeyUp;

		public TWinControl(Component AOwner) : base(AOwner)
		{
		}

		// ---- children ----

		public int ControlCount { get { return FControls.Count; } }
		public TControl get_Controls(int Index) { return FControls[Index]; }

		internal void InsertControl(TControl AControl)
		{
			FControls.Add(AControl);
			AControl.FParent = this;
		}

		internal void RemoveControl(TControl AControl)
		{
			FControls.Remove(AControl);
			AControl.FParent = null;
		}

		public bool ContainsControl(TControl Control)
		{
			for (TControl c = Control; c != null; c = c.Parent)
				if (c == this)
					return true;
			return false;
		}

		public virtual void GetTabOrderList(TList List)
		{
			List<TWinControl> tabbed = new List<TWinControl>();
			foreach (TControl c in FControls)
			{
				TWinControl w = c as TWinControl;
				if (w != null)
					tabbed.Add(w);
			}
			tabbed.Sort((a, b) => ((int)a.FTabOrder).CompareTo((int)b.FTabOrder));
			foreach (TWinControl w in tabbed)
			{
				if (w.FTabStop)
					List.Add(w);
				w.GetTabOrderList(List);
			}
		}

		// ---- window ----

		[HWND]
		public uint Handle
		{
			get
			{
				HandleNeeded();
				return FHandle;
			}
		}

		public bool HandleAllocated() { return FHandle != 0; }

		public void HandleNeeded()
		{
			if (FHandle == 0)
				CreateHandle();
		}

		protected internal virtual void CreateHandle()
		{
			if (FHandle == 0)
				CreateWnd();
		}

		protected internal virtual void CreateParams(ref TCreateParams Params)
		{
			Params.Caption = GetText();
			Params.Style = 0x40000000 | 0x02000000;
			Params.X = Left;
			Params.Y = Top;
			Params.Width = Width;
			Params.Height = Height;
			Params.WndParent = Parent != null && Parent.HandleAllocated() ? Parent.Handle : 0;
			Params.WindowClass.style = 0x0008;
			Params.WinClassName = GetType().Name;
		}

		void IWinControl.CreateParams(ref TCreateParams Params) { CreateParams(ref Params); }

		/// <summary>Creates the window: here, takes the create parameters and a handle number.</summary>
		protected internal virtual void CreateWnd()
		{
			TCreateParams Params = new TCreateParams();
			ControlState |= TControlState.csCreating;
			try
			{
				// A handle is handed out even when the control has no parent window; in the VCL a
				// child control without one raises EInvalidOperation here.
				CreateParams(ref Params);
				FHandle = ++nextHandle;
				Controls.RegisterHandle(FHandle, this);
			}
			finally
			{
				ControlState &= ~TControlState.csCreating;
			}
		}

		protected internal virtual void DestroyWnd()
		{
			Controls.RegisterHandle(FHandle, null);
			FHandle = 0;
		}

		public void DestroyHandle()
		{
			foreach (TControl c in FControls)
			{
				TWinControl w = c as TWinControl;
				if (w != null)
					w.DestroyHandle();
			}
			if (FHandle != 0)
				DestroyWnd();
		}

		protected internal void RecreateWnd()
		{
			if (FHandle != 0)
			{
				DestroyHandle();
				CreateHandle();
			}
		}

		// ---- focus and keys ----

		private static TWinControl focused;

		public virtual bool Focused() { return focused == this; }

		public bool CanFocus()
		{
			for (TControl c = this; c != null; c = c.Parent)
				if (!c.Visible || !c.Enabled)
					return false;
			return true;
		}

		/// <summary>Moves the focus here: the previous control loses it (WM_KILLFOCUS, CM_EXIT) first.</summary>
		public virtual void SetFocus()
		{
			// Focus moves even to a hidden or disabled control or one outside any form; the VCL
			// goes through the parent form, which raises EInvalidOperation in those cases.
			if (focused == this)
				return;
			TWinControl previous = focused;
			focused = this;
			if (previous != null)
			{
				previous.Perform(Messages.WM_KILLFOCUS, 0, 0);
				previous.Perform(Controls.CM_EXIT, 0, 0);
			}
			Perform(Messages.WM_SETFOCUS, 0, 0);
			Perform(Controls.CM_ENTER, 0, 0);
		}

		/// <summary>The next control in tab order after CurControl (wrapping), or null.</summary>
		public TWinControl FindNextControl(TWinControl CurControl, bool GoForward, bool CheckTabStop, bool CheckParent)
		{
			TList list = new TList();
			GetTabOrderList(list);
			if (list.Count == 0)
				return null;
			int start = CurControl == null ? -1 : list.IndexOf(CurControl);
			if (start < 0)
				start = GoForward ? list.Count - 1 : 0;
			int i = start;
			do
			{
				i = GoForward ? (i + 1) % list.Count : (i - 1 + list.Count) % list.Count;
				TWinControl candidate = (TWinControl)list.get_Items(i);
				if (candidate != CurControl && candidate.CanFocus() && (!CheckTabStop || candidate.TabStop) && (!CheckParent || candidate.Parent == this))
					return candidate;
			}
			while (i != start);
			return null;
		}

		/// <summary>Renumbers the children's tab orders to be consecutive.</summary>
		public void FixupTabList()
		{
			List<TWinControl> tabbed = new List<TWinControl>();
			foreach (TControl c in FControls)
			{
				TWinControl w = c as TWinControl;
				if (w != null)
					tabbed.Add(w);
			}
			tabbed.Sort((a, b) => ((int)a.FTabOrder).CompareTo((int)b.FTabOrder));
			for (int i = 0; i < tabbed.Count; i++)
				tabbed[i].FTabOrder = i;
		}

		/// <summary>Paints the control and its children onto DC at X, Y.</summary>
		public void PaintTo(uint DC, int X, int Y)
		{
			ControlState |= TControlState.csPaintCopy;
			try
			{
				PaintWindow(DC);
				foreach (TControl c in FControls)
				{
					TWinControl w = c as TWinControl;
					if (w != null && w.Visible)
						w.PaintTo(DC, X + w.Left, Y + w.Top);
				}
			}
			finally
			{
				ControlState &= ~TControlState.csPaintCopy;
			}
		}

		public TTabOrder TabOrder { get { return FTabOrder; } set { FTabOrder = value; } }
		public bool TabStop { get { return FTabStop; } set { FTabStop = value; } }

		protected internal virtual void DoEnter()
		{
			if (OnEnter != null)
				OnEnter(this);
		}

		protected internal virtual void DoExit()
		{
			if (OnExit != null)
				OnExit(this);
		}

		protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift)
		{
			if (OnKeyDown != null)
				OnKeyDown(this, ref Key, Shift);
		}

		protected internal virtual void KeyPress(ref char Key)
		{
			if (OnKeyPress != null)
				OnKeyPress(this, ref Key);
		}

		// ---- appearance ----

		public bool Ctl3D
		{
			get { return FCtl3D; }
			set
			{
				if (FCtl3D != value)
				{
					FCtl3D = value;
					FParentCtl3D = false;
					Perform(Controls.CM_CTL3DCHANGED, 0, 0);
				}
			}
		}

		public bool stored_Ctl3D() { return !FParentCtl3D; }
		public bool ParentCtl3D { get { return FParentCtl3D; } set { FParentCtl3D = value; } }
		public TBevelEdges BevelEdges { get { return FBevelEdges; } set { FBevelEdges = value; } }
		public TBevelCut BevelInner { get { return FBevelInner; } set { FBevelInner = value; } }
		public TBevelCut BevelOuter { get { return FBevelOuter; } set { FBevelOuter = value; } }
		public TBevelKind BevelKind { get { return FBevelKind; } set { FBevelKind = value; } }
		public TBevelWidth BevelWidth { get { return FBevelWidth; } set { FBevelWidth = value; } }
		public TImeMode ImeMode { get { return FImeMode; } set { FImeMode = value; } }
		[TImeName]
		public string ImeName { get { return FImeName; } set { FImeName = value ?? ""; } }

		public override void Invalidate()
		{
			foreach (TControl c in FControls)
				if (!(c is TWinControl))
					c.Invalidate();
		}

		// ---- painting ----

		/// <summary>Paints the control's own area on DC (windowed controls paint nothing here).</summary>
		protected internal virtual void PaintWindow(uint DC)
		{
		}

		/// <summary>Answers a paint message: paints the window and then the graphic children.</summary>
		public void PaintHandler(ref TWMPaint Message)
		{
			// Only PaintWindow runs, and graphic children are not painted here; the VCL's
			// PaintHandler paints them after PaintWindow.
			ControlState |= TControlState.csCustomPaint;
			try
			{
				PaintWindow(Message.DC);
			}
			finally
			{
				ControlState &= ~TControlState.csCustomPaint;
			}
		}

		[MessageMethod(Messages.WM_PAINT)]
		public void WMPaint(ref TWMPaint Message)
		{
			PaintHandler(ref Message);
		}

		[MessageMethod(Messages.WM_SIZE)]
		public void WMSize(ref TWMSize Message)
		{
		}

		[MessageMethod(Messages.WM_SETFOCUS)]
		public void WMSetFocus(ref TWMSetFocus Message)
		{
		}

		[MessageMethod(Messages.WM_KILLFOCUS)]
		public void WMKillFocus(ref TWMKillFocus Message)
		{
		}

		[MessageMethod(Controls.CM_ENTER)]
		public void CMEnter(ref TWMNoParams Message)
		{
			DoEnter();
		}

		[MessageMethod(Controls.CM_EXIT)]
		public void CMExit(ref TWMNoParams Message)
		{
			DoExit();
		}

		[MessageMethod(Controls.CM_CHILDKEY)]
		public void CMChildKey(ref TCMChildKey Message)
		{
		}

		[MessageMethod(Controls.CM_DIALOGKEY)]
		public void CMDialogKey(ref TWMKey Message)
		{
		}

		[MessageMethod(Controls.CM_CTL3DCHANGED)]
		public void CMCtl3DChanged(ref TMessage Message)
		{
			Invalidate();
		}

		public override void Destroy()
		{
			// Children are only detached here and stay alive; the VCL's TWinControl destructor
			// frees every child control.
			foreach (TControl c in FControls.ToArray())
				c.Parent = null;
			if (focused == this)
				focused = null;
			DestroyHandle();
			base.Destroy();
		}
	}

	/// <summary>A windowed control that paints itself on a canvas.</summary>
	public class TCustomControl : TWinControl
	{
		private TControlCanvas FCanvas;

		public TCustomControl(Component AOwner) : base(AOwner)
		{
			FCanvas = new TControlCanvas();
			FCanvas.Control = this;
		}

		public TCanvas Canvas { get { return FCanvas; } }

		protected internal virtual void Paint()
		{
		}

		protected internal override void PaintWindow(uint DC)
		{
			FCanvas.Lock();
			try
			{
				FCanvas.Handle = DC;
				try
				{
					Paint();
				}
				finally
				{
					FCanvas.Handle = 0;
				}
			}
			finally
			{
				FCanvas.Unlock();
			}
		}

		public override void Destroy()
		{
			FCanvas = null;
			base.Destroy();
		}
	}

	/// <summary>A control without a window that paints on its parent's canvas.</summary>
	public class TGraphicControl : TControl
	{
		private TControlCanvas FCanvas;

		public TGraphicControl(Component AOwner) : base(AOwner)
		{
			FCanvas = new TControlCanvas();
			FCanvas.Control = this;
		}

		public TCanvas Canvas { get { return FCanvas; } }
	}

	/// <summary>An invalid operation on a control (Controls unit EInvalidOperation).</summary>
	public class EInvalidOperation : Exception
	{
		public EInvalidOperation(string Message) : base(Message) { }
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>The Controls unit: the control message numbers and control helpers.</summary>
	public static class Controls
	{
		public const int CM_BASE = 0xB000;
		public const int CM_DIALOGKEY = CM_BASE + 5;
		public const int CM_ENTER = CM_BASE + 10;
		public const int CM_EXIT = CM_BASE + 11;
		public const int CM_COLORCHANGED = CM_BASE + 13;
		public const int CM_FONTCHANGED = CM_BASE + 14;
		public const int CM_CTL3DCHANGED = CM_BASE + 16;
		public const int CM_VISIBLECHANGED = CM_BASE + 18;
		public const int CM_MOUSEENTER = CM_BASE + 19;
		public const int CM_MOUSELEAVE = CM_BASE + 20;
		public const int CM_ENABLEDCHANGED = CM_BASE + 23;
		public const int CM_TEXTCHANGED = CM_BASE + 24;
		public const int CM_CHILDKEY = CM_BASE + 45;
		public const int CM_BIDIMODECHANGED = CM_BASE + 60;

		/// <summary>Whether the system draws the newer (3D) control style.</summary>
		public static bool NewStyleControls = true;

		/// <summary>Swaps left and right alignment (for right-to-left reading).</summary>
		public static void ChangeBiDiModeAlignment(ref TAlignment Alignment)
		{
			switch (Alignment)
			{
				case TAlignment.taLeftJustify:
					Alignment = TAlignment.taRightJustify;
					break;
				case TAlignment.taRightJustify:
					Alignment = TAlignment.taLeftJustify;
					break;
			}
		}

		private static readonly Dictionary<uint, WeakReference> byHandle = new Dictionary<uint, WeakReference>();

		internal static void RegisterHandle(uint Handle, TWinControl Control)
		{
			lock (byHandle)
			{
				if (Control == null)
					byHandle.Remove(Handle);
				else
					byHandle[Handle] = new WeakReference(Control);
			}
		}

		/// <summary>The control whose window is Handle, or null.</summary>
		public static TWinControl FindControl(uint Handle)
		{
			WeakReference reference;
			lock (byHandle)
			{
				if (!byHandle.TryGetValue(Handle, out reference))
					return null;
			}
			return reference.Target as TWinControl;
		}
	}
}
