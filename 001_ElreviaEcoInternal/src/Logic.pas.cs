/*
 * Each class here defines one OCL operation. Init registers the operation's name, its argument
 * types and its result type through InternalInit. Evaluate reads the already-evaluated argument
 * nodes through XString, XInteger, XBoolean, XList and XNumeric. It then writes the answer into
 * Params.Result, either by building a new value with the Help.MakeNew* calls or by moving or
 * cloning an argument's value there. Each operation handles a null list argument in its own way,
 * so the case-by-case rules are noted at each Evaluate. Exists and ForAll do not compute a whole
 * answer in one call: they fold one boolean into the value already held in Params.Result.
 */
using System;
using Eco.Internal.Units;
using Eco.ObjectRepresentation;

namespace Eco.Internal {
    /// <summary>
    /// Left-pads a string to a target length by repeating a pad string in front of it, and cuts off
    /// the excess from the left.
    /// </summary>
    internal class OclPadLeft : TBoldOclSymbol {
        protected override void Init()
        {
            // The arguments are, in order, the source string, the target length and the pad
            // string.
            var inParamTypes = new[] { Help.StringType, Help.IntegerType, Help.StringType };
            InternalInit("pad", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 123, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            int len;
            string itOk;
            // A null source is treated as an empty string so that Length can be read. With a pad
            // of "0" and a length of 3, a null source gives "000".
            var str = XString(Params.Nodes[0]) ?? "";
            len = XInteger(Params.Nodes[1]);
            // A string whose length already equals or exceeds len is returned unchanged and is
            // never shortened. The pad argument is read only when padding is needed, so an empty
            // pad is accepted when the source is already long enough.
            if (str.Length < len)
            {
                itOk = XString(Params.Nodes[2]);
                // An empty pad would never lengthen the string, so the loop below would not end.
                // The error is raised before the loop is entered.
                if (string.IsNullOrEmpty(itOk))
                {
                    throw new EBoldOclRunTimeError(BoldOclError.bortePadStringEmpty, new object[] { (byte)0 }, 0);
                }

                // Whole copies of the pad are prepended, so the string can overshoot the target.
                // For "7", a length of 4 and a pad of "ab", the string goes "ab7" (3 characters)
                // and then "abab7" (5 characters).
                while (str.Length < len)
                {
                    str = itOk + str;
                }

                if (str.Length != len)
                {
                    // Keeps the rightmost len characters, which drops the surplus from the start
                    // of the padding. "abab7" becomes "bab7", so the original text always stays at
                    // the end.
                    str = str.Substring(str.Length - len, len);
                }
            }

            Help.MakeNewString(Params.Result, str);
        }

        public OclPadLeft(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    /// <summary>
    /// Right-pads a string to a target length by appending copies of a pad string, then cuts the
    /// result back to exactly len characters.
    /// </summary>
    internal class OclPadRight : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.StringType, Help.IntegerType, Help.StringType };
            InternalInit("postPad", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.StringType, true, 124, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            int len;
            string itOk;
            // A null source is treated as an empty string. A zero or negative length skips padding
            // and returns the source as it is.
            var str = XString(Params.Nodes[0]) ?? "";
            len = XInteger(Params.Nodes[1]);
            if (str.Length < len)
            {
                itOk = XString(Params.Nodes[2]);
                // An empty pad would make the append loop endless, so it is rejected. The check
                // happens only when padding is actually required.
                if (string.IsNullOrEmpty(itOk))
                    throw new EBoldOclRunTimeError(BoldOclError.bortePadStringEmpty, new object[] { (byte)0 }, 0);
                // Appends whole copies of the pad and may overshoot. For "7", a length of 4 and a
                // pad of "ab", the string goes "7ab" and then "7abab".
                while (str.Length < len)
                    str = str + itOk;
                // Keeps the leftmost len characters, so "7abab" becomes "7aba". The source text
                // stays at the start and only the trailing padding is cut.
                if (str.Length != len)
                    str = str.Substring(0, len);
            }

            Help.MakeNewString(Params.Result, str);
        }

        public OclPadRight(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclOr : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.BooleanType, Help.BooleanType };
            InternalInit("or", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 125, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // The C# || operator short-circuits: when the first node is true, the second node's
            // value is not read.
            Help.MakeNewBoolean(Params.Result, XBoolean(Params.Nodes[0]) || XBoolean(Params.Nodes[1]));
        }

        public OclOr(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclAnd : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.BooleanType, Help.BooleanType };
            InternalInit("and", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 126, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // The && operator short-circuits: when the first node is false, the second node's
            // value is not read.
            Help.MakeNewBoolean(Params.Result, XBoolean(Params.Nodes[0]) && XBoolean(Params.Nodes[1]));
        }

        public OclAnd(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclNot : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.BooleanType };
            InternalInit("not", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 129, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            Help.MakeNewBoolean(Params.Result, !XBoolean(Params.Nodes[0]));
        }

        public OclNot(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclXor : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.BooleanType, Help.BooleanType };
            InternalInit("xor", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 127, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // Inequality of two booleans is exclusive-or. true/false and false/true give true,
            // while equal inputs give false.
            Help.MakeNewBoolean(Params.Result, XBoolean(Params.Nodes[0]) != XBoolean(Params.Nodes[1]));
        }

        public OclXor(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclImplies : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.BooleanType, Help.BooleanType };
            InternalInit("implies", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 128, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // Material implication: a false first operand makes the result true whatever the
            // second is. Only true followed by false yields false.
            Help.MakeNewBoolean(Params.Result, !XBoolean(Params.Nodes[0]) || XBoolean(Params.Nodes[1]));
        }

        public OclImplies(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclIf : TBoldOclSymbol {
        protected override void Init()
        {
            // Only the condition is typed as boolean. The two branch argument types are left null
            // here.
            var inParamTypes = new[] { Help.BooleanType, null, null };
            InternalInit("if", inParamTypes, TBoldOclDeduceMethod.tbodLCC23, null, true, 130, false);
        }

        /// <summary>
        /// The operation is reported read-only if it has fewer than three arguments, or if either
        /// branch argument is read-only. It is not read-only only when both branches are writable.
        /// </summary>
        public override bool IsReadOnly(TBoldOclOperation Operation)
        {
            return Operation.Args.Count() < 3 || Operation.Args[1].IsReadOnly || Operation.Args[2].IsReadOnly;
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // Only the chosen branch's value is moved into the result. The other branch node is
            // left untouched.
            if (XBoolean(Params.Nodes[0]))
            {
                Params.Nodes[1].TransferValue(Params.Result);
            }
            else
            {
                Params.Nodes[2].TransferValue(Params.Result);
            }
        }

        public OclIf(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclSize : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType };
            InternalInit("size", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.IntegerType, true, 131, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            var e = XList(Params.Nodes[0]);
            // A null list counts as size 0 rather than raising an error.
            if (e == null)
            {
                Help.MakeNewInteger(Params.Result, 0);
            }
            else
            {
                Help.MakeNewInteger(Params.Result, e.Count);
            }
        }

        public OclSize(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclIncludes : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType, null };
            // Takes a list and an element. The element's parameter type is left null.
            InternalInit("includes", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 132, true);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            var Result = false;
            var list = XList(Params.Nodes[0]);
            // A null list yields false.
            if (list != null)
            {
                var index = 0;
                var lastIndex = list.Count - 1;
                // The loop always runs over the whole list. However, || stops calling IsEqual once
                // a match has set Result to true. Elements are compared with IsEqual against the
                // second argument's element.
                for (var i = index; i <= lastIndex; i++)
                {
                    Result = Result || list[i].IsEqual(Params.Nodes[1].Element);
                }
            }

            Help.MakeNewBoolean(Params.Result, Result);
        }

        public OclIncludes(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclCount : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType, null };
            InternalInit("count", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.IntegerType, true, 133, true);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            var Result = 0;
            var list = XList(Params.Nodes[0]);
            // A null list yields 0, and the early return skips reading the element argument.
            if (list == null)
            {
                Help.MakeNewInteger(Params.Result, 0);
                return;
            }

            // The element is fetched once and reused for every comparison. Each list item that
            // IsEqual reports as matching adds one, so duplicates are counted. For example, [a, b,
            // a] counted against a gives 2.
            var element = Params.Nodes[1].Element;
            var index = 0;
            var lastIndex = list.Count - 1;
            for (var i = index; i <= lastIndex; i++)
            {
                if (list[i].IsEqual(element))
                {
                    Result++;
                }
            }

            Help.MakeNewInteger(Params.Result, Result);
        }

        public OclCount(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclIncludesAll : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType, Help.ListType };
            InternalInit("includesAll", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 134, true);
        }

