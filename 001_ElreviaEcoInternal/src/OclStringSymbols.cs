using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Eco.Internal.Units;

namespace Eco.Internal {
	/// <summary>
	/// The string operations: + and concat, size and length, toUpper, toLower, substring (1-based,
	/// both ends included), trim and strToInt. A null string counts as empty.
	/// </summary>
	internal class OclConcatSymbol : TBoldOclSymbol {
		/// <summary>
		/// Same name, argument types and result as the "concat" symbol below; only the name
		/// differs.
		/// </summary>
		protected override void Init() {
			InternalInit("+", new TOclType[] { Help.StringType, Help.StringType }, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 118, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// A null operand counts as empty, so "ab" + null gives "ab".
			Help.MakeNewString(Params.Result, (XString(Params.Nodes[0]) ?? "") + (XString(Params.Nodes[1]) ?? ""));
		}

		static OclConcatSymbol() {
			// Makes the BoldOclSymbolImplementations class constructor run before this symbol is
			// first used.
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}

		public OclConcatSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	/// <summary>
	/// Evaluates exactly like "+", since it inherits Evaluate; only the name it is installed under
	/// differs.
	/// </summary>
	internal class OclConcatNamedSymbol : OclConcatSymbol {
		protected override void Init() {
			InternalInit("concat", new TOclType[] { Help.StringType, Help.StringType }, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 118, false);
		}

		public OclConcatNamedSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclStringLengthSymbol : TBoldOclSymbol {
		protected override void Init() {
			InternalInit("length", new TOclType[] { Help.StringType }, TBoldOclDeduceMethod.tbodNo, Help.IntegerType, true, 119, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			Help.MakeNewInteger(Params.Result, (XString(Params.Nodes[0]) ?? "").Length);
		}

		public OclStringLengthSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	/// <summary>"size" of a string; installed before the collection size, which it shadows for strings.</summary>
	internal class OclStringSizeSymbol : OclStringLengthSymbol {
		/// <summary>
		/// Evaluate comes from the length symbol, so "size" and "length" of a string always agree.
		/// </summary>
		protected override void Init() {
			InternalInit("size", new TOclType[] { Help.StringType }, TBoldOclDeduceMethod.tbodNo, Help.IntegerType, true, 119, false);
		}

		public OclStringSizeSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclToUpperSymbol : TBoldOclSymbol {
		protected override void Init() {
			InternalInit("toUpper", new TOclType[] { Help.StringType }, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 120, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// The result follows the thread's current culture, so the same text can give different
			// results on machines with other settings.
			Help.MakeNewString(Params.Result, (XString(Params.Nodes[0]) ?? "").ToUpper(CultureInfo.CurrentCulture));
		}

		public OclToUpperSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclToLowerSymbol : TBoldOclSymbol {
		protected override void Init() {
			InternalInit("toLower", new TOclType[] { Help.StringType }, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 121, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			Help.MakeNewString(Params.Result, (XString(Params.Nodes[0]) ?? "").ToLower(CultureInfo.CurrentCulture));
		}

		public OclToLowerSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclTrimSymbol : TBoldOclSymbol {
		protected override void Init() {
			InternalInit("trim", new TOclType[] { Help.StringType }, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 121, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// Removes white space at both ends only; inner white space stays.
			Help.MakeNewString(Params.Result, (XString(Params.Nodes[0]) ?? "").Trim());
		}

		public OclTrimSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	/// <summary>substring(lower, upper): the characters lower to upper, counted from 1, clipped to the string.</summary>
	internal class OclSubstringSymbol : TBoldOclSymbol {
		protected override void Init() {
			InternalInit("substring", new TOclType[] { Help.StringType, Help.IntegerType, Help.IntegerType }, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 122, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			string text = XString(Params.Nodes[0]) ?? "";
			// Example: "Hello".substring(2, 4) gives first 1 and last 3, so Substring(1, 3) gives
			// "ell". A lower below 1 counts as 1 and an upper past the end counts as the length.
			int first = Math.Max(XInteger(Params.Nodes[1]), 1) - 1;
			int last = Math.Min(XInteger(Params.Nodes[2]), text.Length) - 1;
			// A lower above the upper, a lower past the end or an upper below 1 gives the empty
			// string and never throws.
			Help.MakeNewString(Params.Result, last < first ? "" : text.Substring(first, last - first + 1));
		}

		public OclSubstringSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	/// <summary>The integer a string spells; text that is no integer raises a conversion error.</summary>
	internal class OclStrToIntSymbol : TBoldOclSymbol {
		protected override void Init() {
			InternalInit("strToInt", new TOclType[] { Help.StringType }, TBoldOclDeduceMethod.tbodNo, Help.IntegerType, true, 123, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			int value;
			// Null is not turned into empty here, so a null string fails to parse and raises the
			// conversion error.
			string text = XString(Params.Nodes[0]);
			// Invariant culture with NumberStyles.Integer accepts a leading sign and white space
			// at either end, so " -42 " gives -42. Values outside the int range fail as well.
			if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
				throw new EBoldOclRunTimeError("%d: %s", new object[] { Params.Nodes[0].Position, BoldOclError.boeConversionError + ": " + text }, ErrorCode.None);
			Help.MakeNewInteger(Params.Result, value);
		}

		public OclStrToIntSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}
}
