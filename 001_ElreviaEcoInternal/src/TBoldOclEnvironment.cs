using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Eco.Internal {

  /// <summary>
  /// The variables visible to an expression: a stack of bindings (self, loop variables, external
  /// variables) in front of the environment it was made in, ending at the OCL service's global
  /// environment (true, false, nil ...). A look-up finds the innermost binding of a name.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclEnvironment {
    private readonly TBoldOclEnvironment outer;
    private readonly List<TBoldOclVariableBinding> bindings = new List<TBoldOclVariableBinding>();

    public TBoldOclEnvironment(TBoldOclEnvironment Outer) {
      outer = Outer;
    }

    public TBoldOclEnvironment Outer {
      get { return outer; }
    }

    /// <summary>The number of bindings, the outer environments' included.</summary>
    public int Count {
      get { return bindings.Count + (outer == null ? 0 : outer.Count); }
    }

    public void pushBinding(TBoldOclVariableBinding Binding) {
      if (outer == null)
        Binding.IsGlobal = true;
      bindings.Add(Binding);
    }

    public TBoldOclVariableBinding popBinding() {
      if (bindings.Count == 0)
        return null;
      TBoldOclVariableBinding result = bindings[bindings.Count - 1];
      bindings.RemoveAt(bindings.Count - 1);
      return result;
    }

    /// <summary>The innermost binding of the name (case-sensitive), or null.</summary>
    public TBoldOclVariableBinding Lookup(string Name) {
      for (int i = bindings.Count - 1; i >= 0; i--)
        if (string.Equals(bindings[i].VariableName, Name, StringComparison.Ordinal))
          return bindings[i];
      return outer == null ? null : outer.Lookup(Name);
    }

    /// <summary>The innermost binding whose name is empty: the loop variable of an iteration that names none.</summary>
    public TBoldOclVariableBinding InnermostImplicitLoopVariable() {
      for (int i = bindings.Count - 1; i >= 0; i--)
        if (string.IsNullOrEmpty(bindings[i].VariableName))
          return bindings[i];
      return outer == null ? null : outer.InnermostImplicitLoopVariable();
    }
  }

  /// <summary>Delphi's Free for environments, which may be called on an unassigned (null) one.</summary>
  public static class TBoldOclEnvironmentHelper {
    public static void Free(this TBoldOclEnvironment Self) {
      if (Self != null)
        TObjectHelper.Free(Self);
    }
  }
}
