using System;
using System.Collections.Generic;
using System.Globalization;
using Elrevia.Delphi;
using Eco.Ocl.ParserCore;

namespace Eco.Internal {

  /// <summary>
  /// Parses the OCL the framework uses into a tree of TBoldOclNode: literals (integers, reals,
  /// 'strings', #enumLiterals, Type::literal), names, member navigation (a.b), operation calls
  /// (a.op(x), a->op(x), a->op), iterations (a->select(x | body), a->collect(body) ...), let v = e in body, the
  /// prefix operators not and -, the binary operators of the grammar table (implies, or, xor, and,
  /// =, &lt;&gt;, &lt;, &gt;, &lt;=, &gt;=, +, -, *, /, div, mod) and if-then-else-endif. A syntax
  /// error raises EBoldOCLError whose message starts with the character position of the fault.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclParserCoreBackend")]
  public class TBoldOclParser {
    /// <summary>
    /// Names listed here become TBoldOclIteration nodes, matched ignoring case. Any other name
    /// becomes a plain operation.
    /// </summary>
    private static readonly string[] iterators = new string[] { "select", "reject", "collect", "exists", "forAll", "orderby", "orderdescending", "ordergeneric" };

    private readonly string text;
    private readonly SSYaccTable yaccTable;
    private readonly List<SSLexLexeme> lexemes;
    private int current;

    public TBoldOclParser(string Text, SSLexTable LexTable, SSYaccTable YaccTable) {
      text = Text;
      yaccTable = YaccTable;
      // The scanner reports lexical errors through Fail, so they raise the same EBoldOCLError with
      // a position as syntax errors do.
      lexemes = LexTable.Scan(Text, Fail);
    }

    public static bool IsIterator(string Name) {
      foreach (string iterator in iterators)
        if (string.Equals(iterator, Name, StringComparison.OrdinalIgnoreCase))
          return true;
      return false;
    }

