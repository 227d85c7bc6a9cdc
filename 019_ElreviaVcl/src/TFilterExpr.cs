using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

// The filter expressions of the DBCommon unit: a tree of nodes (TExprNode) built by TFilterExpr,
// either from code (lookup filters) or from filter text (TExprParser), and written out in the
// engine's filter format: a header (version, total size, node count, node start, literal start),
// the nodes, and a literal pool holding field names and constant values.
namespace Elrevia.Vcl
{
	/// <summary>The operators of a filter expression.</summary>
	public enum TCANOperator
	{
		coNOTDEFINED, coISBLANK, coNOTBLANK, coEQ, coNE, coGT, coLT, coGE, coLE, coNOT, coAND, coOR, coTUPLE2, coFIELD2,
		coCONST2, coMINUS, coADD, coSUB, coMUL, coDIV, coMOD, coREM, coSUM, coCOUNT, coMIN, coMAX, coAVG, coCONT, coUDF2,
		coCONTINUE2, coLIKE, coIN, coLIST2, coUPPER, coLOWER, coFUNC2, coLISTELEM2, coASSIGN,
	}

	/// <summary>The kinds of node of a filter expression.</summary>
	public enum TExprNodeKind { enField, enConst, enOperator, enFunc }

	/// <summary>Options of the filter parser.</summary>
	[Flags]
	public enum TParserOptions { poExtSyntax = 1, poAggregate = 2, poDefaultExpr = 4, poUseOrigNames = 8, poFieldNameGiven = 16, poFieldDepend = 32 }

	/// <summary>One node of a filter expression.</summary>
	public class TExprNode
	{
		public TExprNodeKind FKind;
		public TCANOperator FOperator;
		public TField FField;
		public object FData;
		public TFieldType FDataType;
		public TExprNode FLeft;
		public TExprNode FRight;
		public bool FPartial;
		/// <summary>The node's offset in the written node area.</summary>
		internal int FOffset;
	}

	/// <summary>
	/// Builds filter expression trees over a dataset's fields and writes them in the engine's
	/// filter format. Comparisons of text fields honour foCaseInsensitive, and unless
	/// foNoPartialCompare is set a text constant ending in '*' matches by its leading part.
	/// </summary>
	public class TFilterExpr
	{
		// Node classes of the engine's filter format.
		private const int nodeUNARY = 1;
		private const int nodeBINARY = 2;
		private const int nodeCOMPARE = 3;
		private const int nodeFIELD = 4;
		private const int nodeCONST = 5;
		private const ushort CANEXPRVERSION = 2;
		/// <summary>
		/// Five ushort header values (version, total size, node count, node start, literal start)
		/// take 5 × 2 = 10 bytes.
		/// </summary>
		private const int HeaderSize = 10;

		protected readonly TDataSet FDataSet;
		protected readonly TFilterOptions FOptions;
		protected readonly TParserOptions FParserOptions;
		protected readonly ushort[] FFieldMap;
		/// <summary>
		/// Holds every node made, including nodes not reachable from the root, so that Free can
		/// drop them all.
		/// </summary>
		private readonly List<TExprNode> FNodes = new List<TExprNode>();

		public TFilterExpr(TDataSet DataSet, TFilterOptions Options, TParserOptions ParserOptions, string FieldName, TBits DependentFields, ushort[] FieldMap)
		{
			FDataSet = DataSet;
			FOptions = Options;
			FParserOptions = ParserOptions;
			FFieldMap = FieldMap;
		}

		/// <summary>
		/// Leaves take null Left and Right. An operator with only Left is written as a unary node.
		/// </summary>
		public TExprNode NewNode(TExprNodeKind Kind, TCANOperator Operator, object Data, TExprNode Left, TExprNode Right)
		{
			TExprNode node = new TExprNode();
			node.FKind = Kind;
			node.FOperator = Operator;
			node.FData = Data;
			node.FLeft = Left;
			node.FRight = Right;
			FNodes.Add(node);
			return node;
		}

		/// <summary>A comparison of Field with a constant value.</summary>
		public TExprNode NewCompareNode(TField Field, TCANOperator Operator, object Value)
		{
			// The constant takes the field's type, so ConstData writes it in the field's layout.
			// Field must not be null.
			TExprNode left = NewNode(TExprNodeKind.enField, TCANOperator.coNOTDEFINED, null, null, null);
			left.FField = Field;
			left.FDataType = Field.DataType;
			TExprNode right = NewNode(TExprNodeKind.enConst, TCANOperator.coNOTDEFINED, Value, null, null);
			right.FDataType = Field.DataType;
			return NewNode(TExprNodeKind.enOperator, Operator, null, left, right);
		}

