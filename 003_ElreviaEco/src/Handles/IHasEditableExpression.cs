using Eco.Services;

namespace Eco.Handles
{
	/// <summary>
	/// A component with an OCL expression the designer's expression editor can edit: the expression
	/// and the context it is written in.
	/// </summary>
	public interface IHasEditableExpression
	{
		IStaticContext StaticContext { get; }
		string Expression { get; set; }
	}
}
