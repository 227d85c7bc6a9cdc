using System;

namespace Elrevia.Vcl
{
	/// <summary>
	/// One index option; a TIndexOptions value holds option n as bit 1 &lt;&lt; n.
	/// </summary>
	public enum TIndexOption { ixPrimary, ixUnique, ixDescending, ixCaseInsensitive, ixExpression, ixNonMaintained }
}
