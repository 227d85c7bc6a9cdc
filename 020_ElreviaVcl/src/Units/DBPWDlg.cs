using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>The DBPWDlg unit; its classes run its (empty) initialization before first use.</summary>
	[TUnitName("Elrevia.Vcl.DBPWDlg")]
	public sealed class DBPWDlg
	{
	}
}
