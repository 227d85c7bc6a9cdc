using System.ComponentModel;
using Elrevia.Delphi;

namespace Eco.Vcl
{
	/// <summary>
	/// The expression handle of the component palette: the result of an OCL expression on the
	/// root value, as a dataset.
	/// </summary>
	[ToolboxItem(true)]
	[TUnitName("Eco.Vcl.ExpressionHandle")]
	public class TExpressionHandle : TCustomExpressionHandle
	{
		public TExpressionHandle(Component AOwner) : base(AOwner)
		{
		}
	}
}