		/// <summary>The expression rooted at Root in the engine's filter format.</summary>
		public byte[] GetFilterData(TExprNode Root)
		{
			// Nodes and literals go to separate streams because the header needs both sizes before
			// either is written. Each node stores offsets relative to its own area. Example: "Name
			// = 'A'" on a string field gives a 12-byte field node, a 14-byte constant node and a
			// 16-byte compare node, so nodes take 42 bytes. The literals "Name\0" and "A\0" take
			// 7, so total = 10 + 42 + 7 = 59.
			MemoryStream nodes = new MemoryStream();
			MemoryStream literals = new MemoryStream();
			BinaryWriter nodeWriter = new BinaryWriter(nodes);
			BinaryWriter literalWriter = new BinaryWriter(literals);
			int count = 0;
			// Count ends up as the number of nodes written, operands included.
			WriteNode(Root, nodeWriter, literalWriter, ref count);
			int nodeStart = HeaderSize;
			int literalStart = nodeStart + (int)nodes.Length;
			int total = literalStart + (int)literals.Length;
			MemoryStream result = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(result);
			writer.Write(CANEXPRVERSION);
			writer.Write((ushort)total);
			writer.Write((ushort)count);
			writer.Write((ushort)nodeStart);
			writer.Write((ushort)literalStart);
			writer.Write(nodes.ToArray());
			writer.Write(literals.ToArray());
			return result.ToArray();
		}

		/// <summary>Writes the operands first, then the node; returns the node's offset in the node area.</summary>
		private int WriteNode(TExprNode Node, BinaryWriter Nodes, BinaryWriter Literals, ref int Count)
		{
			// An empty tree or a missing operand goes to DatabaseError with SExprEmpty.
			if (Node == null)
			{
				Db.DatabaseError(DBConsts.SExprEmpty);
			}
			switch (Node.FKind)
			{
			case TExprNodeKind.enField:
			{
				// The name goes to the literal pool first. The node keeps only its pool offset,
				// and the name is zero-terminated.
				int nameOffset = WriteLiteral(Literals, Encoding.Default.GetBytes(Node.FField.FieldName + "\0"));
				Node.FOffset = (int)Nodes.BaseStream.Position;
				Nodes.Write(nodeFIELD);
				Nodes.Write((int)TCANOperator.coFIELD2);
				Nodes.Write((ushort)Node.FField.FieldNo);
				Nodes.Write((ushort)nameOffset);
				break;
			}
			case TExprNodeKind.enConst:
			{
				ushort type;
				byte[] data = ConstData(Node, out type);
				int offset = WriteLiteral(Literals, data);
				Node.FOffset = (int)Nodes.BaseStream.Position;
				Nodes.Write(nodeCONST);
				Nodes.Write((int)TCANOperator.coCONST2);
				Nodes.Write(type);
				Nodes.Write((ushort)data.Length);
				Nodes.Write((ushort)offset);
				break;
			}
			default:
			{
				// Post-order: operands are written before their parent, so their offsets are known
				// when the parent is written. Left is written before right. An absent operand is
				// written as 0.
				int left = Node.FLeft != null ? WriteNode(Node.FLeft, Nodes, Literals, ref Count) : 0;
				int right = Node.FRight != null ? WriteNode(Node.FRight, Nodes, Literals, ref Count) : 0;
				Node.FOffset = (int)Nodes.BaseStream.Position;
				// A node without a right operand (NOT, IS NULL, IS NOT NULL) is unary, whatever
				// its operator.
				if (Node.FRight == null)
				{
					Nodes.Write(nodeUNARY);
					Nodes.Write((int)Node.FOperator);
					Nodes.Write((ushort)left);
				}
				else if (IsComparison(Node.FOperator) && Node.FLeft.FKind == TExprNodeKind.enField && IsText(Node.FLeft.FDataType))
				{
					int partialLength = 0;
					if (Node.FPartial)
					{
						partialLength = Convert.ToString(Node.FRight.FData).Length;
					}
					Nodes.Write(nodeCOMPARE);
					Nodes.Write((int)Node.FOperator);
					// 0xFFFF asks for a case-insensitive compare and 0 for a case-sensitive one.
					Nodes.Write((ushort)((FOptions & TFilterOptions.foCaseInsensitive) != 0 ? 0xFFFF : 0));
					Nodes.Write((ushort)partialLength);
					Nodes.Write((ushort)left);
					Nodes.Write((ushort)right);
				}
				else
				{
					Nodes.Write(nodeBINARY);
					Nodes.Write((int)Node.FOperator);
					Nodes.Write((ushort)left);
					Nodes.Write((ushort)right);
				}
				break;
			}
			}
			Count++;
			return Node.FOffset;
		}

