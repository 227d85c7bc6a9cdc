namespace Eco.Internal {

  /// <summary>The OCL condition a system mapper is fetching with, passed down to the helpers that restrict its query.</summary>
  internal struct OclConditionHolder {
    public TBoldOclCondition OclCondition;
  }
}