        /// <summary>
        /// Checks that every item of the second list is in the first list. Membership uses
        /// Contains, not the IsEqual comparison used by includes and count.
        /// </summary>
        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            var i = 0;
            var list = XList(Params.Nodes[0]);
            var list2 = XList(Params.Nodes[1]);
            // A null or empty second list is always included, even when the first list is null.
            // This test comes first on purpose, so the next check only applies when there is
            // something to look for.
            if (list2 == null || list2.Count == 0)
            {
                Help.MakeNewBoolean(Params.Result, true);
                return;
            }

            // A null first list cannot contain a non-empty second list.
            if (list == null)
            {
                Help.MakeNewBoolean(Params.Result, false);
                return;
            }

            var Result = true;
            // The loop stops at the first item that is missing. For [a, b] against [b, c], b is
            // found, c is not, and the loop ends after two passes with false.
            while (i < list2.Count && Result)
            {
                Result = Result && list.Contains(list2[i]);
                i++;
            }

            Help.MakeNewBoolean(Params.Result, Result);
        }

        public OclIncludesAll(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclIsEmpty : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType };
            InternalInit("isEmpty", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 135, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // A null list counts as empty.
            var e = XList(Params.Nodes[0]);
            if (e == null)
            {
                Help.MakeNewBoolean(Params.Result, true);
            }
            else
            {
                Help.MakeNewBoolean(Params.Result, e.Count == 0);
            }
        }

