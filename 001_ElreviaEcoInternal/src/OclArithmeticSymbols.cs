using System;
using System.Runtime.CompilerServices;
using Eco.Internal.Units;
using Eco.ObjectRepresentation;

namespace Eco.Internal {
	/// <summary>
	/// The operators =, &lt;&gt;, &lt;, &gt;, &lt;=, &gt;=, +, -, *, /, div and mod, and the numeric
	/// operations abs, max, min, round and floor. The numeric ones give an integer when the
	/// deduced result type is integer, else a real.
	/// </summary>
	internal abstract class OclNumericSymbol : TBoldOclSymbol {
		protected OclNumericSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}

		static OclNumericSymbol() {
			// Forces BoldOclSymbolImplementations' static setup to run before any numeric symbol
			// is used.
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}

		protected bool ResultIsInteger(TBoldOclSymbolParameters Params) {
			// A missing result type counts as not integer, so the result is stored as a real.
			return (Params.Result.OCLType != null) && Params.Result.OCLType.IsIntegerType();
		}

		/// <summary>Stores a numeric result as an integer or a real, by the result type; an integer result that overflows raises.</summary>
		protected void MakeResult(TBoldOclSymbolParameters Params, double Value) {
			// Math.Round here rounds halves to even: 2.5 gives 2 and 3.5 gives 4. The checked cast
			// throws OverflowException outside int range; 2147483647 + 1 as an integer result
			// raises.
			if (ResultIsInteger(Params))
				Help.MakeNewInteger(Params.Result, checked((int) Math.Round(Value)));
			else
				Help.MakeNewNumeric(Params.Result, Value);
		}

