// Stand-in for the VCL.NET Messages unit (Elrevia.Vcl): window messages as objects (TMessage and the TWM*/TCM* views of it) and the message numbers the controls handle.
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>A window message: its number, its two parameters and the result it returns.</summary>
	public class TMessage
	{
		public int Msg;
		public int WParam;
		public int LParam;
		public int Result;

		public TMessage()
		{
		}

		public TMessage(int Msg, int WParam, int LParam)
		{
			this.Msg = Msg;
			this.WParam = WParam;
			this.LParam = LParam;
		}

		/// <summary>The message this view was made from (itself for a plain message).</summary>
		public TMessage OriginalMessage
		{
			get { return FOriginal ?? this; }
		}

		internal TMessage FOriginal;

		/// <summary>A view of Message as type T, sharing its parameters.</summary>
		public static T View<T>(TMessage Message) where T : TMessage, new()
		{
			T result = Message as T;
			if (result != null)
				return result;
			result = new T();
			result.Msg = Message.Msg;
			result.WParam = Message.WParam;
			result.LParam = Message.LParam;
			result.Result = Message.Result;
			result.FOriginal = Message.OriginalMessage;
			return result;
		}
	}

	/// <summary>A message read without parameters; the other views derive from it.</summary>
	public class TWMNoParams : TMessage
	{
	}

	public class TWMKey : TWMNoParams
	{
		public ushort CharCode { get { return (ushort)WParam; } set { WParam = value; } }
	}

	public class TWMMouse : TWMNoParams
	{
		public short XPos { get { return (short)(LParam & 0xFFFF); } set { LParam = (LParam & unchecked((int)0xFFFF0000)) | (ushort)value; } }
		public short YPos { get { return (short)((LParam >> 16) & 0xFFFF); } set { LParam = (LParam & 0xFFFF) | ((ushort)value << 16); } }

		public TSmallPoint Pos
		{
			get { return new TSmallPoint { X = XPos, Y = YPos }; }
			set { XPos = value.X; YPos = value.Y; }
		}
	}

	public class TWMScroll : TWMNoParams
	{
		public short ScrollCode { get { return (short)(WParam & 0xFFFF); } set { WParam = (WParam & unchecked((int)0xFFFF0000)) | (ushort)value; } }
		public short Pos { get { return (short)((WParam >> 16) & 0xFFFF); } set { WParam = (WParam & 0xFFFF) | ((ushort)value << 16); } }
	}

	public class TWMSize : TWMNoParams
	{
		public short Width { get { return (short)(LParam & 0xFFFF); } }
		public short Height { get { return (short)((LParam >> 16) & 0xFFFF); } }
	}

	public class TWMPaint : TWMNoParams
	{
		public uint DC { get { return (uint)WParam; } set { WParam = (int)value; } }
	}

	public class TWMEraseBkgnd : TWMNoParams
	{
	}

	public class TWMKillFocus : TWMNoParams
	{
	}

	public class TWMSetFocus : TWMNoParams
	{
	}

	public class TWMCommand : TWMNoParams
	{
		public TWMCommand()
		{
		}

		/// <summary>A command view of Message, sharing its parameters.</summary>
		public TWMCommand(TMessage Message)
		{
			Msg = Message.Msg;
			WParam = Message.WParam;
			LParam = Message.LParam;
			Result = Message.Result;
			FOriginal = Message.OriginalMessage;
		}

		public ushort ItemID { get { return (ushort)(WParam & 0xFFFF); } }
		public ushort NotifyCode { get { return (ushort)((WParam >> 16) & 0xFFFF); } }
	}

	/// <summary>A control message naming the control it concerns.</summary>
	public class TCMCancelMode : TWMNoParams
	{
		public TControl Sender;
	}

	/// <summary>A key a child control received: its code and the child's window.</summary>
	public class TCMChildKey : TWMNoParams
	{
		public ushort CharCode { get { return (ushort)WParam; } set { WParam = value; } }

		[HWND]
		public uint Sender { get { return (uint)LParam; } set { LParam = (int)value; } }
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>The Messages unit: window message numbers.</summary>
	public static partial class Messages
	{
		public const int WM_SIZE = 0x0005;
		public const int WM_SETFOCUS = 0x0007;
		public const int WM_KILLFOCUS = 0x0008;
		public const int WM_PAINT = 0x000F;
		public const int WM_ERASEBKGND = 0x0014;
		public const int WM_CANCELMODE = 0x001F;
		public const int WM_MOUSEACTIVATE = 0x0021;
		public const int WM_HSCROLL = 0x0114;
		public const int WM_VSCROLL = 0x0115;
		public const int WM_GETDLGCODE = 0x0087;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_LBUTTONUP = 0x0202;
		public const int WM_LBUTTONDBLCLK = 0x0203;
		public const int WM_CUT = 0x0300;
		public const int WM_COPY = 0x0301;
		public const int WM_PASTE = 0x0302;
		public const int WM_UNDO = 0x0304;

		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		private static extern int SendMessageText(uint hWnd, uint Msg, int wParam, string lParam);

		/// <summary>Sends a message whose LParam is a string.</summary>
		public static int SendTextMessage(uint Handle, uint Msg, int WParam, string LParam)
		{
			return SendMessageText(Handle, Msg, WParam, LParam);
		}
	}
}
