using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal {

  /// <summary>
  /// The semantics pass over a parsed expression: it resolves names (a variable of the
  /// environment, a member of the innermost unnamed loop variable, a member of self, a type),
  /// binds members to their structural features and operations to their symbols, gives every node
  /// its OCL type and marks the constant parts. Traverse returns the checked tree, in which some
  /// nodes are replaced (a name that is a member becomes a member node, ".size" becomes an
  /// operation ...). The pass can run again on its own result, which the OCL service does for each
  /// evaluation, to bind the tree to that evaluation's variables.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclSemantics")]
  public class TBoldOclSemanticsVisitor : TBoldOclVisitor {
    private readonly TBoldOclSymbolHelp help;
    private readonly TBoldSymbolDictionary symbols;
    private readonly TBoldOclEnvironment env;

    public TBoldOclSemanticsVisitor(TBoldOclSymbolHelp Help, TBoldSymbolDictionary Symbols, TBoldOclEnvironment Env) {
      help = Help;
      symbols = Symbols;
      env = Env;
    }

    public TBoldOclNode Traverse(TBoldOclNode Node) {
      return Resolve(Node);
    }

    private static void Fail(TBoldOclNode Node, string Message, string Detail) {
      // Fail always throws EBoldOCLError carrying the node's position, so the "return null" after
      // each call to it is never reached. Detail, when given, is appended after ": ".
      throw new EBoldOCLError("%d: %s", new object[] { Node.Position, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Units.BoldOclError), Message) + (Detail == null ? "" : ": " + Detail) }, ErrorCode.None);
    }

    private TBoldOclNode Resolve(TBoldOclNode Node) {
      // Literals are marked constant here and then fall through: each literal class gets its type
      // from its own branch further down.
      if (Node is TBoldOclLiteral)
        Node.IsConstant = true;
      // Iterations and methods are operations too (the base visitor visits them as operations), so
      // they must be tested before TBoldOclOperation or they would be resolved as plain
      // operations.
      if (Node is TBoldOclIteration)
        return ResolveIteration((TBoldOclIteration) Node);
      if (Node is TBoldOclMethod) {
        Fail(Node, Units.BoldOclError.boeMethodsNotImplemented, ((TBoldOclMethod) Node).OperationName);
        return null;
      }
      if (Node is TBoldOclOperation)
        return ResolveOperation((TBoldOclOperation) Node);
      if (Node is TBoldOclLet)
        return ResolveLet((TBoldOclLet) Node);
      if (Node is TBoldOclMember)
        return ResolveMember((TBoldOclMember) Node);
      if (Node is TBoldOclVariableReference)
        return ResolveName((TBoldOclVariableReference) Node, false);
      if (Node is TBoldOclTypeNode) {
        Node.OCLType = help.TypeType;
        Node.IsConstant = true;
        return Node;
      }
      // An integer literal is also a numeric literal, so this test must come before the numeric
      // one or integers would be typed Real.
      if (Node is TBoldOclIntLiteral) {
        Node.OCLType = help.IntegerType;
        return Node;
      }
      if (Node is TBoldOclNumericLiteral) {
        Node.OCLType = help.RealType;
        return Node;
      }
      if (Node is TBoldOclStrLiteral) {
        Node.OCLType = help.StringType;
        return Node;
      }
      if (Node is TBoldOclEnumLiteral)
        return ResolveEnumLiteral((TBoldOclEnumLiteral) Node);
      if (Node is TBoldOCLDateLiteral) {
        Node.OCLType = help.DateTimeType;
        return Node;
      }
      if (Node is TBoldOCLTimeLiteral) {
        Node.OCLType = help.TimeSpanType;
        return Node;
      }
      // Any node class not listed above is an error rather than being passed through untyped.
      Fail(Node, Units.BoldOclError.boeunknownExprtypeinDeduce, Node.GetType().Name);
      return null;
    }

    #region Names and members
    /// <summary>The structural feature of the name in the class of the type (the element type of a list), or null.</summary>
    internal static IStructuralFeature FindFeature(TOclType Type, string Name) {
      if (Type == null)
        return null;
      TOclType elementType = Type.ElementType();
      IClass umlClass = elementType.Classifier as IClass;
      if ((elementType.Kind != TOclTypeKind.otkClassifier) || (umlClass == null) || (umlClass.AllStructuralFeatures == null))
        return null;
      IStructuralFeature feature = umlClass.AllStructuralFeatures.GetItemByName(Name);
      // The case-insensitive match is only a fallback when the exact lookup fails and the setting
      // allows it; the first feature in AllStructuralFeatures order wins.
      if ((feature == null) && Units.BoldOcl.BoldOCLAllowCapitalMembers) {
        foreach (IStructuralFeature candidate in umlClass.AllStructuralFeatures)
          if (string.Equals(candidate.Name, Name, StringComparison.OrdinalIgnoreCase))
            return candidate;
      }
      return feature;
    }

    /// <summary>The type of a member's value: the feature's type, or a list of it for a many-valued association end.</summary>
    internal static TOclType TypeOfFeature(IStructuralFeature Feature) {
      TOclType type = new TOclType(Feature.Type_);
      // Only a many-valued association end becomes a list; an attribute, a single end, a null
      // multiplicity or a type that is already a list is kept as it is.
      if (!type.IsListType() && (Feature is IAssociationEnd) && (Feature.Multiplicity != null) && !Feature.Multiplicity.IsSingle) {
        bool ordered = ((IAssociationEnd) Feature).Ordering == OrderingKind.Ordered;
        type = TOclType.ListOf(type, ordered ? "OrderedSet" : "Set");
      }
      return type;
    }

    private TBoldOclNode ResolveName(TBoldOclVariableReference Node, bool TypeWanted) {
      // For an empty name the binding kept on the node wins over this lookup, so a later pass
      // stays bound to the same loop variable.
      TBoldOclVariableBinding binding = env.Lookup(Node.VariableName);
      // The implicit receiver of a call: the innermost unnamed loop variable (kept from the first pass), else self.
      if (string.IsNullOrEmpty(Node.VariableName))
        binding = Node.VariableBinding ?? binding ?? env.Lookup("self");
      if (binding != null) {
        Node.VariableBinding = binding;
        Node.OCLType = binding.OCLType ?? TOclType.AnyType();
        // Only a global variable that owns its value counts as constant; loop and let variables
        // never do.
        Node.IsConstant = binding.IsGlobal && binding.OwnsValue;
        return Node;
      }
      // A name that is no variable is a member of the innermost unnamed loop variable, else of self,
      // unless the operation takes a type there and the name is one ("Class.allInstances").
      IClassifier classifier = help.Model == null ? null : help.Model.GetClassifierByName(Node.VariableName);
      // The name is read as a member unless this argument position takes a type and the name is a
      // classifier.
      bool member = !TypeWanted || (classifier == null);
      TBoldOclVariableBinding loopVar = env.InnermostImplicitLoopVariable();
      // The loop variable is tried before self, so its members shadow members of self with the
      // same name.
      if (member && (loopVar != null) && (FindFeature(loopVar.OCLType, Node.VariableName) != null))
        return ResolveMember(MemberOfVariable(Node, loopVar));
      TBoldOclVariableBinding self = env.Lookup("self");
      if (member && (self != null) && (FindFeature(self.OCLType, Node.VariableName) != null))
        return ResolveMember(MemberOfVariable(Node, self));
      // Else it names a type.
      if ((classifier == null) && (help.Model != null)) {
        // A data type (an enumeration) is named by its .NET type's full name; OCL names it without the namespace.
        foreach (IClassifier datatype in help.Model.AllDatatypes)
          if (datatype.Name.EndsWith("." + Node.VariableName, StringComparison.Ordinal))
            classifier = datatype;
      }
      if (classifier != null) {
        TBoldOclTypeNode typeNode = new TBoldOclTypeNode();
        typeNode.Position = Node.Position;
        typeNode.typeName = Node.VariableName;
        typeNode.OCLType = help.TypeType;
        typeNode.IsConstant = true;
        typeNode.SetReferenceClassifier(classifier);
        return typeNode;
      }
      // A symbol without arguments but its receiver, applied to self (e.g. "oclType").
      if ((self != null) && symbols.Has(Node.VariableName)) {
        TBoldOclOperation operation = new TBoldOclOperation();
        operation.OperationName = Node.VariableName;
        operation.Position = Node.Position;
        operation.Args.Add(VariableReference(self, Node.Position));
        return ResolveOperation(operation);
      }
      // An unknown or untyped self gives "unknown variable"; otherwise the name is reported as an
      // unknown member.
      if ((self == null) || (self.OCLType == null) || (self.OCLType.Kind == TOclTypeKind.otkAny))
        Fail(Node, Units.BoldOclError.boeUnknownVariable, Node.VariableName);
      Fail(Node, Units.BoldOclError.boeUnknownMember, Node.VariableName);
      return null;
    }

    private static TBoldOclVariableReference VariableReference(TBoldOclVariableBinding Binding, int Position) {
      TBoldOclVariableReference reference = new TBoldOclVariableReference();
      reference.VariableName = Binding.VariableName;
      reference.Position = Position;
      return reference;
    }

    /// <summary>
    /// A member of a variable. The unnamed loop variable cannot be found by its (empty) name on a
    /// later pass, so its reference is bound here and kept.
    /// </summary>
    private static TBoldOclMember MemberOfVariable(TBoldOclVariableReference Name, TBoldOclVariableBinding Binding) {
      TBoldOclVariableReference reference = VariableReference(Binding, Name.Position);
      reference.VariableBinding = Binding;
      TBoldOclMember member = new TBoldOclMember();
      member.Position = Name.Position;
      member.MemberName = Name.VariableName;
      member.MemberOf = reference;
      return member;
    }

    private TBoldOclNode ResolveMember(TBoldOclMember Node) {
      TBoldOclVariableReference ownerReference = Node.MemberOf as TBoldOclVariableReference;
      // A reference to the unnamed loop variable is not resolved again; only its type is refreshed
      // from the binding it already holds.
      if ((ownerReference != null) && string.IsNullOrEmpty(ownerReference.VariableName) && (ownerReference.VariableBinding != null)) {
        // The unnamed loop variable: already bound.
        ownerReference.OCLType = ownerReference.VariableBinding.OCLType;
      }
      else {
        Node.MemberOf = ResolveArg(Node.MemberOf, Node.MemberName, 0);
      }
      TOclType ownerType = Node.MemberOf.OCLType;
      // A type node has no features, so "Class.allInstances" goes on to the operation lookup
      // below.
      IStructuralFeature feature = Node.MemberOf.IsTypeNode ? null : FindFeature(ownerType, Node.MemberName);
      if (feature != null) {
        Node.MemberMeta = feature;
        Node.MemberType = TypeOfFeature(feature);
        // A member taken over a list gives a flat Sequence. For example, a Set of Person with
        // "children" (a Set of Child) gives a Sequence of Child.
        if (ownerType.IsListType())
          Node.OCLType = TOclType.ListOf(Node.MemberType.ElementType(), "Sequence");
        else
          Node.OCLType = Node.MemberType;
        // A member's value comes from the objects, so it is never constant, even when its owner
        // is.
        Node.IsConstant = false;
        return Node;
      }
      // A name that is not a feature but is a symbol (e.g. ".size") becomes an operation whose
      // only argument is the receiver.
      if (symbols.Has(Node.MemberName)) {
        TBoldOclOperation operation = new TBoldOclOperation();
        operation.OperationName = Node.MemberName;
        operation.Position = Node.Position;
        operation.Args.Add(Node.MemberOf);
        return ResolveOperation(operation);
      }
      if ((ownerType == null) || (ownerType.ElementType().Kind != TOclTypeKind.otkClassifier))
        Fail(Node, Units.BoldOclConst.sUnknownTypeOfMemberOf, Node.MemberName);
      Fail(Node, Units.BoldOclError.boeUnknownMember, ownerType.ElementType().Name() + "." + Node.MemberName);
      return null;
    }

    private TBoldOclNode ResolveEnumLiteral(TBoldOclEnumLiteral Node) {
      Node.IsConstant = true;
      int separator = Node.name.IndexOf("::", StringComparison.Ordinal);
      // Only "Type::Literal" with a non-empty type part names its type. Otherwise an existing type
      // from an earlier pass or from a comparison is kept, and only a missing one becomes Any.
      if (separator > 0) {
        IClassifier type = help.Model == null ? null : help.Model.GetClassifierByName(Node.name.Substring(0, separator));
        if (type == null)
          Fail(Node, Units.BoldOclError.boeunknownType, Node.name.Substring(0, separator));
        Node.OCLType = new TOclType(type);
      }
      else if (Node.OCLType == null) {
        Node.OCLType = TOclType.AnyType();
      }
      return Node;
    }
    #endregion

    #region Operations
    /// <summary>Whether an actual argument fits a formal one; a single value fits a list (it is taken as a list of one).</summary>
    private static bool ArgumentFits(TBoldOclNode Actual, TOclType Formal) {
      // A null formal accepts anything; a type formal takes only a type node, and a type node fits
      // no other formal.
      if (Formal == null)
        return true;
      if (Formal.IsTypeType())
        return Actual.IsTypeNode;
      if (Actual.IsTypeNode)
        return false;
      TOclType actualType = Actual.OCLType ?? TOclType.AnyType();
      // An untyped actual fits any formal, so overloads are then chosen by order alone.
      if (actualType.Kind == TOclTypeKind.otkAny)
        return true;
      if (actualType.OclConformsTo(Formal))
        return true;
      // A single value fits a list formal when it conforms to the element type. For example, an
      // Integer fits Collection(Integer).
      if (Formal.IsListType() && !actualType.IsListType())
        return actualType.OclConformsTo(Formal.Element);
      return false;
    }

    private TBoldOclSymbol ChooseSymbol(TBoldOclOperation Node) {
      IList<TBoldOclSymbol> candidates = symbols.Lookup(Node.OperationName);
      // Fail throws, so the loop below always has at least one candidate.
      if (candidates.Count == 0)
        Fail(Node, Units.BoldOclError.boeUndefinedOperation, Node.OperationName);
      bool countFits = false;
      // The first candidate, in lookup order, whose argument count and every argument fit is
      // taken; the order of the dictionary decides between overloads.
      foreach (TBoldOclSymbol candidate in candidates) {
        if (candidate.NumberOfArgs != Node.Args.Count())
          continue;
        countFits = true;
        bool fits = true;
        for (int i = 0; fits && (i < candidate.NumberOfArgs); i++)
          fits = ArgumentFits(Node.Args[i], candidate.FormalArguments[i]);
        if (fits)
          return candidate;
      }
      // "Wrong number of arguments" is reported only when no candidate has the right count;
      // otherwise the argument types are listed in the error.
      if (!countFits)
        Fail(Node, Units.BoldOclError.boeWrongNumberOfArgs, Node.OperationName);
      Fail(Node, Units.BoldOclError.boeOperationNotDefinedOnArgTypes, Node.OperationName + "(" + ArgTypeNames(Node) + ")");
      return null;
    }

    private static string ArgTypeNames(TBoldOclOperation Node) {
      string result = "";
      for (int i = 0; i < Node.Args.Count(); i++) {
        if (i > 0)
          result += ", ";
        result += Node.Args[i].OCLType == null ? "?" : Node.Args[i].OCLType.Name();
      }
      return result;
    }

    /// <summary>An argument of the operation; a name where the operation takes a type is a type before a member.</summary>
    private TBoldOclNode ResolveArg(TBoldOclNode Arg, string OperationName, int Index) {
      if (!(Arg is TBoldOclVariableReference))
        return Resolve(Arg);
      bool typeWanted = false;
      // A type is wanted if any overload of the name takes a type at this index.
      foreach (TBoldOclSymbol candidate in symbols.Lookup(OperationName))
        typeWanted |= (Index < candidate.NumberOfArgs) && (candidate.FormalArguments[Index] != null) && candidate.FormalArguments[Index].IsTypeType();
      return ResolveName((TBoldOclVariableReference) Arg, typeWanted);
    }

    private TBoldOclNode ResolveOperation(TBoldOclOperation Node) {
      // Arguments are resolved first because the enum typing and the symbol choice below need
      // their types.
      for (int i = 0; i < Node.Args.Count(); i++)
        Node.Args[i] = ResolveArg(Node.Args[i], Node.OperationName, i);
      // An untyped enumeration literal compared with a value takes the value's type.
      if ((Node.Args.Count() == 2) && ((Node.OperationName == "=") || (Node.OperationName == "<>"))) {
        // Both orders are tried, so an untyped literal may be on either side.
        TypeEnumLiteral(Node.Args[0], Node.Args[1]);
        TypeEnumLiteral(Node.Args[1], Node.Args[0]);
      }
      Node.Symbol = ChooseSymbol(Node);
      Node.OCLType = Deduce(Node.Symbol, Node, null);
      // An object-list result is never constant. Otherwise the result is constant only when every
      // argument is constant and none is a type node.
      bool constant = Node.Symbol.DeduceMethod != TBoldOclDeduceMethod.TbodObjectlist;
      for (int i = 0; constant && (i < Node.Args.Count()); i++)
        constant = Node.Args[i].IsConstant && !Node.Args[i].IsTypeNode;
      Node.IsConstant = constant;
      return Node;
    }

    private static void TypeEnumLiteral(TBoldOclNode Literal, TBoldOclNode Other) {
      TBoldOclEnumLiteral enumLiteral = Literal as TBoldOclEnumLiteral;
      // Resolve has already typed every enumeration literal, so OCLType is not null here.
      if ((enumLiteral != null) && (enumLiteral.OCLType.Kind == TOclTypeKind.otkAny) && (Other.OCLType != null) && (Other.OCLType.Kind == TOclTypeKind.otkClassifier))
        enumLiteral.OCLType = Other.OCLType;
    }

    private TBoldOclNode ResolveIteration(TBoldOclIteration Node) {
      // The source is resolved before the loop variable is bound, so it cannot refer to it. The
      // loop variable takes the element type, e.g. Person for a Set of Person.
      Node.Args[0] = Resolve(Node.Args[0]);
      TOclType sourceType = Node.Args[0].OCLType ?? TOclType.AnyType();
      Node.LoopVar.OCLType = sourceType.ElementType();
      // The binding covers only the body and the sort arguments; the finally clause pops it even
      // when resolution throws, so the environment is left as it was found.
      env.pushBinding(Node.LoopVar);
      try {
        Node.Args[1] = Resolve(Node.Args[1]);
        for (int i = 0; i < Node.SortArgs.Count; i++)
          Node.SortArgs[i] = Resolve(Node.SortArgs[i]);
      }
      finally {
        env.popBinding();
      }
      // The symbol is chosen only after the body is typed, since its argument types decide the
      // overload.
      Node.Symbol = ChooseSymbol(Node);
      Node.OCLType = Deduce(Node.Symbol, Node, Node.LoopVar);
      Node.IsConstant = false;
      return Node;
    }

    private TBoldOclNode ResolveLet(TBoldOclLet Node) {
      // The value is resolved before the variable is pushed, so it cannot refer to the variable
      // being defined.
      Node.Variable.Value = Resolve(Node.Variable.Value);
      Node.Variable.OCLType = Node.Variable.Value.OCLType;
      env.pushBinding(Node.Variable);
      try {
        Node.Body = Resolve(Node.Body);
      }
      finally {
        env.popBinding();
      }
      Node.OCLType = Node.Body.OCLType;
      Node.IsConstant = Node.Variable.Value.IsConstant && Node.Body.IsConstant;
      return Node;
    }

    private static TOclType ArgType(TBoldOclOperation Node, int Index) {
      // A missing argument counts as Any, so deduce methods can read the second and third
      // arguments of any operation.
      if (Index >= Node.Args.Count())
        return TOclType.AnyType();
      return Node.Args[Index].OCLType ?? TOclType.AnyType();
    }

    /// <summary>The result type of an operation, by the symbol's deduce method.</summary>
    private TOclType Deduce(TBoldOclSymbol Symbol, TBoldOclOperation Node, TBoldOclVariableBinding LoopVar) {
      TOclType a1 = ArgType(Node, 0);
      TOclType a2 = ArgType(Node, 1);
      switch (Symbol.DeduceMethod) {
        case TBoldOclDeduceMethod.tbodNo:
          return Symbol.ResultType ?? TOclType.AnyType();
        case TBoldOclDeduceMethod.tbodLoopVar:
          // Without a loop variable the element type of the first argument stands in for it.
          return LoopVar == null ? a1.ElementType() : LoopVar.OCLType;
        case TBoldOclDeduceMethod.tbodCopyArg1:
          // A single value passed where the symbol takes a list is returned as a Sequence of it,
          // matching ArgumentFits.
          if (!a1.IsListType() && (Symbol.NumberOfArgs > 0) && (Symbol.FormalArguments[0] != null) && Symbol.FormalArguments[0].IsListType())
            return TOclType.ListOf(a1, "Sequence");
          return a1;
        case TBoldOclDeduceMethod.tbodCopyArg1Elem:
          return a1.ElementType();
        case TBoldOclDeduceMethod.tbodCopyArg2:
          return a2;
        case TBoldOclDeduceMethod.tbodCopyArg3:
          return ArgType(Node, 2);
        case TBoldOclDeduceMethod.tbodCopyArg2Elem:
          return a2.ElementType();
        case TBoldOclDeduceMethod.tbodLCC:
          // With one list and one single value the result is a list of the common type with the
          // list's collection kind. For example, a Set of Integer with a Real gives a Set of the
          // common type of Integer and Real.
          if (a1.IsListType() && !a2.IsListType())
            return TOclType.ListOf(a1.Element.LeastCommonType(a2), a1.CollectionKind);
          if (!a1.IsListType() && a2.IsListType())
            return TOclType.ListOf(a1.LeastCommonType(a2.Element), a2.CollectionKind);
          return a1.LeastCommonType(a2);
        case TBoldOclDeduceMethod.tbodLCC23:
          return a2.LeastCommonType(ArgType(Node, 2));
        case TBoldOclDeduceMethod.TbodObjectlist:
          return TOclType.ListOf(new TOclType(Node.Args[0].ClassifierValue), "Sequence");
        case TBoldOclDeduceMethod.tbodType:
          return TOclType.TypeType();
        case TBoldOclDeduceMethod.tbodTypecast: {
          TOclType target = new TOclType(Node.Args[1].ClassifierValue);
          // A cast of a list keeps the list's collection kind and casts its elements.
          return a1.IsListType() ? TOclType.ListOf(target, a1.CollectionKind) : target;
        }
        case TBoldOclDeduceMethod.tbodArg1AsBag:
          return TOclType.ListOf(a1.ElementType(), "Bag");
        case TBoldOclDeduceMethod.tbodArg1AsSet:
          return TOclType.ListOf(a1.ElementType(), "Set");
        case TBoldOclDeduceMethod.tbodArg1AsSequence:
          return TOclType.ListOf(a1.ElementType(), "Sequence");
        case TBoldOclDeduceMethod.tbodArg1AsOrderedSet:
          return TOclType.ListOf(a1.ElementType(), "OrderedSet");
        case TBoldOclDeduceMethod.tbodListofArg2:
          return TOclType.ListOf(a2.ElementType(), "Sequence");
        case TBoldOclDeduceMethod.tbodListFromArg2:
          return TOclType.ListOf(new TOclType(Node.Args[1].ClassifierValue), "Sequence");
      }
      // A deduce method not handled above is an error, not an untyped result.
      Fail(Node, Units.BoldOclConst.sNoDeduceMethod, Symbol.SymbolName);
      return null;
    }
    #endregion
  }
}
