// Stand-in for the `Elrevia.Vcl` Graphics unit: colors, fonts, brushes, pens, canvases and pictures as plain objects. Nothing is drawn: `Elrevia.Vcl` draws through gdi32, which does not exist here; a canvas keeps its state and measures text with a fixed cell.
using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>A color: an RGB value, or a system color (high byte set).</summary>
	public struct TColor : IEquatable<TColor>
	{
		private readonly int value;

		private TColor(int value) { this.value = value; }

		public static implicit operator TColor(int value) { return new TColor(value); }
		public static implicit operator int(TColor value) { return value.value; }
		public static bool operator ==(TColor a, TColor b) { return a.value == b.value; }
		public static bool operator !=(TColor a, TColor b) { return a.value != b.value; }

		public bool Equals(TColor other) { return value == other.value; }
		public override bool Equals(object obj) { return obj is TColor && Equals((TColor)obj); }
		public override int GetHashCode() { return value; }
		public override string ToString() { return "$" + value.ToString("X8"); }
	}

	public enum TBrushStyle { bsSolid }

	[Flags]
	public enum TFontStyles { }

	/// <summary>A graphics object whose changes are reported through OnChange.</summary>
	public class TGraphicsObject : TPersistent
	{
		public TNotifyEvent OnChange;

		protected internal void Changed()
		{
			if (OnChange != null)
				OnChange(this);
		}

		/// <summary>The GDI handle: none here.</summary>
		public uint Handle { get; set; }
	}

	public class TFont : TGraphicsObject
	{
		private TColor FColor = (TColor)0;
		private string FName = "MS Sans Serif";
		private int FSize = 8;
		private TFontStyles FStyle;

		public TColor Color { get { return FColor; } set { FColor = value; Changed(); } }
		public string Name { get { return FName; } set { FName = value ?? ""; Changed(); } }
		public int Size { get { return FSize; } set { FSize = value; Changed(); } }
		public int Height { get { return -(FSize * 96 + 36) / 72; } set { Size = -value * 72 / 96; } }

		public override void Assign(TPersistent Source)
		{
			TFont font = Source as TFont;
			if (font == null)
			{
				base.Assign(Source);
				return;
			}
			FColor = font.FColor;
			FName = font.FName;
			FSize = font.FSize;
			FStyle = font.FStyle;
			Changed();
		}
	}

	public class TBrush : TGraphicsObject
	{
		private TColor FColor = (TColor)0xFFFFFF;
		private TBrushStyle FStyle;

		public TColor Color { get { return FColor; } set { FColor = value; Changed(); } }
		public TBrushStyle Style { get { return FStyle; } set { FStyle = value; Changed(); } }
	}

	public class TPen : TGraphicsObject
	{
		private int FWidth = 1;

		public int Width { get { return FWidth; } set { FWidth = value; Changed(); } }
	}

	/// <summary>
	/// A drawing surface. It keeps its font, brush, pen and handle; the drawing calls draw
	/// nothing (there is no GDI here) and text is measured with a cell of the font's size.
	/// </summary>
	public class TCanvas : TPersistent
	{
		private TFont FFont = new TFont();
		private TBrush FBrush = new TBrush();

		public uint Handle { get; set; }
		public TFont Font { get { return FFont; } set { FFont.Assign(value); } }
		public TBrush Brush { get { return FBrush; } set { FBrush = value; } }

		public int TextWidth(string Text) { return (Text == null ? 0 : Text.Length) * Math.Max(1, FFont.Size * 96 / 72 / 2 + 1); }
		public int TextHeight(string Text) { return Math.Abs(FFont.Height) + 3; }
		public TSize TextExtent(string Text) { return new TSize(TextWidth(Text), TextHeight(Text)); }
		public void TextRect(TRect Rect, int X, int Y, string Text) { }
		public void FillRect(TRect Rect) { }
		public void FrameRect(TRect Rect) { }
		public void DrawFocusRect(TRect Rect) { }
		public void StretchDraw(TRect Rect, TGraphic Graphic) { }
		public void UpdateTextFlags() { }
		public void Lock() { }
		public void Unlock() { }
	}

	/// <summary>A canvas on a control's client area.</summary>
	public class TControlCanvas : TCanvas
	{
		public TControl Control { get; set; }
	}

	/// <summary>An image of some format. The data is kept as bytes; nothing is decoded.</summary>
	public class TGraphic : TPersistent
	{
		public TNotifyEvent OnChange;

		internal byte[] FData;

		public virtual bool Empty { get { return FData == null || FData.Length == 0; } }
		public virtual int Width { get; set; }
		public virtual int Height { get; set; }
		public virtual uint Palette { get; set; }

		protected internal void Changed()
		{
			if (OnChange != null)
				OnChange(this);
		}

		public override void Assign(TPersistent Source)
		{
			TGraphic graphic = Source as TGraphic;
			if (graphic == null)
			{
				base.Assign(Source);
				return;
			}
			FData = graphic.FData == null ? null : (byte[])graphic.FData.Clone();
			Width = graphic.Width;
			Height = graphic.Height;
			Changed();
		}
	}

	public class TBitmap : TGraphic
	{
		public bool IgnorePalette { get; set; }
	}

	/// <summary>A picture holding one graphic.</summary>
	public class TPicture : TPersistent
	{
		private TGraphic FGraphic;

		public TNotifyEvent OnChange;

		public TGraphic Graphic
		{
			get { return FGraphic; }
			set
			{
				FGraphic = value;
				Changed();
			}
		}

		/// <summary>The graphic as a bitmap, made a bitmap when it was something else.</summary>
		public TBitmap Bitmap
		{
			get
			{
				TBitmap bitmap = FGraphic as TBitmap;
				if (bitmap == null)
				{
					bitmap = new TBitmap();
					FGraphic = bitmap;
				}
				return bitmap;
			}
			set { Graphic = value; }
		}

		public int Width { get { return FGraphic == null ? 0 : FGraphic.Width; } }
		public int Height { get { return FGraphic == null ? 0 : FGraphic.Height; } }

		protected internal void Changed()
		{
			if (OnChange != null)
				OnChange(this);
		}

		public override void Assign(TPersistent Source)
		{
			if (Source == null)
			{
				Graphic = null;
				return;
			}
			TPicture picture = Source as TPicture;
			if (picture != null)
			{
				Graphic = picture.Graphic;
				return;
			}
			TGraphic graphic = Source as TGraphic;
			if (graphic != null)
			{
				TGraphic copy = (TGraphic)Activator.CreateInstance(graphic.GetType());
				copy.Assign(graphic);
				Graphic = copy;
				return;
			}
			base.Assign(Source);
		}

		/// <summary>Takes a graphic from any persistent object (a blob field's data, for one).</summary>
		public void Assign(object Source)
		{
			TPersistent persistent = Source as TPersistent;
			if (persistent != null || Source == null)
			{
				Assign(persistent);
				return;
			}
			byte[] data = Source as byte[];
			if (data != null)
			{
				TBitmap bitmap = new TBitmap();
				bitmap.FData = data;
				Graphic = bitmap;
				return;
			}
			throw new EConvertError(string.Format("Cannot assign a {0} to a {1}", Source.GetType().Name, GetType().Name));
		}
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>The Graphics unit: the system colors and color conversion.</summary>
	public static class Graphics
	{
		private const int SysColor = unchecked((int)0xFF000000);

		public const int clWindow = SysColor | 5;
		public const int clWindowFrame = SysColor | 6;
		public const int clHighlight = SysColor | 13;
		public const int clHighlightText = SysColor | 14;
		public const int clBtnShadow = SysColor | 16;
		public const int clGrayText = SysColor | 17;

		// The usual values of the system colors (no system to ask here).
		private static readonly int[] SystemColors =
		{
			0xC8C8C8, 0x000000, 0x99B4D1, 0xBFCDDB, 0xF0F0F0, 0xFFFFFF, 0x646464, 0x000000, 0x000000, 0x000000,
			0xB4B4B4, 0xF4F7FC, 0xABABAB, 0xD77800, 0xFFFFFF, 0xF0F0F0, 0xA0A0A0, 0x6D6D6D, 0x000000, 0x000000,
			0xFFFFFF, 0x696969, 0xE3E3E3, 0x000000, 0xE1FFFF
		};

		/// <summary>The RGB value of a color; a system color is looked up.</summary>
		public static int ColorToRGB(TColor Color)
		{
			int value = (int)Color;
			if ((value & SysColor) == SysColor)
			{
				int index = value & 0xFF;
				return index < SystemColors.Length ? SystemColors[index] : 0;
			}
			return value;
		}
	}
}
