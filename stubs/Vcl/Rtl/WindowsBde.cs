// Stand-in for the `Elrevia.Vcl` runtime's Windows-unit handle aliases (HMODULE, HWND) and the TFNTimerProc callback type that the `DBTables` and `SqlExpr` units use.
using System;

namespace Elrevia.Vcl
{
	/// <summary>Marks an integer that is a module handle (Windows unit HMODULE).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HMODULEAttribute : Attribute { }

	/// <summary>Marks an integer that is a window handle (Windows unit HWND).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HWNDAttribute : Attribute { }

	/// <summary>The timer callback that SetTimer calls (Windows unit TFNTimerProc).</summary>
	public delegate void TFNTimerProc(uint hwnd, uint uMsg, uint idEvent, uint dwTime);
}
