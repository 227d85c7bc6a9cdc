using System;
using System.Collections.Generic;
using System.Globalization;

namespace Eco.Ocl.ParserCore
{
	/// <summary>A token of an expression: its kind, its text and its character position.</summary>
	public class SSLexLexeme
	{
		public int Token;
		public string Text;
		public int Position;

		public SSLexLexeme(int token, string text, int position)
		{
			Token = token;
			Text = text;
			Position = position;
		}
	}

	/// <summary>
	/// The lexical table of an expression language: its keywords and its operator symbols, and the
	/// scanner that turns a text into lexemes with them. A language fills the table in its
	/// subclass (BoldOclLexTable).
	/// </summary>
	public class SSLexTable
	{
		public const int TokenEnd = 0;
		public const int TokenIdentifier = 1;
		public const int TokenInteger = 2;
		public const int TokenReal = 3;
		public const int TokenString = 4;
		public const int TokenEnumLiteral = 5;
		public const int TokenKeyword = 6;
		public const int TokenOperator = 7;

		private readonly Dictionary<string, bool> keywords = new Dictionary<string, bool>(StringComparer.Ordinal);
		private readonly List<string> operators = new List<string>();

		protected void AddKeyword(string keyword)
		{
			keywords[keyword] = true;
		}

		/// <summary>Operators are matched longest first, so "->" wins over "-".</summary>
		protected void AddOperator(string symbol)
		{
			operators.Add(symbol);
			operators.Sort(delegate(string a, string b) { return b.Length.CompareTo(a.Length); });
		}

		public bool IsKeyword(string word)
		{
			return keywords.ContainsKey(word);
		}

		/// <summary>
		/// The lexemes of the text, ending with an end lexeme. A character that starts no lexeme
		/// (position, character) and an unterminated string (position of its quote) are reported
		/// through the error callback, which is expected to throw.
		/// </summary>
		public List<SSLexLexeme> Scan(string text, Action<int, string> error)
		{
			List<SSLexLexeme> result = new List<SSLexLexeme>();
			int i = 0;
			while (i < text.Length)
			{
				char c = text[i];
				if (char.IsWhiteSpace(c))
				{
					i++;
					continue;
				}
				// A comment runs from "--" to the end of the line.
				if ((c == '-') && (i + 1 < text.Length) && (text[i + 1] == '-'))
				{
					while ((i < text.Length) && (text[i] != '\n'))
						i++;
					continue;
				}
				int start = i;
				if (char.IsLetter(c) || (c == '_'))
				{
					while ((i < text.Length) && (char.IsLetterOrDigit(text[i]) || (text[i] == '_')))
						i++;
					string word = text.Substring(start, i - start);
					result.Add(new SSLexLexeme(IsKeyword(word) ? TokenKeyword : TokenIdentifier, word, start));
					continue;
				}
				if (char.IsDigit(c))
				{
					while ((i < text.Length) && char.IsDigit(text[i]))
						i++;
					bool real = false;
					// A dot followed by a digit makes a real; "1..5" and "1.name" do not.
					if ((i + 1 < text.Length) && (text[i] == '.') && char.IsDigit(text[i + 1]))
					{
						real = true;
						i++;
						while ((i < text.Length) && char.IsDigit(text[i]))
							i++;
					}
					if ((i < text.Length) && ((text[i] == 'e') || (text[i] == 'E')))
					{
						int save = i;
						i++;
						if ((i < text.Length) && ((text[i] == '+') || (text[i] == '-')))
							i++;
						if ((i < text.Length) && char.IsDigit(text[i]))
						{
							real = true;
							while ((i < text.Length) && char.IsDigit(text[i]))
								i++;
						}
						else
						{
							i = save;
						}
					}
					result.Add(new SSLexLexeme(real ? TokenReal : TokenInteger, text.Substring(start, i - start), start));
					continue;
				}
				if (c == '\'')
				{
					// A quote inside a string is written twice.
					System.Text.StringBuilder value = new System.Text.StringBuilder();
					i++;
					bool closed = false;
					while (i < text.Length)
					{
						if (text[i] == '\'')
						{
							if ((i + 1 < text.Length) && (text[i + 1] == '\''))
							{
								value.Append('\'');
								i += 2;
								continue;
							}
							closed = true;
							i++;
							break;
						}
						value.Append(text[i]);
						i++;
					}
					if (!closed)
						error(start, Eco.Internal.Units.BoldOclError.boeunterminatedQoute);
					result.Add(new SSLexLexeme(TokenString, value.ToString(), start));
					continue;
				}
				if ((c == '#') && (i + 1 < text.Length) && (char.IsLetter(text[i + 1]) || (text[i + 1] == '_')))
				{
					i++;
					while ((i < text.Length) && (char.IsLetterOrDigit(text[i]) || (text[i] == '_')))
						i++;
					result.Add(new SSLexLexeme(TokenEnumLiteral, text.Substring(start + 1, i - start - 1), start));
					continue;
				}
				string symbol = null;
				foreach (string op in operators)
				{
					if (string.CompareOrdinal(text, i, op, 0, op.Length) == 0)
					{
						symbol = op;
						break;
					}
				}
				if (symbol == null)
				{
					error(start, Eco.Internal.Units.BoldOclError.boeInvalidCharacter + " '" + c + "'");
					i++;
					continue;
				}
				result.Add(new SSLexLexeme(TokenOperator, symbol, start));
				i += symbol.Length;
			}
			result.Add(new SSLexLexeme(TokenEnd, "", text.Length));
			return result;
		}
	}

	/// <summary>
	/// The grammar table of an expression language: the binding strength of its binary operators.
	/// A language fills it in its subclass (BoldOclYaccTable).
	/// </summary>
	public class SSYaccTable
	{
		private readonly Dictionary<string, int> precedence = new Dictionary<string, int>(StringComparer.Ordinal);

		protected void AddBinaryOperator(string symbol, int level)
		{
			precedence[symbol] = level;
		}

		/// <summary>How strongly the binary operator binds (higher binds stronger), or 0 when it is none.</summary>
		public int BinaryPrecedence(string symbol)
		{
			int level;
			return precedence.TryGetValue(symbol, out level) ? level : 0;
		}
	}
}
