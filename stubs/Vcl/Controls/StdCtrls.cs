// Stand-in for the VCL.NET StdCtrls and Mask units (Elrevia.Vcl): edits, masked edits, combo boxes, labels, buttons and group boxes as plain controls that keep their text, selection, items and flags. Nothing is drawn (no user32/gdi32 here).
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	public enum TEditCharCase { ecNormal, ecUpperCase, ecLowerCase }

	public enum TComboBoxStyle { csDropDown, csSimple }

	[Flags]
	public enum TOwnerDrawState { }

	public delegate void TDrawItemEvent(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State);

	public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);

	/// <summary>A single-line edit: its text, selection, length limit and read-only state.</summary>
	public class TCustomEdit : TWinControl
	{
		private int FMaxLength;
		private bool FReadOnly;
		private bool FAutoSelect = true;
		private TBorderStyle FBorderStyle = TBorderStyle.bsSingle;
		private TEditCharCase FCharCase;
		private char FPasswordChar;
		private bool FModified;
		private int FSelStart;
		private int FSelLength;

		public TNotifyEvent OnChange;

		public TCustomEdit(Component AOwner) : base(AOwner)
		{
			TabStop = true;
			ParentColor = false;
			InitSize(121, 21);
			FAutoSize = true;
		}

		public int MaxLength { get { return FMaxLength; } set { FMaxLength = value; } }
		public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }
		public bool AutoSelect { get { return FAutoSelect; } set { FAutoSelect = value; } }
		public TBorderStyle BorderStyle { get { return FBorderStyle; } set { FBorderStyle = value; } }
		public TEditCharCase CharCase { get { return FCharCase; } set { FCharCase = value; SetText(GetText()); } }
		public char PasswordChar { get { return FPasswordChar; } set { FPasswordChar = value; } }
		public bool Modified { get { return FModified; } set { FModified = value; } }

		public string SelText
		{
			get { return GetText().Substring(FSelStart, FSelLength); }
			set
			{
				string text = GetText();
				string insert = value ?? "";
				SetText(text.Substring(0, FSelStart) + insert + text.Substring(FSelStart + FSelLength));
				FSelStart += insert.Length;
				FSelLength = 0;
			}
		}

		protected internal override void SetText(string Value)
		{
			string text = Value ?? "";
			if (FCharCase == TEditCharCase.ecUpperCase)
				text = text.ToUpper();
			else if (FCharCase == TEditCharCase.ecLowerCase)
				text = text.ToLower();
			if (FMaxLength > 0 && text.Length > FMaxLength)
				text = text.Substring(0, FMaxLength);
			if (text != GetText())
			{
				base.SetText(text);
				FModified = false;
				FSelStart = Math.Min(FSelStart, text.Length);
				FSelLength = 0;
				Change();
			}
		}

		protected internal virtual void Change()
		{
			if (OnChange != null)
				OnChange(this);
		}

		public void SelectAll()
		{
			FSelStart = 0;
			FSelLength = GetText().Length;
		}

		public void Clear() { SetText(""); }
		public void ClearSelection() { SelText = ""; }

		[MessageMethod(Messages.WM_CUT)]
		public void WMCut(ref TMessage Message)
		{
			if (!FReadOnly)
				ClearSelection();
		}

		[MessageMethod(Messages.WM_PASTE)]
		public void WMPaste(ref TMessage Message)
		{
		}
	}

	public class TEdit : TCustomEdit
	{
		public TEdit(Component AOwner) : base(AOwner) { }
	}

	/// <summary>
	/// An edit with an input mask. The mask is kept; EditText is the text as edited (with the
	/// mask's literals), Text the text as stored.
	/// </summary>
	public class TCustomMaskEdit : TCustomEdit
	{
		private string FEditMask = "";

		public TCustomMaskEdit(Component AOwner) : base(AOwner) { }

		public string EditMask { get { return FEditMask; } set { FEditMask = value ?? ""; } }
		public bool IsMasked { get { return FEditMask.Length > 0; } }
		public string EditText { get { return GetText(); } set { SetText(value); } }

		/// <summary>Raises an error when the text does not fill the mask.</summary>
		public virtual void ValidateEdit()
		{
		}

		/// <summary>Puts the text back to its unedited value.</summary>
		protected internal virtual void Reset()
		{
			Modified = false;
		}

		/// <summary>Whether the text may be edited now.</summary>
		protected internal virtual bool EditCanModify() { return true; }

		/// <summary>Keeps the caret on an editable position of the mask.</summary>
		protected internal void CheckCursor()
		{
		}
	}

	/// <summary>A combo box: its items, the selected index, the style and the drop-down state.</summary>
	public class TCustomComboBox : TWinControl
	{
		private TStrings FItems = new TStringList();
		private int FItemIndex = -1;
		private TComboBoxStyle FStyle;
		private int FDropDownCount = 8;
		private int FItemHeight = 16;
		private bool FSorted;
		private bool FDroppedDown;
		private bool FAutoComplete = true;
		private bool FAutoDropDown;
		private TEditCharCase FCharCase;
		private uint FEditHandle;
		private uint FListHandle;

		public TNotifyEvent OnChange;
		public TNotifyEvent OnDropDown;
		public TDrawItemEvent OnDrawItem;
		public TMeasureItemEvent OnMeasureItem;

		public TCustomComboBox(Component AOwner) : base(AOwner)
		{
			TabStop = true;
			ParentColor = false;
			InitSize(145, 21);
		}

		public TStrings Items { get { return FItems; } set { SetItems(value); } }

		protected internal virtual void SetItems(TStrings Value)
		{
			FItems.Assign(Value);
		}

		public int ItemIndex
		{
			get { return FItemIndex; }
			set
			{
				FItemIndex = value >= 0 && value < FItems.Count ? value : -1;
				base.SetText(FItemIndex >= 0 ? FItems[FItemIndex] : "");
			}
		}

		public TComboBoxStyle Style { get { return FStyle; } set { SetStyle(value); } }

		protected internal virtual void SetStyle(TComboBoxStyle Value)
		{
			FStyle = Value;
			RecreateWnd();
		}

		public int DropDownCount { get { return FDropDownCount; } set { FDropDownCount = value; } }
		public int ItemHeight { get { return FItemHeight; } set { FItemHeight = value; } }
		public bool Sorted { get { return FSorted; } set { FSorted = value; } }
		public bool AutoComplete { get { return FAutoComplete; } set { FAutoComplete = value; } }
		public bool AutoDropDown { get { return FAutoDropDown; } set { FAutoDropDown = value; } }
		public TEditCharCase CharCase { get { return FCharCase; } set { FCharCase = value; } }

		public bool DroppedDown
		{
			get { return FDroppedDown; }
			set
			{
				if (FDroppedDown != value)
				{
					FDroppedDown = value;
					if (value)
						DropDown();
				}
			}
		}

		/// <summary>The window of the edit part (0 until the combo box has a window).</summary>
		[HWND]
		public uint EditHandle { get { return FEditHandle; } }

		[HWND]
		public uint ListHandle { get { return FListHandle; } }

		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			if (FStyle == TComboBoxStyle.csDropDown || FStyle == TComboBoxStyle.csSimple)
				FEditHandle = Handle + 1;
			FListHandle = Handle + 2;
		}

		protected internal override void DestroyWnd()
		{
			FEditHandle = 0;
			FListHandle = 0;
			base.DestroyWnd();
		}

		protected internal override void SetText(string Value)
		{
			string text = Value ?? "";
			if (text != GetText())
			{
				base.SetText(text);
				FItemIndex = FItems.IndexOf(text);
				Change();
			}
		}

		protected internal virtual void Change()
		{
			if (OnChange != null)
				OnChange(this);
		}

		protected internal virtual void DropDown()
		{
			if (OnDropDown != null)
				OnDropDown(this);
		}

		/// <summary>The window procedure of the edit and list parts.</summary>
		protected internal virtual void ComboWndProc(ref TMessage Message, uint ComboWnd, IntPtr ComboProc)
		{
		}

		public void SelectAll() { }

		public void Clear()
		{
			FItems.Clear();
			ItemIndex = -1;
		}
	}

	/// <summary>A label: a caption drawn in its parent's area.</summary>
	public class TCustomLabel : TGraphicControl
	{
		private TAlignment FAlignment;
		private bool FWordWrap;
		private bool FShowAccelChar = true;

		public TCustomLabel(Component AOwner) : base(AOwner)
		{
			InitSize(65, 17);
			FAutoSize = true;
		}

		public TAlignment Alignment { get { return FAlignment; } set { FAlignment = value; Invalidate(); } }
		public bool WordWrap { get { return FWordWrap; } set { FWordWrap = value; Invalidate(); } }
		public bool ShowAccelChar { get { return FShowAccelChar; } set { FShowAccelChar = value; Invalidate(); } }

		/// <summary>The text the label shows.</summary>
		protected internal virtual string GetLabelText() { return GetText(); }

		protected internal override void SetAutoSize(bool Value)
		{
			base.SetAutoSize(Value);
			if (Value)
				AdjustBounds();
		}

		/// <summary>Sizes an auto-sized label to its text.</summary>
		protected internal void AdjustBounds()
		{
			if (!AutoSize || FWordWrap)
				return;
			string text = GetLabelText();
			SetBounds(Left, Top, Canvas.TextWidth(text), Canvas.TextHeight(text));
		}
	}

	public class TLabel : TCustomLabel
	{
		public TLabel(Component AOwner) : base(AOwner) { }
	}

	public class TButtonControl : TWinControl
	{
		public TButtonControl(Component AOwner) : base(AOwner) { }
	}

	/// <summary>A push button. ModalResult is handed to the form when the button is clicked.</summary>
	public class TButton : TButtonControl
	{
		public TButton(Component AOwner) : base(AOwner)
		{
			TabStop = true;
			InitSize(75, 25);
		}

		public bool Default { get; set; }
		public bool Cancel { get; set; }
		public int ModalResult { get; set; }

		protected internal override void Click()
		{
			TCustomForm form = Forms.GetParentForm(this);
			if (form != null && ModalResult != 0)
				form.ModalResult = ModalResult;
			base.Click();
		}
	}

	public class TCustomGroupBox : TCustomControl
	{
		public TCustomGroupBox(Component AOwner) : base(AOwner)
		{
			ControlStyle |= TControlStyle.csAcceptsControls;
		}
	}

	public class TGroupBox : TCustomGroupBox
	{
		public TGroupBox(Component AOwner) : base(AOwner) { }
	}
}