    private static void Fail(int Position, string Reason) {
      // The message starts with the position, for example "7: " followed by the syntax-error text,
      // ": " and the reason. Fail always throws.
      throw new EBoldOCLError("%d: %s", new object[] { Position, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Units.BoldOclConst), Units.BoldOclConst.sOclSyntaxError) + ": " + Reason }, ErrorCode.None);
    }

    private SSLexLexeme Peek {
      get { return lexemes[current]; }
    }

    private SSLexLexeme PeekAt(int offset) {
      // The offset is clamped, so looking past the end returns the last lexeme.
      int index = Math.Min(current + offset, lexemes.Count - 1);
      return lexemes[index];
    }

    private SSLexLexeme Next() {
      SSLexLexeme result = lexemes[current];
      // Next never moves past the last lexeme, so reading at the end keeps returning it instead of
      // going out of range.
      if (current < lexemes.Count - 1)
        current++;
      return result;
    }

    private bool IsOperator(SSLexLexeme Lexeme, string Symbol) {
      return (Lexeme.Token == SSLexTable.TokenOperator) && (Lexeme.Text == Symbol);
    }

    private bool IsKeyword(SSLexLexeme Lexeme, string Word) {
      return (Lexeme.Token == SSLexTable.TokenKeyword) && (Lexeme.Text == Word);
    }

    private void Expect(string Symbol) {
      SSLexLexeme lexeme = Peek;
      // Operators and keywords both pass, so "(", "|", "in", "then" and "endif" are all checked
      // here.
      if (((lexeme.Token == SSLexTable.TokenOperator) || (lexeme.Token == SSLexTable.TokenKeyword)) && (lexeme.Text == Symbol)) {
        Next();
        return;
      }
      Unexpected(lexeme, Symbol);
    }

    private void Unexpected(SSLexLexeme Lexeme, string Expected) {
      // The reason quotes the lexeme found, or gives the expression-not-complete text at the end
      // of input. An expected symbol follows in parentheses.
      string found = Lexeme.Token == SSLexTable.TokenEnd ? Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Units.BoldOclConst), Units.BoldOclConst.sExpressionNotComplete) : "'" + Lexeme.Text + "'";
      Fail(Lexeme.Position, found + (Expected == null ? "" : " (" + Expected + ")"));
    }

    private string ExpectIdentifier() {
      SSLexLexeme lexeme = Peek;
      if (lexeme.Token != SSLexTable.TokenIdentifier)
        Unexpected(lexeme, null);
      Next();
      return lexeme.Text;
    }

    /// <summary>The tree of the whole text; anything left after the expression is a syntax error.</summary>
    public TBoldOclNode Parse() {
      // Level 1 admits every binary operator, because BinaryLevel gives 0 only for non-operators.
      TBoldOclNode result = ParseExpression(1);
      if (Peek.Token != SSLexTable.TokenEnd)
        Unexpected(Peek, null);
      return result;
    }

    private int BinaryLevel(SSLexLexeme Lexeme) {
      if ((Lexeme.Token != SSLexTable.TokenOperator) && (Lexeme.Token != SSLexTable.TokenKeyword))
        return 0;
      return yaccTable.BinaryPrecedence(Lexeme.Text);
    }

    /// <summary>Precedence climbing: binary operators of the same level associate to the left.</summary>
    private TBoldOclNode ParseExpression(int MinLevel) {
      TBoldOclNode left = ParseUnary();
      while (true) {
        SSLexLexeme op = Peek;
        int level = BinaryLevel(op);
        if ((level == 0) || (level < MinLevel))
          return left;
        Next();
        // The right side is parsed one level higher, so operators of the same level group to the
        // left: a - b - c gives (a - b) - c.
        TBoldOclNode right = ParseExpression(level + 1);
        left = MakeOperation(op.Text, op.Position, left, right);
      }
    }

    private static TBoldOclOperation MakeOperation(string Name, int Position, params TBoldOclNode[] Args) {
      TBoldOclOperation result = new TBoldOclOperation();
      result.OperationName = Name;
      result.Position = Position;
      foreach (TBoldOclNode arg in Args)
        result.Args.Add(arg);
      return result;
    }

    private TBoldOclNode ParseUnary() {
      SSLexLexeme lexeme = Peek;
      // Prefix operators nest ("not not x") and bind looser than postfix navigation, so -a.b gives
      // -(a.b). A negative number such as -1 becomes the operation "-" on the literal 1.
      if (IsKeyword(lexeme, "not") || IsOperator(lexeme, "-")) {
        Next();
        TBoldOclNode operand = ParseUnary();
        return MakeOperation(lexeme.Text, lexeme.Position, operand);
      }
      return ParsePostfix(ParsePrimary());
    }

    private TBoldOclNode ParsePrimary() {
      SSLexLexeme lexeme = Peek;
      switch (lexeme.Token) {
        case SSLexTable.TokenInteger: {
          Next();
          TBoldOclIntLiteral literal = new TBoldOclIntLiteral();
          literal.Position = lexeme.Position;
          int value;
          // NumberStyles.None accepts digits only. A value above int.MaxValue, for example
          // 2147483648, fails with a conversion error instead of overflowing.
          if (!int.TryParse(lexeme.Text, NumberStyles.None, CultureInfo.InvariantCulture, out value))
            Fail(lexeme.Position, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Units.BoldOclError), Units.BoldOclError.boeConversionError) + " '" + lexeme.Text + "'");
          literal.IntValue = value;
          literal.FloatValue = value;
          return literal;
        }
        case SSLexTable.TokenReal: {
          Next();
          TBoldOclNumericLiteral literal = new TBoldOclNumericLiteral();
          literal.Position = lexeme.Position;
          // The invariant culture makes "." the decimal separator whatever the current culture is.
          literal.FloatValue = double.Parse(lexeme.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
          return literal;
        }
        case SSLexTable.TokenString: {
          Next();
          TBoldOclStrLiteral literal = new TBoldOclStrLiteral();
          literal.Position = lexeme.Position;
          literal.StrValue = lexeme.Text;
          return literal;
        }
        case SSLexTable.TokenEnumLiteral: {
          Next();
          TBoldOclEnumLiteral literal = new TBoldOclEnumLiteral();
          literal.Position = lexeme.Position;
          literal.name = lexeme.Text;
          return literal;
        }
        case SSLexTable.TokenIdentifier: {
          Next();
          if (IsOperator(Peek, "::")) {
            // Type::literal names a literal of an enumeration type.
            Next();
            string literalName = ExpectIdentifier();
            TBoldOclEnumLiteral literal = new TBoldOclEnumLiteral();
            literal.Position = lexeme.Position;
            literal.name = lexeme.Text + "::" + literalName;
            return literal;
          }
          if (IsOperator(Peek, "(")) {
            // A call without a receiver ("oclIsTypeOf(Class)" in an iteration) applies to the implicit one.
            TBoldOclVariableReference implicitReceiver = new TBoldOclVariableReference();
            implicitReceiver.Position = lexeme.Position;
            // An empty VariableName marks the implicit receiver.
            implicitReceiver.VariableName = "";
            return ParseCall(implicitReceiver, lexeme.Text, lexeme.Position);
          }
          TBoldOclVariableReference reference = new TBoldOclVariableReference();
          reference.Position = lexeme.Position;
          reference.VariableName = lexeme.Text;
          return reference;
        }
        case SSLexTable.TokenKeyword:
          if (lexeme.Text == "let") {
            Next();
            TBoldOclLet let = new TBoldOclLet();
            let.Position = lexeme.Position;
            let.Variable = new TBoldOclVariableBinding();
            let.Variable.Position = Peek.Position;
            let.Variable.VariableName = ExpectIdentifier();
            // A type given after ":" in a let is read and dropped.
            if (IsOperator(Peek, ":")) {
              Next();
              ExpectIdentifier();
            }
            Expect("=");
            let.Variable.Value = ParseExpression(1);
            Expect("in");
            let.Body = ParseExpression(1);
            return let;
          }
          if (lexeme.Text == "if") {
            Next();
            TBoldOclNode condition = ParseExpression(1);
            Expect("then");
            TBoldOclNode thenPart = ParseExpression(1);
            Expect("else");
            TBoldOclNode elsePart = ParseExpression(1);
            Expect("endif");
            // if-then-else-endif becomes an operation named "if" with condition, then part and
            // else part as its three arguments.
            return MakeOperation("if", lexeme.Position, condition, thenPart, elsePart);
          }
          break;
        case SSLexTable.TokenOperator:
          if (lexeme.Text == "(") {
            Next();
            TBoldOclNode inner = ParseExpression(1);
            if (!IsOperator(Peek, ")"))
              Fail(Peek.Position, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Units.BoldOclError), Units.BoldOclError.boeUnMatchedParentesis));
            Next();
            // Parentheses leave no node of their own in the tree.
            return inner;
          }
          break;
      }
      Unexpected(lexeme, null);
      // Unreached, because Unexpected always throws through Fail.
      return null;
    }

    /// <summary>Navigation and calls after a primary: ".member", ".op(args)", "->op", "->op(args)", "->iterator(v | body)".</summary>
    private TBoldOclNode ParsePostfix(TBoldOclNode Node) {
      while (true) {
        SSLexLexeme lexeme = Peek;
        if (IsOperator(lexeme, ".")) {
          Next();
          SSLexLexeme nameLexeme = Peek;
          string name = ExpectIdentifier();
          if (IsOperator(Peek, "(")) {
            // ".op(args)" and "->op(args)" both go through ParseCall, so the tree does not record
            // which was written.
            Node = ParseCall(Node, name, nameLexeme.Position);
          }
          else {
            TBoldOclMember member = new TBoldOclMember();
            member.Position = nameLexeme.Position;
            member.MemberName = name;
            member.MemberOf = Node;
            Node = member;
          }
        }
        else if (IsOperator(lexeme, "->")) {
          Next();
          SSLexLexeme nameLexeme = Peek;
          string name = ExpectIdentifier();
          if (IsOperator(Peek, "(")) {
            Node = ParseCall(Node, name, nameLexeme.Position);
          }
          else {
            // "->op" without parentheses is always a plain operation with the receiver as its only
            // argument, even for an iterator name such as select.
            Node = MakeOperation(name, nameLexeme.Position, Node);
          }
        }
        else {
          return Node;
        }
      }
    }

    private TBoldOclNode ParseCall(TBoldOclNode Receiver, string Name, int Position) {
      Expect("(");
      if (IsIterator(Name)) {
        TBoldOclIteration iteration = new TBoldOclIteration();
        iteration.OperationName = Name;
        iteration.Position = Position;
        iteration.LoopVar = new TBoldOclVariableBinding();
        iteration.LoopVar.VariableName = "";
        iteration.LoopVar.Position = Position;
        // "v |" or "v : Type |" names the loop variable; otherwise the body refers to it implicitly.
        if ((Peek.Token == SSLexTable.TokenIdentifier) && (IsOperator(PeekAt(1), "|") || (IsOperator(PeekAt(1), ":") && (PeekAt(2).Token == SSLexTable.TokenIdentifier) && IsOperator(PeekAt(3), "|")))) {
          iteration.LoopVar.VariableName = Next().Text;
          if (IsOperator(Peek, ":")) {
            Next();
            // Skips ":" and the type name; the type is not kept.
            Next();
          }
          Expect("|");
        }
        iteration.Args.Add(Receiver);
        iteration.Args.Add(ParseExpression(1));
        if (string.Equals(Name, "ordergeneric", StringComparison.OrdinalIgnoreCase)) {
          // ordergeneric(v | key1, #Descending, key2, #Ascending ...): sorted by orderby's symbol on all keys.
          iteration.OperationName = "orderby";
          iteration.Specifier = TBoldOCLIteratorSpecifier.OclOrderGeneric;
          while (IsOperator(Peek, ",")) {
            Next();
            iteration.SortArgs.Add(ParseExpression(1));
          }
        }
        Expect(")");
        if (iteration.Specifier == TBoldOCLIteratorSpecifier.OclOrderGeneric)
          return iteration;
        // Iterators other than orderby and orderdescending keep the default specifier.
        if (string.Equals(Name, "orderby", StringComparison.OrdinalIgnoreCase))
          iteration.Specifier = TBoldOCLIteratorSpecifier.OclOrderBy;
        else if (string.Equals(Name, "orderdescending", StringComparison.OrdinalIgnoreCase))
          iteration.Specifier = TBoldOCLIteratorSpecifier.OclOrderDescending;
        return iteration;
      }
      // The receiver is the first argument and the call's arguments follow, so a.op(x, y) gives
      // op(a, x, y).
      TBoldOclOperation operation = MakeOperation(Name, Position, Receiver);
      // An empty argument list is allowed, and gives an operation with the receiver as its only
      // argument.
      if (!IsOperator(Peek, ")")) {
        operation.Args.Add(ParseExpression(1));
        while (IsOperator(Peek, ",")) {
          Next();
          operation.Args.Add(ParseExpression(1));
        }
      }
      if (!IsOperator(Peek, ")"))
        Fail(Peek.Position, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Units.BoldOclError), Units.BoldOclError.boeUnMatchedParentesis));
      Next();
      return operation;
    }
  }
}
