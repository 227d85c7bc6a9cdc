namespace Eco.Handles
{
	/// <summary>
	/// What kind of text an expression editor is given: an OCL query (Ocl, EkQuery), an OCL query
	/// that gives a collection to run in the database (Collection), or a string literal
	/// (ppk_StringLiteral).
	/// </summary>
	public enum ExpressionKind
	{
		Ocl,
		EkQuery,
		Collection,
		ppk_StringLiteral
	}
}
