namespace Eco.Ocl.ParserCore
{
	/// <summary>The keywords and operator symbols of OCL.</summary>
	public class BoldOclLexTable : SSLexTable
	{
		public BoldOclLexTable()
		{
			foreach (string keyword in new string[] { "and", "or", "xor", "not", "implies", "if", "then", "else", "endif", "let", "in", "div", "mod" })
				AddKeyword(keyword);
			// The two-character operators are listed before the single characters they begin with,
			// such as "->" before "-".
			foreach (string symbol in new string[] { "->", "<>", "<=", ">=", "::", "..", "=", "<", ">", "+", "-", "*", "/", ".", ",", "(", ")", "[", "]", "{", "}", "|", ":" })
				AddOperator(symbol);
		}
	}
}
