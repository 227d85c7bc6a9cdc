using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	public partial class UIUtils
	{
		/// <summary>
		/// A delegate for invoking a method on the control thread.
		/// </summary>
		public delegate void RunnableDelegate(java.lang.Runnable r);

		/// <summary>
		/// Returns the general preferred size for a button.
		/// </summary> 
		public static Size GetButtonPreferredSize(Control control) {
			// This method has a design flaw -- it assumes that the preferred button
			// size is 75x25 unless its too small for the text in which case we
			// compute the preferred size to be the size of the text plus some insets
			// Unfortunately because of the transition from a layout instant by control
			// what would be better would be computing the preferred size to be 
			// 50x25.

			// To remedy this, the method now takes in the actual control and includes
			// its border size in its computations - the real problem is that all the
			// controls have mixed up sizes over radio buttons, checkboxes, buttons.
			Size border = SystemInformation.Border3DSize;
			// Text size plus the 3D border and 6 pixels per side horizontally, 2 vertically, never
			// below 75x25. With a 2x2 border and 40x13 text: 56x21, raised to 75x25.
			return Max(GetSingleLinePreferredSize(control, border.Width + 6, border.Height + 2), new Size(75, 25));
		}

		/// <summary>
		/// Same rule as a button; getPreferredSize adds 19 more width for the box.
		/// </summary>
		public static Size GetCheckBoxPreferredSize(Control control) {
			Size border = SystemInformation.Border3DSize;
			return Max(GetSingleLinePreferredSize(control, border.Width + 6, border.Height + 2), new Size(75, 25));
		}
		
		public static Size GetTextBoxPreferredSize(Control control) {
			Size border = SystemInformation.Border3DSize;
			Size size = GetSingleLinePreferredSize(control, border.Width + 6, border.Height + 2);
			return size;
		}

		/// <summary>
		/// Labels get the bare text size with no margin.
		/// </summary>
		public static Size GetLabelPreferredSize(Control control) {
			return GetSingleLinePreferredSize(control, 0, 0);
		}

		/// <summary>
		/// Returns the size needed to display a single line of text in the
		/// given control - this is especially useful for rendering text on textboxes,
		/// labels, etc.  The control and its parent must have non null fonts assigned
		/// to them already.  The font used is the control's font assuming that the
		/// control has already set its font to be the same as its parent's font.
		/// </summary> 
		public static Size GetSingleLinePreferredSize(Control control, int widthMargin, int heightMargin) {
			Graphics g = null;
			Size size = new Size(0, 0);
			try {
				g = control.CreateGraphics();
				// A layout width of int.MaxValue keeps the text on one line.
				SizeF stringSize = g.MeasureString(control.Text, control.Font, 
					int.MaxValue, genericTextFormat);
				size = Size.Ceiling(stringSize);
			}
			finally {
				if (g != null) g.Dispose();
			}
			// Margins are per side, so each counts twice.
			size.Width = size.Width + widthMargin*2;
			size.Height = size.Height + heightMargin*2;
			return size;
		}

		/// <summary>
		/// Returns the maximum width, height pair.
		/// </summary> 
		public static Size Max(Size a, Size b) {
			return new Size(Math.Max(a.Width, b.Width), Math.Max(a.Height, b.Height));
		}

		/// <summary>
		/// Returns the minimum width, height pair.
		/// </summary> 
		public static Size Min(Size a, Size b) {
			return new Size(Math.Min(a.Width, b.Width), Math.Min(a.Height, b.Height));
		}

		
		/// <summary>
		/// Furthest right and bottom edge of any visible child, plus 10. Hidden children are
		/// ignored; an empty box gives 10x10.
		/// </summary>
		public static Size GetGroupBoxPreferredSize(GroupBox box) {
			Size max = new Size(0, 0); 
			Control.ControlCollection clist = box.Controls;
			foreach (Control child in clist) {
				if (!child.Visible) continue;
				Point loc = child.Location;
				Size sz = child.ClientSize;
				Size childsize = new Size(loc.X + sz.Width, loc.Y + sz.Height);
				max = Max(max, childsize);
			}
			return new Size(max.Width + 10, max.Height + 10);
		}

		public static Size getTabPagePreferredSize(TabPage box) {
			Size max = new Size(0, 0); 
			Control.ControlCollection clist = box.Controls;
			foreach (Control child in clist) {
				Size size = getPreferredSize(child);
				max = Max(max, size);
			}
			return max;
		}

		public static Size GetTabContolPreferredSize(TabControl box) {
			Size max = new Size(0, 0); 
			TabControl.TabPageCollection pages = box.TabPages;
			foreach (TabPage control in pages) {
				Size size;
				if (control is SizableComponent) {
					size = ((SizableComponent) control).getPreferredSize();
				} else {
					size = getTabPagePreferredSize(control);
				}
				max = Max(max, size);
			}
			// The font height plus 20 leaves room for the tab strip.
			int h = box.Font.Height;
			return new Size(max.Width + 10, max.Height + h + 20);
		}

		/// <summary>
		/// SizableComponent is checked first so such controls report their own size, then a container
		/// with a layout engine gets at least what its rules need. Anything that is not a Control,
		/// null included, gets 10x10; unlisted controls keep their own size (the one they had before a
		/// layout engine placed them).
		/// </summary>
		public static Size getPreferredSize(object component) {
			if (component is Control) {
				Control w = (Control) component;
				if (w == null) return new Size(10, 10);
				if (w is SizableComponent) {
					return ((SizableComponent) w).getPreferredSize();
				} else if (LayoutEngine.getEngine(w) != null) {
					return Max(LayoutEngine.getOwnSize(w), LayoutEngine.getEngine(w).getPreferredSize(w));
				} else if (w is RadioButton) {
					Size size = GetButtonPreferredSize(w);
					// Extra width for the radio glyph.
					size.Width = size.Width + 18;
					return size;
				} else if (w is Label) {
					Label lbl = (Label) w;
					return new Size(lbl.PreferredWidth, lbl.PreferredHeight);
				} else if (w is CheckBox) {
					Size size = GetCheckBoxPreferredSize(w);
					size.Width = size.Width + 19;
					return size;
				} else if (w is Button) {
					return GetButtonPreferredSize(w);
				} else if (w is GroupBox) {
					return GetGroupBoxPreferredSize((GroupBox) w);
				} else if (w is TabControl) {
					return GetTabContolPreferredSize((TabControl) w);
				} else if (w is System.Windows.Forms.ComboBox) {
					return new Size(LayoutEngine.getOwnSize(w).Width, ((System.Windows.Forms.ComboBox) w).PreferredHeight);
				} else {
					return LayoutEngine.getOwnSize(w);
				} 
			}
			return new Size(10, 10);
		}

		/// <summary>
		/// Find the control for which getPreferredSize returns the greatest width
		/// </summary> 
		public static string largestLength(Control[] list) {
			// Null for an empty list. On equal widths the earlier control wins. Controls are told
			// apart only by Name.
			if (list.Length == 0) return null;
			Control longest = list[0];
			for (int i = 1; i < list.Length; i++) {
				Size longestSize = getPreferredSize(list[i]);
				Size curSize = getPreferredSize(longest);
				if (longestSize.Width > curSize.Width) longest = list[i];
			}
			return longest.Name;
		}

		/// <summary>
		/// Make all of the controls the same length as indicated by horizConstraint.
		/// Horizontal - trailing into the longest length
		/// left
		/// right
		/// width
		/// </summary> 
		public static string lineUp(Control[] list, string horizConstraint) {
			// One constraint per control not named like the longest, comma-joined: for a, b, c
			// with b longest and "width", "a.width=b.width,c.width=b.width".
			horizConstraint = horizConstraint.ToLower();
			string longest = largestLength(list);
			bool added = false;
			string retVal = "";
			for (int i = 0; i < list.Length; i++) {
				if (!longest.Equals(list[i].Name)) {
					if (added) retVal = retVal + ",";
					string constr = list[i].Name + "." + horizConstraint + "=" + longest + "." + horizConstraint;
					retVal = retVal + constr;
					added = true;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Calls BeginInvoke if c is not null, calls run directly otherwise.
		/// </summary> 
		public static void invokeLater(Control c, java.lang.Runnable r) {
			// Runs inline without a control or when already on its thread; otherwise queues the
			// call and returns at once.
			if (c == null || !c.InvokeRequired) {
				r.run();
			} else {
				RunnableDelegate d = new RunnableDelegate(doRunAsync);
				c.BeginInvoke(d, new object[] { r });
			}
		}

		/// <summary>
		/// Calls Invoke if c is not null, calls run directly otherwise.
		/// </summary> 
		public static void invokeAndWait(Control c, java.lang.Runnable r) {
			// Blocks until the control's thread has run r.
			if (c == null || !c.InvokeRequired) {
				r.run();
			} else {
				RunnableDelegate d = new RunnableDelegate(doRunSync);
				c.Invoke(d, new object[] { r });
			}
		}

		private static void doRunSync(java.lang.Runnable r) {
			// A null runnable is skipped.
			if (r != null) r.run();
		}

		public static StringFormat genericTextFormat;	
		
		private UIUtils() {
		}
	}
}
