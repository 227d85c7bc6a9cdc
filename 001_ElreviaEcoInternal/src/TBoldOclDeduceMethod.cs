namespace Eco.Internal {

  /// <summary>
  /// How the semantics pass works out the result type of an operation whose symbol gives no fixed
  /// result type. The order follows BoldOclSemantics.ErrorMessages, which names each way.
  /// </summary>
  public enum TBoldOclDeduceMethod {
    /// <summary>The symbol's own result type.</summary>
    tbodNo,
    tbodLoopVar,
    tbodCopyArg1,
    tbodCopyArg1Elem,
    tbodCopyArg2,
    tbodCopyArg3,
    /// <summary>Least common supertype of arguments 1 and 2.</summary>
    tbodLCC,
    /// <summary>Least common supertype of arguments 2 and 3 (if-then-else).</summary>
    tbodLCC23,
    tbodCopyArg2Elem,
    /// <summary>An object list of the class given as argument 1 (allInstances).</summary>
    TbodObjectlist,
    tbodType,
    /// <summary>The type given as argument 2 (oclAsType, safeCast).</summary>
    tbodTypecast,
    tbodArg1AsBag,
    tbodArg1AsSet,
    tbodArg1AsSequence,
    tbodArg1AsOrderedSet,
    /// <summary>A list of the type of argument 2 (collect).</summary>
    tbodListofArg2,
    /// <summary>A list of the type given as argument 2 (filterOnType).</summary>
    tbodListFromArg2
  }
}