        public OclIsEmpty(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclIsNull : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new TOclType[] { null };
            InternalInit("isNull", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 180, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // Looks at the argument's element value directly: true only when its AsObject is null.
            // The argument type is left untyped (null), so any kind of value is accepted.
            Help.MakeNewBoolean(Params.Result, Params.Nodes[0].Element.AsObject == null);
        }

        public OclIsNull(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclNotEmpty : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType };
            InternalInit("notEmpty", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 136, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // A null list counts as empty, so the result is false.
            var e = XList(Params.Nodes[0]);
            if (e == null)
            {
                Help.MakeNewBoolean(Params.Result, false);
            }
            else
            {
                Help.MakeNewBoolean(Params.Result, e.Count != 0);
            }
        }

        public OclNotEmpty(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclSum : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.NumericListType };
            InternalInit("sum", inParamTypes, TBoldOclDeduceMethod.tbodCopyArg1Elem, null, true, 137, false);
        }

        /// <summary>
        /// Adds up the numbers in a list. The result is produced as an integer or a real, depending
        /// on the result type already set on Params.Result.
        /// </summary>
        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            var Result = 0.0;
            var list = XList(Params.Nodes[0]);
            var oCLType = Params.Result.OCLType;
            // A null list sums to zero.
            if (list == null)
            {
                Result = 0.0;
            }
            else
            {
                var index = 0;
                var lastIndex = list.Count - 1;
                for (var i = index; i <= lastIndex; i++)
                {
                    Result += XNumeric(list[i]);
                    // The running total is checked after every addition. A total that reaches
                    // infinity or NaN throws OverflowException instead of producing a non-finite
                    // result.
                    if (double.IsInfinity(Result) || double.IsNaN(Result))
                    {
                        throw new OverflowException();
                    }
                }
            }

            // When the result type conforms to Integer, the double total is rounded.
            // Math.Round(double) rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. The
            // conversion to long is checked and throws OverflowException when the value is out of
            // range.
            if (oCLType.OclConformsTo(Help.IntegerType))
            {
                Help.MakeNewInteger(Params.Result, (int)checked((long)Math.Round(Result)));
                return;
            }

