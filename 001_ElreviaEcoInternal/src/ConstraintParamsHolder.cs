namespace Eco.Internal {

  /// <summary>The parameters of a constraints evaluation, passed down the recursion over the supertypes.</summary>
  internal struct ConstraintParamsHolder {
    public TBoldOclSymbolParameters Params;
  }
}
