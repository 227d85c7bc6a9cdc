namespace Eco.Ocl.ParserCore
{
	/// <summary>The binary operators of OCL by binding strength: implies, or/xor, and, equality, order, sums, products.</summary>
	public class BoldOclYaccTable : SSYaccTable
	{
		public BoldOclYaccTable()
		{
			AddBinaryOperator("implies", 1);
			AddBinaryOperator("or", 2);
			AddBinaryOperator("xor", 2);
			AddBinaryOperator("and", 3);
			AddBinaryOperator("=", 4);
			AddBinaryOperator("<>", 4);
			AddBinaryOperator("<", 5);
			AddBinaryOperator(">", 5);
			AddBinaryOperator("<=", 5);
			AddBinaryOperator(">=", 5);
			AddBinaryOperator("+", 6);
			AddBinaryOperator("-", 6);
			AddBinaryOperator("*", 7);
			AddBinaryOperator("/", 7);
			AddBinaryOperator("div", 7);
			AddBinaryOperator("mod", 7);
		}
	}
}
