using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>The DBCGrids unit.</summary>
	[TUnitName("Elrevia.Vcl.DBCGrids")]
	public sealed class DBCGrids
	{
		/// <summary>The shift keys held down now (Shift, Ctrl, Alt).</summary>
		public static TShiftState GetShiftState()
		{
			TShiftState result = 0;
			try
			{
				if (Windows.GetKeyState(Windows.VK_SHIFT) < 0)
				{
					result |= TShiftState.ssShift;
				}
				if (Windows.GetKeyState(Windows.VK_CONTROL) < 0)
				{
					result |= TShiftState.ssCtrl;
				}
				if (Windows.GetKeyState(Windows.VK_MENU) < 0)
				{
					result |= TShiftState.ssAlt;
				}
			}
			catch (DllNotFoundException)
			{
				// No keyboard state to ask on this system: no shift key counts as held.
			}
			return result;
		}
	}
}