		private static int WriteLiteral(BinaryWriter Literals, byte[] Data)
		{
			int offset = (int)Literals.BaseStream.Position;
			Literals.Write(Data);
			return offset;
		}

		private static bool IsComparison(TCANOperator Operator)
		{
			return Operator >= TCANOperator.coEQ && Operator <= TCANOperator.coLE || Operator == TCANOperator.coLIKE;
		}

		private static bool IsText(TFieldType DataType)
		{
			return DataType == TFieldType.ftString || DataType == TFieldType.ftFixedChar || DataType == TFieldType.ftWideString || DataType == TFieldType.ftMemo;
		}

		/// <summary>A constant in the engine's layout for its field type; text is zero-terminated.</summary>
		private byte[] ConstData(TExprNode Node, out ushort Type)
		{
			TFieldType dataType = Node.FDataType;
			object value = Node.FData;
			// Text compared with a non-text field is converted to the field's type. Dates are read
			// in the current culture and numbers in the invariant culture. Text that does not
			// parse throws FormatException.
			if (value is string && !IsText(dataType) && dataType != TFieldType.ftUnknown)
			{
				string text = (string)value;
				switch (dataType)
				{
				case TFieldType.ftDate:
				case TFieldType.ftTime:
				case TFieldType.ftDateTime:
					value = DateTime.Parse(text, CultureInfo.CurrentCulture);
					break;
				case TFieldType.ftBoolean:
					value = bool.Parse(text);
					break;
				default:
					value = double.Parse(text, CultureInfo.InvariantCulture);
					break;
				}
			}
			if (dataType == TFieldType.ftUnknown)
			{
				dataType = value is string ? TFieldType.ftString : value is bool ? TFieldType.ftBoolean : value is DateTime ? TFieldType.ftDateTime : TFieldType.ftFloat;
			}
			int ordinal = (int)dataType;
			// Without a map, or for a type ordinal past its end, the engine type is 0.
			Type = FFieldMap != null && ordinal < FFieldMap.Length ? FFieldMap[ordinal] : (ushort)0;
			switch (dataType)
			{
			case TFieldType.ftSmallint:
			case TFieldType.ftWord:
				// Two bytes. Convert.ToInt16 throws OverflowException outside -32768..32767, for
				// ftWord as well.
				return BitConverter.GetBytes(Convert.ToInt16(value));
			case TFieldType.ftInteger:
			case TFieldType.ftAutoInc:
				return BitConverter.GetBytes(Convert.ToInt32(value));
			case TFieldType.ftLargeint:
				return BitConverter.GetBytes(Convert.ToInt64(value));
			case TFieldType.ftBoolean:
				// A two-byte 1 or 0.
				return BitConverter.GetBytes((short)(Convert.ToBoolean(value) ? 1 : 0));
			case TFieldType.ftFloat:
			case TFieldType.ftCurrency:
			case TFieldType.ftBCD:
			case TFieldType.ftFMTBcd:
				return BitConverter.GetBytes(Convert.ToDouble(value));
			case TFieldType.ftDate:
				// Days since 1 January of year 1, counting that day as 1.
				return BitConverter.GetBytes(Convert.ToDateTime(value).Date.Subtract(DateTime.MinValue).Days + 1);
			case TFieldType.ftTime:
				// Milliseconds since midnight, e.g. 12:00 → 43200000.
				return BitConverter.GetBytes((int)Convert.ToDateTime(value).TimeOfDay.TotalMilliseconds);
			case TFieldType.ftDateTime:
			case TFieldType.ftTimeStamp:
				// Milliseconds since 1 January of year 1, counting that day as day 1.
				return BitConverter.GetBytes(Convert.ToDateTime(value).Subtract(DateTime.MinValue).TotalMilliseconds + 86400000.0);
			default:
				string text = Convert.ToString(value);
				// TrimEnd drops every trailing '*', so "Sm**" becomes "Sm". With
				// foNoPartialCompare and no FPartial, the '*' stays in the literal.
				if (Node.FPartial || ((FOptions & TFilterOptions.foNoPartialCompare) == 0 && text.EndsWith("*")))
				{
					text = text.TrimEnd('*');
				}
				return Encoding.Default.GetBytes(text + "\0");
			}
		}

