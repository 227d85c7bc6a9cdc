namespace Eco.UmlRt
{
	public interface IExpression
	{
		/// <summary>
		/// IConstraint.Body returns this interface, not the string.
		/// </summary>
		string Body { get; }
	}
}
