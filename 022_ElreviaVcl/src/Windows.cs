namespace Elrevia.Vcl.Units {
    
    internal sealed partial class Windows {
        
        /// <summary>
        /// The predefined registry root for class registrations.
        /// </summary>
        internal const uint HKEY_CLASSES_ROOT = 0x80000000;
        
        /// <summary>
        /// The call returns the Win32 error code itself, zero on success, so check that value
        /// rather than the last-error value.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegDeleteValue", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int RegDeleteValue([Elrevia.Vcl.HKEY()] uint hKey, string lpValueName);

        // The kernel32/user32 members that 019's BDE code and 044's driver loading call (merged
        // from their Windows copies).
        [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="FreeLibrary", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern Elrevia.Delphi.LongBool FreeLibrary([Elrevia.Vcl.HMODULE()] int hLibModule);
        
        /// <summary>
        /// The handle does not raise the module's reference count, so never pass it to FreeLibrary.
        /// Zero means the module is not loaded in this process.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="GetModuleHandle", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [return: Elrevia.Vcl.HMODULE()]
        internal static extern int GetModuleHandle(string lpModuleName);
        
        /// <summary>
        /// Milliseconds since system start. The count wraps to zero after 2^32 ms, about 49.7 days,
        /// so take elapsed time by unchecked unsigned subtraction: 200 - 4294967000 gives 496 as
        /// uint.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="GetTickCount", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint GetTickCount();
        
        /// <summary>
        /// Each successful load raises the module's reference count and needs one matching
        /// FreeLibrary. Zero means failure, and because SetLastError is on,
        /// Marshal.GetLastWin32Error gives the reason.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="LoadLibrary", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [return: Elrevia.Vcl.HMODULE()]
        internal static extern int LoadLibrary(string lpLibFileName);
        
        /// <summary>
        /// The destination gets no length argument. Its capacity must hold the source length plus
        /// the terminating zero, or the call writes past it.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="CharToOemA", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern Elrevia.Delphi.LongBool CharToOemA(string lpszSrc, System.Text.StringBuilder lpszDst);
        
        /// <summary>
        /// The window and id must match the ones given to SetTimer. With a zero window the id is
        /// the value SetTimer returned, not the one passed in.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="KillTimer", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern Elrevia.Delphi.LongBool KillTimer([Elrevia.Vcl.HWND()] uint hWnd, uint uIDEvent);
        
        /// <summary>
        /// Same buffer rule as CharToOemA: the destination capacity must cover the source length
        /// plus the terminator.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="OemToCharA", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern Elrevia.Delphi.LongBool OemToCharA(string lpszSrc, System.Text.StringBuilder lpszDst);
        
        /// <summary>
        /// The callback delegate must stay referenced from managed code for as long as the timer
        /// runs, because the marshalled pointer does not keep it from being collected. Zero means
        /// failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetTimer", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint SetTimer([Elrevia.Vcl.HWND()] uint hWnd, uint nIDEvent, uint uElapse, Elrevia.Vcl.TFNTimerProc lpTimerFunc);
        
        // The advapi32 member 017's ADO unit calls (DataLinkDir).
        [System.Runtime.InteropServices.DllImportAttribute("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegOpenKeyEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int RegOpenKeyEx([Elrevia.Vcl.HKEY()] uint hKey, string lpSubKey, uint ulOptions, uint samDesired, [Elrevia.Vcl.HKEY()] out uint phkResult);
        
        /// <summary>
        /// The procedure name always goes as ANSI, since GetProcAddress has no wide form. Zero
        /// means no such export, and the pointer stays valid only while the module is loaded.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="GetProcAddress", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern System.IntPtr GetProcAddress([Elrevia.Vcl.HMODULE()] int hModule, string lpProcName);
        
        // The user32/gdi32 members 020's data-aware controls call (window, paint, scroll and
        // key constants and functions). Nothing here has these libraries; the declarations stay.
        internal const int BDR_RAISEDINNER = 0x0004;
        /// <summary>
        /// Combines the four side flags: left 1 | top 2 | right 4 | bottom 8 = 0x0F.
        /// </summary>
        internal const int BF_RECT = 0x000F;
        /// <summary>
        /// Arrives as the notification code in the high word of WM_COMMAND's wParam, so compare it
        /// with (wParam &gt;&gt; 16) &amp; 0xFFFF.
        /// </summary>
        internal const int CBN_SELCHANGE = 1;
        internal const int CB_ADDSTRING = 0x0143;
        internal const int CB_RESETCONTENT = 0x014B;
        internal const int CB_SETCURSEL = 0x014E;
        internal const int CB_SHOWDROPDOWN = 0x014F;
        internal const int CF_BITMAP = 2;
        internal const int CS_VREDRAW = 0x0001;
        internal const int CS_HREDRAW = 0x0002;
        internal const int DFC_SCROLL = 3;
        internal const int DFCS_SCROLLCOMBOBOX = 0x0005;
        internal const int DFCS_INACTIVE = 0x0100;
        internal const int DFCS_PUSHED = 0x0200;
        internal const int DFCS_FLAT = 0x4000;
        internal const int DLGC_WANTARROWS = 0x0001;
        internal const int DLGC_WANTTAB = 0x0002;
        internal const int DLGC_WANTALLKEYS = 0x0004;
        internal const int DLGC_WANTCHARS = 0x0080;
        internal const int EM_SETREADONLY = 0x00CF;
        internal const int EM_GETMARGINS = 0x00D4;
        /// <summary>
        /// Negative indices read the window's own system data, not its extra bytes.
        /// </summary>
        internal const int GWL_EXSTYLE = -20;
        internal const int GW_CHILD = 5;
        internal const int HS_BDIAGONAL = 3;
        internal const int RDW_INVALIDATE = 0x0001;
        internal const int RDW_ALLCHILDREN = 0x0080;
        /// <summary>
        /// SB_HORZ and SB_VERT pick a bar for the scroll functions. SB_LINEUP through SB_BOTTOM are
        /// request codes in the low word of a scroll message's wParam. The two sets share values,
        /// so they must not be mixed.
        /// </summary>
        internal const int SB_HORZ = 0;
        internal const int SB_VERT = 1;
        internal const int SB_LINEUP = 0;
        internal const int SB_LINEDOWN = 1;
        internal const int SB_PAGEUP = 2;
        internal const int SB_PAGEDOWN = 3;
        /// <summary>
        /// With this code the thumb position travels in the high word of wParam, so only 16 bits of
        /// it survive.
        /// </summary>
        internal const int SB_THUMBPOSITION = 4;
        internal const int SB_TOP = 6;
        internal const int SB_BOTTOM = 7;
        /// <summary>
        /// Range 1 | page 2 | position 4 | track position 0x10 = 0x17.
        /// </summary>
        internal const int SIF_ALL = 0x0017;
        internal const int SM_CXVSCROLL = 2;
        internal const int SM_CYHSCROLL = 3;
        internal const int SRCCOPY = 0x00CC0020;
        /// <summary>
        /// These are bits meant to be combined: SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER = 0x7 leaves
        /// size, place and stacking as they are.
        /// </summary>
        internal const int SWP_NOSIZE = 0x0001;
        internal const int SWP_NOMOVE = 0x0002;
        internal const int SWP_NOZORDER = 0x0004;
        internal const int SWP_NOREDRAW = 0x0008;
        internal const int SWP_NOACTIVATE = 0x0010;
        internal const int SWP_SHOWWINDOW = 0x0040;
        internal const int SWP_HIDEWINDOW = 0x0080;
        internal const int VK_BACK = 0x08;
        internal const int VK_TAB = 0x09;
        internal const int VK_RETURN = 0x0D;
        internal const int VK_CONTROL = 0x11;
        internal const int VK_ESCAPE = 0x1B;
        internal const int VK_SPACE = 0x20;
        internal const int VK_PRIOR = 0x21;
        internal const int VK_NEXT = 0x22;
        internal const int VK_END = 0x23;
        internal const int VK_HOME = 0x24;
        internal const int VK_LEFT = 0x25;
        internal const int VK_UP = 0x26;
        internal const int VK_RIGHT = 0x27;
        internal const int VK_DOWN = 0x28;
        internal const int VK_INSERT = 0x2D;
        internal const int VK_DELETE = 0x2E;
        internal const int VK_F2 = 0x71;
        internal const int WM_CREATE = 0x0001;
        /// <summary>
        /// wParam zero stops redrawing and nonzero resumes it. Each stop needs a matching resume or
        /// the window never repaints.
        /// </summary>
        internal const int WM_SETREDRAW = 0x000B;
        internal const int WM_SETTEXT = 0x000C;
        internal const int WM_PAINT = 0x000F;
        internal const int WM_CANCELMODE = 0x001F;
        internal const int WM_WINDOWPOSCHANGED = 0x0047;
        internal const int WM_COMMAND = 0x0111;
        internal const int WM_LBUTTONDOWN = 0x0201;
        internal const int WS_BORDER = 0x00800000;
        internal const int WS_CLIPCHILDREN = 0x02000000;
        internal const int WS_EX_CLIENTEDGE = 0x00000200;
        internal const int WS_EX_RIGHT = 0x00001000;
        internal const int WS_EX_RTLREADING = 0x00002000;
        internal const int WS_EX_LEFTSCROLLBAR = 0x00004000;
        internal const int VK_SHIFT = 0x10;
        internal const int VK_MENU = 0x12;
        /// <summary>
        /// 0x80000000 is above int.MaxValue, so the unchecked cast stores int.MinValue
        /// (-2147483648) with the same bit pattern. CreateWindowEx takes uint, so callers cast it
        /// back.
        /// </summary>
        internal const int WS_POPUP = unchecked((int)0x80000000);
        internal const int WS_EX_TOOLWINDOW = 0x00000080;
        internal const int CS_SAVEBITS = 0x0800;
        /// <summary>
        /// A return value for WM_MOUSEACTIVATE: the window is not activated and the mouse message
        /// is still delivered.
        /// </summary>
        internal const int MA_NOACTIVATE = 3;
        
        /// <summary>
        /// Call only while handling WM_PAINT, and always pair it with EndPaint on the same struct.
        /// The returned DC is valid only between the two calls.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="BeginPaint", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint BeginPaint([Elrevia.Vcl.HWND()] uint hWnd, out Elrevia.Vcl.tagPAINTSTRUCT lpPaint);
        
        /// <summary>
        /// Pass the same struct that BeginPaint filled.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="EndPaint", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool EndPaint([Elrevia.Vcl.HWND()] uint hWnd, ref Elrevia.Vcl.tagPAINTSTRUCT lpPaint);
        
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="BitBlt", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool BitBlt(uint hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, uint hdcSrc, int nXSrc, int nYSrc, uint dwRop);
        
        /// <summary>
        /// lpPrevWndFunc is the procedure SetWindowLong returned when the window was subclassed.
        /// Messages not handled locally are passed on through this call.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="CallWindowProc", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int CallWindowProc(System.IntPtr lpPrevWndFunc, [Elrevia.Vcl.HWND()] uint hWnd, uint Msg, int wParam, int lParam);
        
        /// <summary>
        /// Pass the window's DC, not a memory DC. A fresh memory DC holds a 1x1 monochrome bitmap,
        /// so the result would be monochrome too.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="CreateCompatibleBitmap", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint CreateCompatibleBitmap(uint hdc, int nWidth, int nHeight);
        
        /// <summary>
        /// Free this DC with DeleteDC, not ReleaseDC, and only after the original objects are
        /// selected back into it.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="CreateCompatibleDC", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint CreateCompatibleDC(uint hdc);
        
        /// <summary>
        /// Free the brush with DeleteObject once no DC still has it selected.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="CreateHatchBrush", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint CreateHatchBrush(int fnStyle, uint clrref);
        
        /// <summary>
        /// Same ownership as CreateHatchBrush: the caller frees it with DeleteObject.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="CreateSolidBrush", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint CreateSolidBrush(uint crColor);
        
        /// <summary>
        /// Zero means failure. lpParam reaches the new window's WM_CREATE inside its CREATESTRUCT.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="CreateWindowEx", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int x, int y, int nWidth, int nHeight, [Elrevia.Vcl.HWND()] uint hWndParent, uint hMenu, uint hInstance, System.IntPtr lpParam);
        
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="DeleteDC", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool DeleteDC(uint hdc);
        
        /// <summary>
        /// An object still selected into a DC must be swapped out first by selecting the old object
        /// back.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="DeleteObject", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool DeleteObject(uint hObject);
        
        /// <summary>
        /// Works only from the thread that created the window.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="DestroyWindow", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool DestroyWindow([Elrevia.Vcl.HWND()] uint hWnd);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="DrawEdge", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool DrawEdge(uint hdc, ref Elrevia.Vcl.TRect qrc, uint edge, uint grfFlags);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="DrawFrameControl", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool DrawFrameControl(uint hdc, ref Elrevia.Vcl.TRect lprc, uint uType, uint uState);
        
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="ExcludeClipRect", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int ExcludeClipRect(uint hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);
        
        /// <summary>
        /// The right and bottom edges are not filled: (0,0,10,10) paints pixels 0 through 9 in each
        /// direction.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="FillRect", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int FillRect(uint hDC, ref Elrevia.Vcl.TRect lprc, uint hbr);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetCapture", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint GetCapture();
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetClientRect", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool GetClientRect([Elrevia.Vcl.HWND()] uint hWnd, out Elrevia.Vcl.TRect lpRect);
        
        /// <summary>
        /// Every DC from here goes back through ReleaseDC with the same window. A zero window
        /// yields the screen DC.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetDC", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint GetDC([Elrevia.Vcl.HWND()] uint hWnd);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetFocus", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint GetFocus();
        
        /// <summary>
        /// Gives the key state as of the message being handled, not the state now. A set high bit
        /// makes the short negative, so a value below zero means down.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetKeyState", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern short GetKeyState(int nVirtKey);
        
        /// <summary>
        /// cbSize and fMask must be set before the call, and only the fields named in fMask are
        /// filled.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetScrollInfo", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool GetScrollInfo([Elrevia.Vcl.HWND()] uint hwnd, int fnBar, ref Elrevia.Vcl.tagSCROLLINFO lpsi);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetSystemMetrics", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int GetSystemMetrics(int nIndex);
        
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="GetTextMetrics", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool GetTextMetrics(uint hdc, out Elrevia.Vcl.tagTEXTMETRIC lptm);
        
        /// <summary>
        /// With GW_CHILD this returns the child at the top of the Z order, or zero when there is
        /// none.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetWindow", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint GetWindow([Elrevia.Vcl.HWND()] uint hWnd, uint uCmd);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetWindowLong", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int GetWindowLong([Elrevia.Vcl.HWND()] uint hWnd, int nIndex);
        
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="GetWindowOrgEx", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool GetWindowOrgEx(uint hdc, out Elrevia.Vcl.TPoint lpPoint);
        
        /// <summary>
        /// Negative amounts shrink: (0,0,10,10) with dx = dy = -1 becomes (1,1,9,9).
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="InflateRect", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool InflateRect(ref Elrevia.Vcl.TRect lprc, int dx, int dy);
        
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="IntersectClipRect", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int IntersectClipRect(uint hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="IsChild", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool IsChild([Elrevia.Vcl.HWND()] uint hWndParent, [Elrevia.Vcl.HWND()] uint hWnd);
        
        /// <summary>
        /// cPoints must not exceed the array length. A zero window on either side means screen
        /// coordinates.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="MapWindowPoints", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int MapWindowPoints([Elrevia.Vcl.HWND()] uint hWndFrom, [Elrevia.Vcl.HWND()] uint hWndTo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] Elrevia.Vcl.TPoint[] lpPoints, uint cPoints);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="MessageBeep", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool MessageBeep(uint uType);
        
        /// <summary>
        /// Returns before the message is handled, so lParam must not point at anything that may be
        /// freed by then.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="PostMessage", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool PostMessage([Elrevia.Vcl.HWND()] uint hWnd, uint Msg, int wParam, int lParam);
        
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="RealizePalette", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint RealizePalette(uint hdc);
        
        /// <summary>
        /// IntPtr.Zero together with a zero region repaints the whole client area.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="RedrawWindow", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool RedrawWindow([Elrevia.Vcl.HWND()] uint hWnd, System.IntPtr lprcUpdate, uint hrgnUpdate, uint flags);
        
        /// <summary>
        /// Only for DCs that came from GetDC, and with the same window.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="ReleaseDC", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int ReleaseDC([Elrevia.Vcl.HWND()] uint hWnd, uint hDC);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="ScreenToClient", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool ScreenToClient([Elrevia.Vcl.HWND()] uint hWnd, ref Elrevia.Vcl.TPoint lpPoint);
        
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="SelectClipRgn", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int SelectClipRgn(uint hdc, uint hrgn);
        
        /// <summary>
        /// Returns the object it displaced. Select that object back before deleting the new object
        /// or the DC.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="SelectObject", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint SelectObject(uint hdc, uint hgdiobj);
        
        /// <summary>
        /// The palette takes effect only after RealizePalette on the same DC.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="SelectPalette", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint SelectPalette(uint hdc, uint hpal, bool bForceBackground);
        
        /// <summary>
        /// Blocks until the target window has processed the message.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SendMessage", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int SendMessage([Elrevia.Vcl.HWND()] uint hWnd, uint Msg, int wParam, int lParam);
        
        /// <summary>
        /// Colours are COLORREF 0x00BBGGRR with red in the low byte, so pure red is 0x000000FF. The
        /// previous colour is returned.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="SetBkColor", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint SetBkColor(uint hdc, uint crColor);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetRect", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool SetRect(out Elrevia.Vcl.TRect lprc, int xLeft, int yTop, int xRight, int yBottom);
        
        /// <summary>
        /// cbSize and fMask must be set as for GetScrollInfo. Returns the bar's new position.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetScrollInfo", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int SetScrollInfo([Elrevia.Vcl.HWND()] uint hwnd, int fnBar, ref Elrevia.Vcl.tagSCROLLINFO lpsi, bool fRedraw);
        
        /// <summary>
        /// If the minimum equals the maximum, the bar is hidden.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetScrollRange", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool SetScrollRange([Elrevia.Vcl.HWND()] uint hWnd, int nBar, int nMinPos, int nMaxPos, bool bRedraw);
        
        /// <summary>
        /// Both overloads bind the same entry point. The int form sets style bits, and the IntPtr
        /// form below sets a window procedure pointer.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetWindowLong", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int SetWindowLong([Elrevia.Vcl.HWND()] uint hWnd, int nIndex, int dwNewLong);
        
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetWindowLong", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int SetWindowLong([Elrevia.Vcl.HWND()] uint hWnd, int nIndex, System.IntPtr dwNewLong);
        
        /// <summary>
        /// IntPtr.Zero here skips returning the previous origin.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll", EntryPoint="SetWindowOrgEx", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool SetWindowOrgEx(uint hdc, int X, int Y, System.IntPtr lpPoint);
        
        /// <summary>
        /// hWndInsertAfter is ignored when SWP_NOZORDER is set.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetWindowPos", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool SetWindowPos([Elrevia.Vcl.HWND()] uint hWnd, uint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        
        /// <summary>
        /// The point is in screen coordinates and is passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="WindowFromPoint", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern uint WindowFromPoint(Elrevia.Vcl.TPoint Point);
    }
}
