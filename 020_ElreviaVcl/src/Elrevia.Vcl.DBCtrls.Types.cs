using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>How a drop-down list lines up with its combo box.</summary>
	public enum TDropDownAlign { daLeft, daRight, daCenter }

	/// <summary>A control that shows data through a data link.</summary>
	public interface IDataControl
	{
		TDataLink GetDataLink();
	}
}
