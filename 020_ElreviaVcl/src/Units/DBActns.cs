using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>The DBActns unit; its classes run its (empty) initialization before first use.</summary>
	[TUnitName("Elrevia.Vcl.DBActns")]
	public sealed class DBActns
	{
	}
}