            Help.MakeNewNumeric(Params.Result, Result);
        }

        public OclSum(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclMaxValue : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.NumericListType };
            InternalInit("maxValue", inParamTypes, TBoldOclDeduceMethod.tbodCopyArg1Elem, null, true, 139, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            double Result;
            var list = XList(Params.Nodes[0]);
            var oCLType = Params.Result.OCLType;
            // A null or empty list gives 0 rather than an error.
            if (list == null || list.Count == 0)
            {
                Result = 0.0;
            }
            else
            {
                // The first element seeds the maximum and the scan starts at index 1. The
                // comparison is strict, so an equal later value does not replace the current one.
                Result = XNumeric(list[0]);
                var lastIndex = list.Count - 1;
                for (var i = 1; i <= lastIndex; i++)
                {
                    if (Result < XNumeric(list[i]))
                    {
                        Result = XNumeric(list[i]);
                    }
                }
            }

            // The result is handled as in sum: it is rounded half-to-even and converted to Integer
            // when the result type conforms to Integer, and stays a real otherwise.
            if (oCLType.OclConformsTo(Help.IntegerType))
            {
                Help.MakeNewInteger(Params.Result, (int)checked((long)Math.Round(Result)));
                return;
            }

            Help.MakeNewNumeric(Params.Result, Result);
        }

        public OclMaxValue(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclMinValue : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.NumericListType };
            InternalInit("minValue", inParamTypes, TBoldOclDeduceMethod.tbodCopyArg1Elem, null, true, 138, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            double Result;
            var list = XList(Params.Nodes[0]);
            var oCLType = Params.Result.OCLType;
            // A null or empty list gives 0.
            if (list == null || list.Count == 0)
            {
                Result = 0.0;
            }
            else
            {
                // The first element seeds the minimum. A later value replaces it only when
                // strictly smaller. For [3, 1, 2], the minimum becomes 1 at index 1 and stays 1.
                Result = XNumeric(list[0]);
                var lastIndex = list.Count - 1;
                for (var i = 1; i <= lastIndex; i++)
                {
                    if (Result > XNumeric(list[i]))
                    {
                        Result = XNumeric(list[i]);
                    }
                }
            }

            // As in sum, an Integer-conforming result is rounded half-to-even with a checked
            // conversion to long. Otherwise a real is stored.
            if (oCLType.OclConformsTo(Help.IntegerType))
            {
                Help.MakeNewInteger(Params.Result, (int)checked((long)Math.Round(Result)));
                return;
            }

            Help.MakeNewNumeric(Params.Result, Result);
        }

        public OclMinValue(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclAverage : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.NumericListType };
            // The result type is fixed to Real, so the average is never rounded to an integer.
            InternalInit("average", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.RealType, true, 140, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            var Result = 0.0;
            var list = XList(Params.Nodes[0]);
            // A null or empty list skips the loop and yields 0.0, which also avoids dividing by
            // zero.
            if (list != null && list.Count != 0)
            {
                var index = 0;
                var lastIndex = list.Count - 1;
                for (var i = index; i <= lastIndex; i++)
                {
                    Result += XNumeric(list[i]);
                    // The same per-step overflow guard as sum: a non-finite running total throws
                    // OverflowException.
                    if (double.IsInfinity(Result) || double.IsNaN(Result))
                    {
                        throw new OverflowException();
                    }
                }

                // Divides by the item count. For [1, 2, 4] the total is 7, and 7 / 3 gives about
                // 2.333.
                Result /= (double)list.Count;
                Help.MakeNewNumeric(Params.Result, Result);
                return;
            }

            Help.MakeNewNumeric(Params.Result, 0.0);
        }

        public OclAverage(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclExists : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType, Help.BooleanType };
            InternalInit("exists", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 141, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // Reads the boolean already held in Params.Result and ORs it with the boolean in
            // Nodes[0], then stores the boxed value back in the result. Repeated calls therefore
            // accumulate, and once true the result stays true. Because the result is read before
            // being written, it must already hold a boolean when this runs.
            Params.Result.Element.AsObject = TBoxedBoolean.Box(XBoolean(Params.Result) || XBoolean(Params.Nodes[0]));
        }

        public OclExists(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclForAll : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType, Help.BooleanType };
            InternalInit("forAll", inParamTypes, TBoldOclDeduceMethod.tbodNo, Help.BooleanType, true, 142, false);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // Accumulates in the same way as exists, but with AND: the result's current boolean is
            // combined with Nodes[0], so once false it stays false for any later call.
            Params.Result.Element.AsObject = TBoxedBoolean.Box(XBoolean(Params.Result) && XBoolean(Params.Nodes[0]));
        }

        public OclForAll(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclUnion : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType, Help.ListType };
            InternalInit("union", inParamTypes, TBoldOclDeduceMethod.tbodLCC, null, true, 143, false);
        }

        /// <summary>
        /// Builds the union of two lists in Params.Result. Items from the second list are added
        /// only when they are not already present. For example, [a, b] united with [b, c] gives [a,
        /// b, c].
        /// </summary>
        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            IElementCollection elementCollection;
            // A null first list makes the result just the second argument's value, moved or
            // cloned.
            if (XList(Params.Nodes[0]) == null)
            {
                Help.TransferOrClone(Params.Nodes[1], Params.Result);
                return;
            }

            // When both arguments have a UML type and the second's classifier is not a kind of the
            // first's type, a fresh collection of the result type is built. That collection is
            // owned by the result and filled from the first list without duplicates. Otherwise the
            // first list is moved or cloned as it is, and any duplicates inside it are kept.
            if (Params.Nodes[0].Element.UmlType != null && Params.Nodes[1].Element.UmlType != null &&
                !Params.Nodes[1].Element.UmlType.EcoClassifier.IsA(Params.Nodes[0].Element.UmlType))
            {
                elementCollection = (IElementCollection)Help.CreateNewVariable(Params.Result.OCLType);
                Params.Result.SetOwnedElement(elementCollection);
                AddMissingElements(elementCollection, XList(Params.Nodes[0]));
            }
            else
            {
                Help.TransferOrClone(Params.Nodes[0], Params.Result);
            }

            // The result is re-read as a list here because either branch above may have placed a
            // new collection in it.
            elementCollection = XList(Params.Result);
            var ecoCollection = XList(Params.Nodes[1]);
            // A null second list leaves the result holding only the first list's items.
            if (ecoCollection != null)
            {
                AddMissingElements(elementCollection, ecoCollection);
            }
        }

        public OclUnion(TBoldOclSymbolHelp Help) : base(Help)
        {
        }

        /// <summary>
        /// Appends each source item that target does not already Contain. Because target grows
        /// while the loop runs, an item repeated in source is added only once, and items keep their
        /// source order.
        /// </summary>
        private static void AddMissingElements(IElementCollection target, IElementCollection source)
        {
            var lastIndex = source.Count - 1;
            for (var i = 0; i <= lastIndex; i++)
            {
                if (!target.Contains(source[i]))
                {
                    target.Add(source[i]);
                }
            }
        }
    }
}

