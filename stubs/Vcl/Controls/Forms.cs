// Stand-in for the `Elrevia.Vcl` Forms, ExtCtrls, ActnList, Themes and Clipbrd units: forms, the application and screen objects, panels and bevels, actions, the theme services and the clipboard, as plain objects. No window is shown: `Elrevia.Vcl` shows forms through user32, which does not exist here; ShowModal returns the result the form's code sets, else mrCancel.
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>The reserved argument of a form's CreateNew constructor.</summary>
	public enum __n42ae3995bb5a27f8201ec102
	{
	}

	public enum TPosition { poDesigned, poDefault, poDefaultPosOnly, poDefaultSizeOnly, poScreenCenter }

	public enum TFormBorderStyle { bsNone, bsSingle, bsSizeable, bsDialog }

	public class TScrollingWinControl : TWinControl
	{
		public TScrollingWinControl(Component AOwner) : base(AOwner) { }
	}

	/// <summary>A form. Its controls are made by its constructor (or the layout it loads).</summary>
	public class TCustomForm : TScrollingWinControl
	{
		public TNotifyEvent OnShow;
		public TNotifyEvent OnClose;

		public TCustomForm(Component AOwner) : base(AOwner)
		{
			Visible = false;
		}

		public TCustomForm(Component AOwner, int Dummy, __n42ae3995bb5a27f8201ec102 Reserved = (__n42ae3995bb5a27f8201ec102)0) : base(AOwner)
		{
			Visible = false;
		}

		public int ModalResult { get; set; }
		public TPosition Position { get; set; }
		public TFormBorderStyle BorderStyle { get; set; }
		public TWinControl ActiveControl { get; set; }

		/// <summary>Shows the form modally: runs OnShow and returns the modal result (mrCancel when none was set).</summary>
		public virtual int ShowModal()
		{
			ModalResult = 0;
			Visible = true;
			try
			{
				if (OnShow != null)
					OnShow(this);
				if (ActiveControl != null && ActiveControl.CanFocus())
					ActiveControl.SetFocus();
			}
			finally
			{
				Visible = false;
			}
			return ModalResult == 0 ? 2 : ModalResult;
		}

		public void Close()
		{
			if (OnClose != null)
				OnClose(this);
			Visible = false;
		}

		public void Release() { Free(); }
	}

	public class TForm : TCustomForm
	{
		public TForm(Component AOwner) : base(AOwner) { }

		public TForm(Component AOwner, int Dummy, __n42ae3995bb5a27f8201ec102 Reserved = (__n42ae3995bb5a27f8201ec102)0) : base(AOwner, Dummy, Reserved) { }
	}

	/// <summary>The application is idle; Done false asks for another idle call.</summary>
	public delegate void TIdleEvent(object Sender, ref bool Done);

	/// <summary>The application: its title, main window handle and idle event.</summary>
	public class TApplication : TComponent
	{
		public TApplication(Component AOwner) : base(AOwner) { }

		public string Title { get; set; } = "";

		[HWND]
		public uint Handle { get; set; }

		/// <summary>Runs when the message queue is empty.</summary>
		public TIdleEvent OnIdle;

		/// <summary>Handles the waiting messages: none here, so the application is idle once.</summary>
		public void ProcessMessages()
		{
			Idle();
		}

		/// <summary>Raises OnIdle.</summary>
		public void Idle()
		{
			if (OnIdle != null)
			{
				bool done = true;
				OnIdle(this, ref done);
			}
		}
	}

	/// <summary>The screen: its cursor and size.</summary>
	public class TScreen : TComponent
	{
		public TScreen(Component AOwner) : base(AOwner) { }

		public TCursor Cursor { get; set; }
		public int Width { get; set; } = 1024;
		public int Height { get; set; } = 768;
	}

	public class TCustomPanel : TCustomControl
	{
		public TCustomPanel(Component AOwner) : base(AOwner)
		{
			ControlStyle |= TControlStyle.csAcceptsControls;
		}

		public TAlignment Alignment { get; set; } = TAlignment.taCenter;
	}

	public class TPanel : TCustomPanel
	{
		public TPanel(Component AOwner) : base(AOwner) { }
	}

	public class TBevel : TGraphicControl
	{
		public TBevel(Component AOwner) : base(AOwner) { }
	}

	/// <summary>A keyboard shortcut (virtual key with shift bits).</summary>
	public struct TShortCut
	{
		private readonly ushort value;

		private TShortCut(ushort value) { this.value = value; }

		public static implicit operator TShortCut(int value) { return new TShortCut((ushort)value); }
		public static implicit operator int(TShortCut value) { return value.value; }
	}

	/// <summary>An action that belongs to an action list.</summary>
	public class TContainedAction : TBasicAction
	{
		public TContainedAction(Component AOwner) : base(AOwner) { }

		public string Category { get; set; } = "";
	}

	/// <summary>An action with the properties its clients show: caption, hint, enabled, checked...</summary>
	public class TCustomAction : TContainedAction
	{
		public TCustomAction(Component AOwner) : base(AOwner) { }

		public string Caption { get; set; } = "";
		public bool Enabled { get; set; } = true;
		public bool Checked { get; set; }
		public bool Visible { get; set; } = true;
		public int ImageIndex { get; set; } = -1;
		public int HelpContext { get; set; }
	}

	public class TAction : TCustomAction
	{
		public TAction(Component AOwner) : base(AOwner) { }
	}

	/// <summary>The parts of a combo box the theme draws.</summary>
	public enum TThemedComboBox { tcComboBoxDontCare, tcComboBoxRoot, tcDropDownButtonNormal, tcDropDownButtonHot, tcDropDownButtonPressed, tcDropDownButtonDisabled }

	/// <summary>A themed element: its class, part and state.</summary>
	public struct TThemedElementDetails
	{
		public int Element;
		public int Part;
		public int State;
	}

	/// <summary>The theme services. No theme is active here, so controls draw the classic way.</summary>
	public class TThemeServices
	{
		public bool ThemesEnabled { get { return false; } }

		public TThemedElementDetails GetElementDetails(TThemedComboBox Detail)
		{
			return new TThemedElementDetails { Element = 3, Part = (int)Detail };
		}

		public void DrawElement(uint DC, TThemedElementDetails Details, TRect R) { }
	}

	/// <summary>The clipboard: the formats it holds and a graphic taken from or put on it.</summary>
	public class TClipboard : TPersistent
	{
		private TPersistent FContent;
		private ushort FFormat;

		public bool HasFormat(ushort Format) { return FContent != null && FFormat == Format; }

		public override void Assign(TPersistent Source)
		{
			FContent = Source;
			FFormat = 2;
		}

		protected internal override void AssignTo(TPersistent Dest)
		{
			if (FContent == null)
				base.AssignTo(Dest);
			else
				Dest.Assign(FContent);
		}

		public void Clear()
		{
			FContent = null;
			FFormat = 0;
		}
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>The Forms unit: the application and screen objects.</summary>
	public static class Forms
	{
		public static readonly TApplication Application = new TApplication(null);
		public static readonly TScreen Screen = new TScreen(null);

		/// <summary>
		/// The form Control lies on, or null: the outermost one with TopForm, else the nearest.
		/// </summary>
		public static TCustomForm GetParentForm(TControl Control, bool TopForm = true)
		{
			TCustomForm result = null;
			for (TControl c = Control; c != null; c = c.Parent)
			{
				TCustomForm form = c as TCustomForm;
				if (form != null)
				{
					result = form;
					if (!TopForm)
						break;
				}
			}
			return result;
		}
	}

	/// <summary>The Themes unit.</summary>
	public static class Themes
	{
		private static readonly TThemeServices themeServices = new TThemeServices();

		public static TThemeServices ThemeServices() { return themeServices; }
	}

	/// <summary>The Clipbrd unit.</summary>
	public static class Clipbrd
	{
		private static readonly TClipboard clipboard = new TClipboard();

		public static TClipboard Clipboard() { return clipboard; }
	}
}