		protected static bool IsNull(TBoldOclNode Node) {
			// A missing element and an element holding null both count as null.
			return (Node.Element == null) || (Node.Element.AsObject == null);
		}
	}

	/// <summary>Equality of two values: objects by identity, numbers by value across integer and real, an enumeration value and a literal name by name.</summary>
	internal class OclEqualSymbol : TBoldOclSymbol {
		protected override void Init() {
			InternalInit("=", new TOclType[] { null, null }, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 100, false);
		}

		internal static bool AreEqual(IElement Left, IElement Right) {
			// When either side is an object, only the identity of the underlying objects counts;
			// values and IsEqual are not consulted.
			if ((Left is IObject) || (Right is IObject))
				return ReferenceEquals(TBoldOclEvaluatorVisitor.ObjectOf(Left), TBoldOclEvaluatorVisitor.ObjectOf(Right));
			object l = Left == null ? null : Left.AsObject;
			object r = Right == null ? null : Right.AsObject;
			// Two nulls are equal, and a null and a value are not. The orderings instead give
			// false for any null.
			if ((l == null) || (r == null))
				return (l == null) && (r == null);
			if (ReferenceEquals(l, r) || l.Equals(r))
				return true;
			// Numbers compare by value across types: 2 = 2.0 is true.
			if (TOclType.IsNumericType(l.GetType()) && TOclType.IsNumericType(r.GetType()))
				return Convert.ToDouble(l) == Convert.ToDouble(r);
			// The name is compared case-sensitively: an enumeration value Red equals "Red" but not
			// "red".
			if ((l is Enum) && (r is string))
				return string.Equals(l.ToString(), (string) r, StringComparison.Ordinal);
			if ((r is Enum) && (l is string))
				return string.Equals(r.ToString(), (string) l, StringComparison.Ordinal);
			// Anything not settled above falls back to the element's own equality.
			return Left.IsEqual(Right);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			Help.MakeNewBoolean(Params.Result, AreEqual(Params.Nodes[0].Element, Params.Nodes[1].Element));
		}

		public OclEqualSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclNotEqualSymbol : TBoldOclSymbol {
		protected override void Init() {
			InternalInit("<>", new TOclType[] { null, null }, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 101, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// The exact negation of =, so null <> null is false and null <> 1 is true.
			Help.MakeNewBoolean(Params.Result, !OclEqualSymbol.AreEqual(Params.Nodes[0].Element, Params.Nodes[1].Element));
		}

		public OclNotEqualSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	/// <summary>The orderings &lt;, &gt;, &lt;=, &gt;=; a comparison with a null value is false.</summary>
	internal abstract class OclOrderSymbol : OclNumericSymbol {
		protected OclOrderSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}

		/// <summary>
		/// Receives a negative, zero or positive comparison; each ordering maps the sign to true or
		/// false.
		/// </summary>
		protected abstract bool Holds(int Comparison);

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// With a null operand every ordering is false, so neither a < b nor a >= b holds.
			if (IsNull(Params.Nodes[0]) || IsNull(Params.Nodes[1])) {
				Help.MakeNewBoolean(Params.Result, false);
				return;
			}
			Help.MakeNewBoolean(Params.Result, Holds(BoldOclSymbolImplementations.CompareSymbols(Params)));
		}
	}

	internal class OclLessSymbol : OclOrderSymbol {
		protected override void Init() {
			InternalInit("<", new TOclType[] { null, null }, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 102, true);
		}

		protected override bool Holds(int Comparison) {
			return Comparison < 0;
		}

		public OclLessSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclGreaterSymbol : OclOrderSymbol {
		protected override void Init() {
			InternalInit(">", new TOclType[] { null, null }, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 103, true);
		}

		protected override bool Holds(int Comparison) {
			return Comparison > 0;
		}

		public OclGreaterSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclLessOrEqualSymbol : OclOrderSymbol {
		protected override void Init() {
			InternalInit("<=", new TOclType[] { null, null }, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 104, true);
		}

		protected override bool Holds(int Comparison) {
			return Comparison <= 0;
		}

		public OclLessOrEqualSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclGreaterOrEqualSymbol : OclOrderSymbol {
		protected override void Init() {
			InternalInit(">=", new TOclType[] { null, null }, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 105, true);
		}

		protected override bool Holds(int Comparison) {
			return Comparison >= 0;
		}

		public OclGreaterOrEqualSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclPlusSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("+", new TOclType[] { Help.NumericType, Help.NumericType }, TBoldOclDeduceMethod.tbodLCC, null, true, 106, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// The sum is computed as a double and stored by result type: 1 + 2.5 with a real
			// result gives 3.5.
			MakeResult(Params, XNumeric(Params.Nodes[0]) + XNumeric(Params.Nodes[1]));
		}

		public OclPlusSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclMinusSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("-", new TOclType[] { Help.NumericType, Help.NumericType }, TBoldOclDeduceMethod.tbodLCC, null, true, 107, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			MakeResult(Params, XNumeric(Params.Nodes[0]) - XNumeric(Params.Nodes[1]));
		}

		public OclMinusSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclNegateSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("-", new TOclType[] { Help.NumericType }, TBoldOclDeduceMethod.tbodCopyArg1, null, false, 108, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// As an integer, negating -2147483648 gives 2147483648, which is beyond int range and
			// raises.
			MakeResult(Params, -XNumeric(Params.Nodes[0]));
		}

		public OclNegateSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclTimesSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("*", new TOclType[] { Help.NumericType, Help.NumericType }, TBoldOclDeduceMethod.tbodLCC, null, true, 109, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// 50000 * 50000 = 2500000000 exceeds int.MaxValue, so an integer result raises rather
			// than wrapping.
			MakeResult(Params, XNumeric(Params.Nodes[0]) * XNumeric(Params.Nodes[1]));
		}

		public OclTimesSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	/// <summary>Real division; dividing by zero raises a runtime error.</summary>
	internal class OclDivideSymbol : OclNumericSymbol {
		protected override void Init() {
			// The result is always real, even for two integers: 7 / 2 gives 3.5.
			InternalInit("/", new TOclType[] { Help.NumericType, Help.NumericType }, TBoldOclDeduceMethod.tbodNo, Help.RealType, true, 110, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			double divisor = XNumeric(Params.Nodes[1]);
			// The check is made after conversion, so 0 and 0.0 both raise. Double division would
			// otherwise give infinity or NaN without failing.
			if (divisor == 0.0)
				throw new EBoldOclRunTimeError("%d: %s", new object[] { Params.Nodes[1].Position, BoldOclError.borteDivisionByZero }, ErrorCode.None);
			Help.MakeNewNumeric(Params.Result, XNumeric(Params.Nodes[0]) / divisor);
		}

		public OclDivideSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	/// <summary>Integer division (truncating); dividing by zero raises a runtime error.</summary>
	internal class OclDivSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("div", new TOclType[] { Help.IntegerType, Help.IntegerType }, TBoldOclDeduceMethod.tbodNo, Help.IntegerType, true, 111, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			int divisor = XInteger(Params.Nodes[1]);
			// Checked first so the error carries the divisor's position. Truncation is toward
			// zero: 7 div 2 = 3 and -7 div 2 = -3.
			if (divisor == 0)
				throw new EBoldOclRunTimeError("%d: %s", new object[] { Params.Nodes[1].Position, BoldOclError.borteDivisionByZero }, ErrorCode.None);
			Help.MakeNewInteger(Params.Result, XInteger(Params.Nodes[0]) / divisor);
		}

		public OclDivSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclModSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("mod", new TOclType[] { Help.IntegerType, Help.IntegerType }, TBoldOclDeduceMethod.tbodNo, Help.IntegerType, true, 112, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			int divisor = XInteger(Params.Nodes[1]);
			if (divisor == 0)
				throw new EBoldOclRunTimeError("%d: %s", new object[] { Params.Nodes[1].Position, BoldOclError.borteDivisionByZero }, ErrorCode.None);
			// The sign follows the dividend: -7 mod 3 = -1 and 7 mod -3 = 1.
			Help.MakeNewInteger(Params.Result, XInteger(Params.Nodes[0]) % divisor);
		}

		public OclModSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclAbsSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("abs", new TOclType[] { Help.NumericType }, TBoldOclDeduceMethod.tbodCopyArg1, null, true, 113, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// abs(-2147483648) with an integer result is beyond int range and raises.
			MakeResult(Params, Math.Abs(XNumeric(Params.Nodes[0])));
		}

		public OclAbsSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclMaxSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("max", new TOclType[] { Help.NumericType, Help.NumericType }, TBoldOclDeduceMethod.tbodLCC, null, true, 114, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// Compared as doubles and stored by result type: max(2, 3.5) with a real result gives
			// 3.5.
			MakeResult(Params, Math.Max(XNumeric(Params.Nodes[0]), XNumeric(Params.Nodes[1])));
		}

		public OclMaxSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclMinSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("min", new TOclType[] { Help.NumericType, Help.NumericType }, TBoldOclDeduceMethod.tbodLCC, null, true, 115, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			MakeResult(Params, Math.Min(XNumeric(Params.Nodes[0]), XNumeric(Params.Nodes[1])));
		}

		public OclMinSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	/// <summary>The nearest integer; halves round away from zero.</summary>
	internal class OclRoundSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("round", new TOclType[] { Help.NumericType }, TBoldOclDeduceMethod.tbodNo, Help.IntegerType, true, 116, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// Halves go away from zero, unlike MakeResult: 2.5 gives 3 and -2.5 gives -3. Values
			// outside int range raise.
			Help.MakeNewInteger(Params.Result, checked((int) Math.Round(XNumeric(Params.Nodes[0]), MidpointRounding.AwayFromZero)));
		}

		public OclRoundSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}

	internal class OclFloorSymbol : OclNumericSymbol {
		protected override void Init() {
			InternalInit("floor", new TOclType[] { Help.NumericType }, TBoldOclDeduceMethod.tbodNo, Help.IntegerType, true, 117, false);
		}

		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// Rounds toward negative infinity: 2.9 gives 2 and -2.5 gives -3. Values outside int
			// range raise.
			Help.MakeNewInteger(Params.Result, checked((int) Math.Floor(XNumeric(Params.Nodes[0]))));
		}

		public OclFloorSymbol(TBoldOclSymbolHelp Help) : base(Help) {
		}
	}
}
