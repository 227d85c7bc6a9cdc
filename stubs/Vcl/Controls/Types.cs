// Stand-in for the VCL.NET Types unit and the Windows-unit records the controls pass (Elrevia.Vcl): points, rectangles, sizes, and the window-creation, paint, scroll and text-metric records.
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	[StructLayout(LayoutKind.Sequential)]
	public struct TPoint
	{
		public int X;
		public int Y;

		public TPoint(int X, int Y)
		{
			this.X = X;
			this.Y = Y;
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TSmallPoint
	{
		public short X;
		public short Y;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TSize
	{
		public int cx;
		public int cy;

		public TSize(int cx, int cy)
		{
			this.cx = cx;
			this.cy = cy;
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TRect
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public TRect(int Left, int Top, int Right, int Bottom)
		{
			this.Left = Left;
			this.Top = Top;
			this.Right = Right;
			this.Bottom = Bottom;
		}

		public TPoint TopLeft { get { return new TPoint(Left, Top); } set { Left = value.X; Top = value.Y; } }
		public TPoint BottomRight { get { return new TPoint(Right, Bottom); } set { Right = value.X; Bottom = value.Y; } }
	}

	/// <summary>The window class and styles a control's window is created with.</summary>
	public struct TCreateParams
	{
		public string Caption;
		public uint Style;
		public uint ExStyle;
		public int X;
		public int Y;
		public int Width;
		public int Height;
		public uint WndParent;
		public IntPtr Param;
		public tagWNDCLASS WindowClass;
		public string WinClassName;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct tagWNDCLASS
	{
		public uint style;
		public IntPtr lpfnWndProc;
		public int cbClsExtra;
		public int cbWndExtra;
		public uint hInstance;
		public uint hIcon;
		public uint hCursor;
		public uint hbrBackground;
		public string lpszMenuName;
		public string lpszClassName;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct tagPAINTSTRUCT
	{
		public uint hdc;
		public int fErase;
		public TRect rcPaint;
		public int fRestore;
		public int fIncUpdate;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public byte[] rgbReserved;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct tagSCROLLINFO
	{
		public uint cbSize;
		public uint fMask;
		public int nMin;
		public int nMax;
		public uint nPage;
		public int nPos;
		public int nTrackPos;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagTEXTMETRIC
	{
		public int tmHeight;
		public int tmAscent;
		public int tmDescent;
		public int tmInternalLeading;
		public int tmExternalLeading;
		public int tmAveCharWidth;
		public int tmMaxCharWidth;
		public int tmWeight;
		public int tmOverhang;
		public int tmDigitizedAspectX;
		public int tmDigitizedAspectY;
		public char tmFirstChar;
		public char tmLastChar;
		public char tmDefaultChar;
		public char tmBreakChar;
		public byte tmItalic;
		public byte tmUnderlined;
		public byte tmStruckOut;
		public byte tmPitchAndFamily;
		public byte tmCharSet;
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>The Types unit: point and rectangle helpers.</summary>
	public static partial class Types
	{
		public static TPoint Point(int AX, int AY)
		{
			return new TPoint(AX, AY);
		}

		public static TRect Rect(int ALeft, int ATop, int ARight, int ABottom)
		{
			return new TRect(ALeft, ATop, ARight, ABottom);
		}

		/// <summary>Whether P lies in Rect (right and bottom edges excluded).</summary>
		public static bool PtInRect(TRect Rect, TPoint P)
		{
			return P.X >= Rect.Left && P.X < Rect.Right && P.Y >= Rect.Top && P.Y < Rect.Bottom;
		}

		public static bool OffsetRect(ref TRect Rect, int DX, int DY)
		{
			Rect.Left += DX;
			Rect.Right += DX;
			Rect.Top += DY;
			Rect.Bottom += DY;
			return true;
		}
	}
}