		/// <summary>
		/// Only the node list is dropped. The streams of GetFilterData are local to each call.
		/// </summary>
		public void Free()
		{
			FNodes.Clear();
		}
	}

	/// <summary>
	/// Reads filter text into a filter expression: field names (bare or in [brackets]), text
	/// constants in quotes, numbers, the comparisons = &lt;&gt; &lt; &gt; &lt;= &gt;=, IS [NOT] NULL,
	/// AND, OR, NOT and parentheses. FilterData is the written expression.
	/// </summary>
	public class TExprParser
	{
		private readonly TFilterExpr FFilter;
		private readonly TDataSet FDataSet;
		private readonly string FText;
		private int FPos;
		private byte[] FFilterData;

		/// <summary>
		/// The whole text is parsed and written here. Text left over after a complete expression is
		/// reported with SExprExpected.
		/// </summary>
		public TExprParser(TDataSet DataSet, string Text, TFilterOptions Options, TParserOptions ParserOptions, string FieldName, TBits DependentFields, ushort[] FieldMap)
		{
			FDataSet = DataSet;
			// Null text is read as empty, which ParseOperand reports as SExprEmpty.
			FText = Text ?? "";
			FFilter = new TFilterExpr(DataSet, Options, ParserOptions, FieldName, DependentFields, FieldMap);
			TExprNode root = ParseOr();
			SkipBlanks();
			if (FPos < FText.Length)
			{
				Db.DatabaseErrorFmt(DBConsts.SExprExpected, new object[] { FText.Substring(FPos) });
			}
			FFilterData = FFilter.GetFilterData(root);
		}

		public byte[] FilterData
		{
			get { return FFilterData; }
		}

		private void SkipBlanks()
		{
			while (FPos < FText.Length && char.IsWhiteSpace(FText[FPos]))
			{
				FPos++;
			}
		}

		private bool TakeWord(string Word)
		{
			SkipBlanks();
			// The word must end at a non-letter, non-digit character, so "order" is not taken as
			// "or".
			int end = FPos + Word.Length;
			if (end <= FText.Length && string.Compare(FText.Substring(FPos, Word.Length), Word, true) == 0
				&& (end == FText.Length || !char.IsLetterOrDigit(FText[end])))
			{
				FPos = end;
				return true;
			}
			return false;
		}

