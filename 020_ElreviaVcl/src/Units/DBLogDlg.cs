using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>The DBLogDlg unit; its classes run its (empty) initialization before first use.</summary>
	[TUnitName("Elrevia.Vcl.DBLogDlg")]
	public sealed class DBLogDlg
	{
	}
}
