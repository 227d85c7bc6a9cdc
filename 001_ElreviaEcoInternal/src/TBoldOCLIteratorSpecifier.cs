namespace Eco.Internal {

  /// <summary>How an iteration uses the values of its body.</summary>
  public enum TBoldOCLIteratorSpecifier {
    /// <summary>The body is evaluated for each element and handed to the symbol (select, collect, exists ...).</summary>
    OclIterate,
    /// <summary>The bodies are sort keys; the source is returned sorted ascending.</summary>
    OclOrderBy,
    /// <summary>The bodies are sort keys; the source is returned sorted descending.</summary>
    OclOrderDescending,
    /// <summary>The bodies are sort keys, each followed by #Ascending or #Descending (ordergeneric).</summary>
    OclOrderGeneric
  }
}