		private bool TakeSymbol(string Symbol)
		{
			SkipBlanks();
			if (string.CompareOrdinal(FText, FPos, Symbol, 0, Symbol.Length) == 0)
			{
				FPos += Symbol.Length;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Precedence from loosest: OR, AND, NOT, then comparison. Chains fold left, so "a or b or
		/// c" is ((a or b) or c).
		/// </summary>
		private TExprNode ParseOr()
		{
			TExprNode left = ParseAnd();
			while (TakeWord("or"))
			{
				left = FFilter.NewNode(TExprNodeKind.enOperator, TCANOperator.coOR, null, left, ParseAnd());
			}
			return left;
		}

		private TExprNode ParseAnd()
		{
			TExprNode left = ParseNot();
			while (TakeWord("and"))
			{
				left = FFilter.NewNode(TExprNodeKind.enOperator, TCANOperator.coAND, null, left, ParseNot());
			}
			return left;
		}

		private TExprNode ParseNot()
		{
			if (TakeWord("not"))
			{
				// NOT is taken recursively, so "not not a" nests twice. NOT applies to one
				// comparison, not to a following AND.
				return FFilter.NewNode(TExprNodeKind.enOperator, TCANOperator.coNOT, null, ParseNot(), null);
			}
			return ParseCompare();
		}

		private TExprNode ParseCompare()
		{
			TExprNode left = ParseOperand();
			// Only a left operand is given, so WriteNode writes IS [NOT] NULL as a unary node.
			if (TakeWord("is"))
			{
				bool not = TakeWord("not");
				if (!TakeWord("null"))
				{
					Db.DatabaseErrorFmt(DBConsts.SExprExpected, new object[] { FText.Substring(FPos) });
				}
				return FFilter.NewNode(TExprNodeKind.enOperator, not ? TCANOperator.coNOTBLANK : TCANOperator.coISBLANK, null, left, null);
			}
			TCANOperator op;
			// Two-character symbols must be tried before their one-character prefixes, otherwise
			// "<=" would be read as "<" followed by "=".
			if (TakeSymbol("<>")) op = TCANOperator.coNE;
			else if (TakeSymbol("<=")) op = TCANOperator.coLE;
			else if (TakeSymbol(">=")) op = TCANOperator.coGE;
			else if (TakeSymbol("=")) op = TCANOperator.coEQ;
			else if (TakeSymbol("<")) op = TCANOperator.coLT;
			else if (TakeSymbol(">")) op = TCANOperator.coGT;
			else if (TakeWord("like")) op = TCANOperator.coLIKE;
			else return left;
			TExprNode right = ParseOperand();
			// A constant takes the type of the field it is compared with.
			if (left.FKind == TExprNodeKind.enField && right.FKind == TExprNodeKind.enConst)
			{
				right.FDataType = left.FDataType;
			}
			else if (right.FKind == TExprNodeKind.enField && left.FKind == TExprNodeKind.enConst)
			{
				left.FDataType = right.FDataType;
			}
			return FFilter.NewNode(TExprNodeKind.enOperator, op, null, left, right);
		}

		private TExprNode ParseOperand()
		{
			SkipBlanks();
			if (FPos >= FText.Length)
			{
				Db.DatabaseError(DBConsts.SExprEmpty);
			}
			char c = FText[FPos];
			if (c == '(')
			{
				FPos++;
				TExprNode inner = ParseOr();
				if (!TakeSymbol(")"))
				{
					Db.DatabaseErrorFmt(DBConsts.SExprExpected, new object[] { ")" });
				}
				return inner;
			}
			// Either quote character opens a string. A doubled quote inside stands for one, e.g.
			// 'O''Neil' → O'Neil.
			if (c == '\'' || c == '"')
			{
				StringBuilder text = new StringBuilder();
				FPos++;
				while (FPos < FText.Length)
				{
					if (FText[FPos] == c)
					{
						if (FPos + 1 < FText.Length && FText[FPos + 1] == c)
						{
							text.Append(c);
							FPos += 2;
							continue;
						}
						break;
					}
					text.Append(FText[FPos++]);
				}
				// Steps past the closing quote. An unterminated string runs to the end of the
				// text.
				FPos++;
				TExprNode constant = FFilter.NewNode(TExprNodeKind.enConst, TCANOperator.coNOTDEFINED, text.ToString(), null, null);
				constant.FDataType = TFieldType.ftString;
				return constant;
			}
			// After the first character only digits, '.', 'e' and 'E' are taken, so a sign after
			// 'e' ends the number. A lone '-' or '.' fails double.Parse with FormatException.
			if (char.IsDigit(c) || c == '-' || c == '.')
			{
				int start = FPos++;
				while (FPos < FText.Length && (char.IsDigit(FText[FPos]) || FText[FPos] == '.' || FText[FPos] == 'e' || FText[FPos] == 'E'))
				{
					FPos++;
				}
				TExprNode number = FFilter.NewNode(TExprNodeKind.enConst, TCANOperator.coNOTDEFINED, double.Parse(FText.Substring(start, FPos - start), CultureInfo.InvariantCulture), null, null);
				number.FDataType = TFieldType.ftFloat;
				return number;
			}
			string name;
			if (c == '[')
			{
				// Brackets allow names with blanks or operator characters. The name runs to the
				// first ']'.
				int close = FText.IndexOf(']', FPos);
				if (close < 0)
				{
					Db.DatabaseErrorFmt(DBConsts.SExprExpected, new object[] { "]" });
				}
				name = FText.Substring(FPos + 1, close - FPos - 1);
				FPos = close + 1;
			}
			else
			{
				int start = FPos;
				// Bare names take letters, digits, '_' and '.'.
				while (FPos < FText.Length && (char.IsLetterOrDigit(FText[FPos]) || FText[FPos] == '_' || FText[FPos] == '.'))
				{
					FPos++;
				}
				if (FPos == start)
				{
					Db.DatabaseErrorFmt(DBConsts.SExprExpected, new object[] { FText.Substring(start) });
				}
				name = FText.Substring(start, FPos - start);
			}
			TField field = FDataSet.FieldByName(name);
			TExprNode node = FFilter.NewNode(TExprNodeKind.enField, TCANOperator.coNOTDEFINED, null, null, null);
			node.FField = field;
			node.FDataType = field.DataType;
			return node;
		}

		public void Free()
		{
			FFilter.Free();
		}
	}
}
