using System;
using Elrevia.Delphi;

namespace Eco.Internal {

  /// <summary>
  /// Installs the standard OCL operations in a symbol dictionary. Where a name has several symbols,
  /// the more specific one is installed first (the string "size" before the collection "size"),
  /// because the semantics pass takes the first whose argument types fit.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclSymbolImplementations")]
  public sealed class TBoldDefaultOclSymbolFactory {
    public static void InstallSymbols(TBoldSymbolDictionary Symbols) {
      // Every symbol shares the one help object of the dictionary.
      TBoldOclSymbolHelp h = Symbols.help;
      // Order matters. OclStringSizeSymbol sits ahead of OclSize, so "size" on a string takes the
      // string symbol. Moving a string symbol behind a broader symbol of the same name changes
      // which one an expression gets. A new symbol goes before any broader one with its name.
      TBoldOclSymbol[] all = new TBoldOclSymbol[] {
        // Comparison, arithmetic, strings
        new OclEqualSymbol(h), new OclNotEqualSymbol(h),
        new OclLessSymbol(h), new OclGreaterSymbol(h), new OclLessOrEqualSymbol(h), new OclGreaterOrEqualSymbol(h),
        new OclConcatSymbol(h), new OclPlusSymbol(h), new OclMinusSymbol(h), new OclNegateSymbol(h),
        new OclTimesSymbol(h), new OclDivideSymbol(h), new OclDivSymbol(h), new OclModSymbol(h),
        new OclAbsSymbol(h), new OclMaxSymbol(h), new OclMinSymbol(h), new OclRoundSymbol(h), new OclFloorSymbol(h),
        new OclConcatNamedSymbol(h), new OclStringSizeSymbol(h), new OclStringLengthSymbol(h),
        new OclToUpperSymbol(h), new OclToLowerSymbol(h), new OclTrimSymbol(h), new OclSubstringSymbol(h), new OclStrToIntSymbol(h),
        new OclPadLeft(h), new OclPadRight(h),
        // Logic
        new OclOr(h), new OclAnd(h), new OclNot(h), new OclXor(h), new OclImplies(h), new OclIf(h),
        // Collections
        new OclSize(h), new OclIncludes(h), new OclCount(h), new OclIncludesAll(h), new OclIsEmpty(h),
        new OclIsNull(h), new OclNotEmpty(h), new OclSum(h), new OclMaxValue(h), new OclMinValue(h),
        new OclAverage(h), new OclExists(h), new OclForAll(h), new OclUnion(h), new OclIntersection(h),
        new OclDifference(h), new IncludingSymbol(h), new ExcludingSymbol(h), new SymmetricDifferenceSymbol(h),
        new SelectSymbol(h), new RejectSymbol(h), new CollectSymbol(h), new AsSequenceSymbol(h), new AsBagSymbol(h),
        new AsSetSymbol(h), new AppendSymbol(h), new PrependSymbol(h), new SubSequenceSymbol(h), new AtIndexSymbol(h),
        new FirstSymbol(h), new LastSymbol(h), new OrderBySymbol(h), new OrderDescendingSymbol(h),
        // Values, types and the model
        new AsStringSymbol(h), new TaggedValueSymbol(h), new TypeNameSymbol(h), new AttributesSymbol(h),
        new AssociationEndsSymbol(h), new SuperTypesSymbol(h), new AllSuperTypesSymbol(h), new AllSubClassesSymbol(h),
        new AllInstancesSymbol(h), new AllLoadedObjectsSymbol(h), new EmptyListSymbol(h), new OclTypeSymbol(h),
        new OclIsKindOfSymbol(h), new OclIsTypeOfSymbol(h), new OclAsTypeSymbol(h), new SafeCastSymbol(h),
        new ConstraintsSymbol(h), new FormatNumericSymbol(h),
        // Dates, times, versions, patterns
        new DateTimeFormatSymbol(h), new StrToDateTimeSymbol(h), new StrToDateSymbol(h), new StrToTimeSymbol(h),
        new ObjectAtTimeSymbol(h), new ObjectTimeStampSymbol(h), new AllInstancesAtTimeSymbol(h), new ExistingObjectSymbol(h),
        new FilterOnTypeSymbol(h), new TimeStampToTimeSymbol(h), new TimeToTimeStampSymbol(h), new SqlLikeSymbol(h), new SqlLikeCaseInsensitiveSymbol(h),
        new RegExpMatchSymbol(h), new SumTimeSymbol(h), new InDateRangeSymbol(h), new InTimeRangeSymbol(h), new ExternalIdSymbol(h)
      };
      // Symbols are added in array order, and that order decides which symbol a name resolves to.
      foreach (TBoldOclSymbol symbol in all)
        Symbols.Add(symbol);
    }
  }
}
