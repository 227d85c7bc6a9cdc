using System;
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal {

  /// <summary>
  /// The OCL operations installed in an OCL service, by name. A name may have several symbols (the
  /// numeric and the string "+", the unary and the binary "-"); the semantics pass picks the one
  /// whose argument types fit.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldSymbolDictionary : Eco.Ocl.Support.IOclOperationCollection {
    private readonly Dictionary<string, List<TBoldOclSymbol>> symbols = new Dictionary<string, List<TBoldOclSymbol>>(StringComparer.Ordinal);
    private readonly Dictionary<string, List<TBoldOclSymbol>> symbolsIgnoringCase = new Dictionary<string, List<TBoldOclSymbol>>(StringComparer.OrdinalIgnoreCase);
    private readonly List<TBoldOclSymbol> ordered = new List<TBoldOclSymbol>();
    public TBoldOclSymbolHelp help;

    /// <summary>
    /// Makes the helper the symbols share. Without a model the symbols cannot be typed, and the
    /// evaluator is reported unfit (fit becomes false).
    /// </summary>
    public TBoldSymbolDictionary(IEcoTypeSystem Model, TBoldOcl Ocl, ref bool fit) {
      help = new TBoldOclSymbolHelp(Model, Ocl);
      if (Model == null)
        fit = false;
    }

    public void Add(TBoldOclSymbol Symbol) {
      List<TBoldOclSymbol> list;
      if (!symbols.TryGetValue(Symbol.SymbolName, out list)) {
        list = new List<TBoldOclSymbol>();
        symbols.Add(Symbol.SymbolName, list);
      }
      list.Add(Symbol);
      if (!symbolsIgnoringCase.TryGetValue(Symbol.SymbolName, out list)) {
        list = new List<TBoldOclSymbol>();
        symbolsIgnoringCase.Add(Symbol.SymbolName, list);
      }
      list.Add(Symbol);
      ordered.Add(Symbol);
    }

    /// <summary>
    /// The symbols of the name, or an empty list. A name that no symbol has exactly finds the
    /// symbols whose names differ only in case ("orderBy", "IsEmpty").
    /// </summary>
    public IList<TBoldOclSymbol> Lookup(string Name) {
      List<TBoldOclSymbol> list;
      if ((Name != null) && (symbols.TryGetValue(Name, out list) || symbolsIgnoringCase.TryGetValue(Name, out list)))
        return list;
      return new TBoldOclSymbol[0];
    }

    public bool Has(string Name) {
      return (Name != null) && (symbols.ContainsKey(Name) || symbolsIgnoringCase.ContainsKey(Name));
    }

    [Browsable(false)]
    public int Count {
      get { return ordered.Count; }
    }

    public TBoldOclSymbol this[int index] {
      get { return ordered[index]; }
    }
  }
}