namespace Eco.Internal {
    internal class OclIntersection : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType, Help.ListType };
            InternalInit("intersection", inParamTypes, TBoldOclDeduceMethod.tbodLCC, null, true, 144, true);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            IElementCollection elementCollection;
            int i;
            // Builds a new collection holding the items of one list that the other list Contains.
            var list = XList(Params.Nodes[0]);
            var list2 = XList(Params.Nodes[1]);
            // A null on either side makes the result a copy of the other list, not an empty
            // collection.
            if (list == null)
            {
                Help.TransferOrClone(Params.Nodes[1], Params.Result);
                return;
            }

            if (list2 == null)
            {
                Help.TransferOrClone(Params.Nodes[0], Params.Result);
                return;
            }

            // Swaps the lists so that the loop walks the shorter one and calls Contains on the
            // longer. The result's order and repeats follow the shorter list, and on equal lengths
            // the first list is walked. For [a, b, c] and [c, a], the walk over [c, a] gives [c,
            // a].
            if (list2.Count < list.Count)
            {
                elementCollection = list;
                list = list2;
                list2 = elementCollection;
            }

            elementCollection = (IElementCollection)Help.CreateNewVariable(Params.Result.OCLType);
            var lastIndex = list.Count - 1;
            for (i = 0; i <= lastIndex; i++)
            {
                if (list2.Contains(list[i]))
                {
                    elementCollection.Add(list[i]);
                }
            }

            // The new collection is attached only after it is filled, as an element owned by the
            // result.
            Params.Result.SetOwnedElement(elementCollection);
        }

        public OclIntersection(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}

namespace Eco.Internal {
    internal class OclDifference : TBoldOclSymbol {
        protected override void Init()
        {
            var inParamTypes = new[] { Help.ListType, Help.ListType };
            InternalInit("difference", inParamTypes, TBoldOclDeduceMethod.tbodCopyArg1, null, true, 145, true);
        }

        public override void Evaluate(TBoldOclSymbolParameters Params)
        {
            // A null first list leaves the result as a null reference.
            if (XList(Params.Nodes[0]) == null)
            {
                Params.Result.SetReferenceElement(null);
                return;
            }

            // Nothing to subtract: the result is the first list, moved or cloned.
            if (XList(Params.Nodes[1]) == null)
            {
                Help.TransferOrClone(Params.Nodes[0], Params.Result);
                return;
            }

            // The first list is copied into the result, and removals are then made on the result's
            // own collection, read back from Params.Result.
            Help.TransferOrClone(Params.Nodes[0], Params.Result);
            var ecoCollection = XList(Params.Nodes[1]);
            var ecoCollection2 = XList(Params.Result);
            var lastIndex = ecoCollection.Count - 1;
            int foundIndex;
            // Inside this checked block, integer overflow in the loop counter arithmetic throws
            // instead of wrapping.
            checked
            {
                var index = 0;
                for (var i = index; i <= lastIndex; i++)
                {
                    // Each item of the second list removes at most one occurrence, the first one
                    // found. For [a, b, a] minus [a], the result is [b, a].
                    foundIndex = ecoCollection2.IndexOf(ecoCollection[i]);
                    if (foundIndex != -1)
                    {
                        ecoCollection2.RemoveAt(foundIndex);
                    }
                }
            }
        }

        public OclDifference(TBoldOclSymbolHelp Help) : base(Help)
        {
        }
    }
}
