/*
 * Wraps a raw native window handle as an IWin32Window, returning it unchanged from Handle.
 */
using System;
using System.Windows.Forms;

namespace Elrevia.StarTeam.IDE.Utils
{
	public class WindowWrapper : IWin32Window 
	{
		public WindowWrapper (IntPtr handle)
		{
			_hwnd = handle;
		}

		public IntPtr Handle  {
			get {
				return _hwnd;
			}
		}

		private IntPtr _hwnd;
	}
}
