using Elrevia.Delphi;
using Elrevia.Delphi.Imports;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

// The ActiveX and Windows unit copies, moved here unchanged from Elrevia.VclBdeRtl.cs so that
// this file can be left out of the build: 022's ActiveX and Windows are the kept copies.
namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The class constructor exists only to force initialization order. InitializeUnits has no
	/// body.
	/// </summary>
	internal sealed class ActiveX
	{
		static ActiveX()
		{
			// The dependent units' class constructors run first, so their static state is ready
			// before InitializeUnits. RunClassConstructor runs each one at most once, so repeating
			// it elsewhere is harmless.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			InitializeUnits();
		}

		internal static void InitializeUnits()
		{
		}
	}

	internal sealed class Windows
	{
		/// <summary>
		/// Pass only a handle that LoadLibrary returned. Each successful LoadLibrary raises the
		/// module's reference count, and each FreeLibrary lowers it, so the calls must pair one for
		/// one.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool FreeLibrary([HMODULE] int hLibModule);

		/// <summary>
		/// This does not raise the reference count, so its result must never be given to
		/// FreeLibrary. It returns 0 when the module is not already loaded in the process.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetModuleHandle", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		[return: HMODULE] internal static extern int GetModuleHandle(string lpModuleName);

		/// <summary>
		/// This counts milliseconds since system start in a uint and wraps to 0 after about 49.7
		/// days. To measure an interval, subtract in unsigned arithmetic. For example, a start of
		/// 4294967000 and a later reading of 200 give 496 ms.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetTickCount", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern uint GetTickCount();

		/// <summary>
		/// This returns 0 on failure. With SetLastError the cause must be read through
		/// Marshal.GetLastWin32Error straight after the call, before any other call can overwrite
		/// it.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		[return: HMODULE] internal static extern int LoadLibrary(string lpLibFileName);

		/// <summary>
		/// The A entry point and CharSet.Ansi must agree so the string is marshaled as ANSI. The
		/// destination StringBuilder needs a capacity of at least the source length, or the native
		/// write overruns it.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "CharToOemA", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool CharToOemA(string lpszSrc, StringBuilder lpszDst);

		/// <summary>
		/// This converts exactly cchDstLength characters and does not stop at a terminator.
		/// cchDstLength must not exceed either the source length or the StringBuilder capacity.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "CharToOemBuffA", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool CharToOemBuffA(string lpszSrc, StringBuilder lpszDst, uint cchDstLength);

		/// <summary>
		/// Use the same hWnd and id that SetTimer used. When hWnd was 0, the id is the value
		/// SetTimer returned.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "KillTimer", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool KillTimer([HWND] uint hWnd, uint uIDEvent);

		/// <summary>
		/// This is the reverse of CharToOemA and has the same rule: the destination capacity must
		/// be at least the source length.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "OemToCharA", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool OemToCharA(string lpszSrc, StringBuilder lpszDst);

		/// <summary>
		/// This is the counted form of OemToCharA. cchDstLength bounds both the read and the write.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "OemToCharBuffA", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern LongBool OemToCharBuffA(string lpszSrc, StringBuilder lpszDst, uint cchDstLength);

		/// <summary>
		/// The delegate passed as lpTimerFunc must stay referenced from managed code until
		/// KillTimer runs. Otherwise the garbage collector may collect it while the native timer
		/// still calls it. With hWnd 0 the return value is the timer id, and that id is what
		/// KillTimer needs.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetTimer", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		internal static extern uint SetTimer([HWND] uint hWnd, uint nIDEvent, uint uElapse, TFNTimerProc lpTimerFunc);

		static Windows()
		{
			// System and Types must be initialized before InitializeWindows, the same ordering
			// rule as ActiveX.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			InitializeWindows();
		}

		internal static void InitializeWindows()
		{
		}

		private struct WinTypeAliases
		{
			public LongBool BOOL;
			public IntPtr PSID;
			public IntPtr PSECURITY_DESCRIPTOR;
			public IntPtr FARPROC;
			public IntPtr TFarProc;
			public IntPtr PROC_22;
			public IntPtr ENUMRESTYPEPROC;
			public IntPtr ENUMRESNAMEPROC;
			public IntPtr ENUMRESLANGPROC;
			public IntPtr TWinTrustSubject;
			public IntPtr HDEVNOTIFY;
		}
	}

}
