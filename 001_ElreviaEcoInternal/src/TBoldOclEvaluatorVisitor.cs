using System;
using System.Collections.Generic;
using System.Globalization;
using Elrevia.Delphi;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.Internal {

  /// <summary>
  /// Evaluates a checked OCL tree: each node's value is left in the node (Element, or
  /// ClassifierValue for a type). Members are read through the objects' properties, operations
  /// through their symbols, iterations by evaluating the body once per element of the source with
  /// the loop variable bound to it. When a subscriber pair is given, the value-change subscriber
  /// is subscribed to every property the value is read from, and the resubscribe subscriber to
  /// every link navigated, so the caller hears when the value (or the way to it) changes.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclEvaluator")]
  public class TBoldOclEvaluatorVisitor : TBoldOclVisitor {
    private readonly SubscriberPair subscriberBlock;
    private readonly TBoldOclSymbolHelp help;

    public TBoldOclEvaluatorVisitor(SubscriberPair SubscriberBlock, TBoldOclSymbolHelp Help) {
      subscriberBlock = SubscriberBlock ?? new SubscriberPair(null, null);
      help = Help;
    }

    #region Literals, variables, types
    // A literal's value is a constant, so a result that hands it on cannot be changed through it.
    public override void VisitTBoldOclIntLiteral(TBoldOclIntLiteral N) {
      N.SetOwnedElement(help.CreateNewConstant(help.IntegerType, N.IntValue));
    }

    public override void VisitTBoldOclNumericLiteral(TBoldOclNumericLiteral N) {
      N.SetOwnedElement(help.CreateNewConstant(help.RealType, N.FloatValue));
    }

    public override void VisitTBoldOclStrLiteral(TBoldOclStrLiteral N) {
      N.SetOwnedElement(help.CreateNewConstant(help.StringType, N.StrValue));
    }

    public override void VisitTBoldOclDateLiteral(TBoldOCLDateLiteral N) {
      N.SetOwnedElement(help.CreateNewConstant(help.DateTimeType, N.DateValue));
    }

    public override void VisitTBoldOclTimeLiteral(TBoldOCLTimeLiteral N) {
      N.SetOwnedElement(help.CreateNewConstant(help.TimeSpanType, N.TimeValue));
    }

    /// <summary>
    /// An enumeration literal of a typed enumeration is the value of the enumeration's .NET type;
    /// an untyped one (#name compared with a value of no enumeration) is its name.
    /// </summary>
    public override void VisitTBoldOclEnumLiteral(TBoldOclEnumLiteral N) {
      string literal = N.name;
      int separator = literal.IndexOf("::", StringComparison.Ordinal);
      if (separator >= 0)
        literal = literal.Substring(separator + 2);
      object value = literal;
      Type enumType = N.OCLType == null ? null : N.OCLType.ValueType();
      if ((enumType != null) && enumType.IsEnum) {
        try {
          value = Enum.Parse(enumType, literal);
        }
        catch (ArgumentException) {
          throw new EBoldOCLError("%d: %s", new object[] { N.Position, Units.BoldOclError.boertBadEnumLiteral + ": " + N.name }, ErrorCode.None);
        }
      }
      N.SetOwnedElement(help.CreateNewConstant(N.OCLType, value));
    }

    public override void VisitTBoldOclVariableReference(TBoldOclVariableReference N) {
      if (N.VariableBinding == null) {
        N.SetReferenceElement(null);
        return;
      }
      if (N.VariableBinding.ClassifierValue != null)
        N.SetReferenceClassifier(N.VariableBinding.ClassifierValue);
      else
        N.SetReferenceElement(N.VariableBinding.Element);
    }

    public override void VisitTBoldOclTypeNode(TBoldOclTypeNode N) {
      IClassifier classifier = N.ClassifierValue;
      if ((classifier == null) && (help.Model != null))
        classifier = help.Model.GetClassifierByName(N.typeName);
      N.SetReferenceClassifier(classifier);
    }

    public override void VisitTBoldOclLet(TBoldOclLet N) {
      N.Variable.Value.AcceptVisitor(this);
      N.Variable.Value.TransferValue(N.Variable);
      N.Body.AcceptVisitor(this);
      N.Body.TransferValue(N);
    }

    public override void VisitTBoldOclMethod(TBoldOclMethod N) {
      throw new EBoldOclRunTimeError("%d: %s", new object[] { N.Position, Units.BoldOclError.boeMethodsNotImplemented }, ErrorCode.None);
    }
    #endregion

    #region Members
    /// <summary>The object an element stands for: the object itself, the object of a link, or null.</summary>
    internal static IObject ObjectOf(IElement Element) {
      if (Element == null)
        return null;
      if (Element is IObjectInstance)
        return (IObject) Element;
      IObject result = Element as IObject;
      if (result != null)
        return result.ObjectInstance;
      IObjectReference reference = Element as IObjectReference;
      if (reference != null)
        return reference.ObjectInstance;
      return Element.AsObject as IObject;
    }

    private void Subscribe(IElement Element, ISubscriber Subscriber) {
      if ((Element != null) && (Subscriber != null))
        Element.SubscribeToValue(Subscriber);
    }

    /// <summary>
    /// The value of the member on one object: the property of an attribute or a many-valued end
    /// (which can be written through), the object of a single-valued end.
    /// </summary>
    private IElement MemberValue(IElement Owner, TBoldOclMember N) {
      IObject owner = ObjectOf(Owner);
      if ((owner == null) || (owner.Properties == null))
        return null;
      IProperty property = null;
      if (N.MemberMeta != null)
        property = owner.Properties[N.MemberMeta];
      if (property == null)
        property = owner.Properties[N.MemberName];
      if (property == null)
        throw new EBoldOclRunTimeError("%d: %s", new object[] { N.Position, Units.BoldOclError.boeUnknownMember + ": " + N.MemberName }, ErrorCode.None);
      Subscribe(property, subscriberBlock.ValueChangeSubscriber);
      if (N.MemberMeta is IAssociationEnd)
        Subscribe(property, subscriberBlock.ResubscribeSubscriber);
      // A single link (an object reference, or a member that is itself an object) gives the
      // object it refers to, or null.
      if ((property is IObjectReference) || ((property is IObject) && !(property is IElementCollection)))
        return ObjectOf(property);
      if ((N.MemberMeta is IAssociationEnd) && !(property is IElementCollection))
        return property.AsObject as IObject;
      return property;
    }

    public override void VisitTBoldOclMember(TBoldOclMember N) {
      N.MemberOf.AcceptVisitor(this);
      IElement owner = N.MemberOf.Element;
      if (owner == null) {
        N.SetReferenceElement(null);
        return;
      }
      if (N.MemberOf.OCLType.IsListType()) {
        // Navigating from a list collects the member over its elements; list values are flattened.
        IElementCollection source = owner as IElementCollection ?? owner.GetAsCollection();
        IElementCollection result = (IElementCollection) help.CreateNewVariable(N.OCLType);
        Subscribe(owner, subscriberBlock.ResubscribeSubscriber);
        for (int i = 0; i < source.Count; i++) {
          IElement value = MemberValue(source[i], N);
          if (value == null)
            continue;
          IElementCollection values = value as IElementCollection;
          if ((values != null) && N.MemberType.IsListType()) {
            for (int j = 0; j < values.Count; j++)
              result.Add(values[j]);
          }
          else {
            result.Add(value);
          }
        }
        N.SetOwnedElement(result);
      }
      else {
        N.SetReferenceElement(MemberValue(owner, N));
      }
    }
    #endregion

    #region Operations and iterations
    public override void VisitTBoldOclOperation(TBoldOclOperation N) {
      TBoldOclSymbolParameters parameters = new TBoldOclSymbolParameters();
      int count = N.Args.Count();
      // "if" evaluates only the branch its condition chooses (the other may not be valid for the value).
      bool lazyIf = (count == 3) && (N.Symbol.SymbolName == "if");
      bool condition = false;
      for (int i = 0; i < count; i++) {
        if (!lazyIf || (i == 0) || ((i == 1) == condition))
          N.Args[i].AcceptVisitor(this);
        if (lazyIf && (i == 0))
          condition = (N.Args[0].Element != null) && true.Equals(N.Args[0].Element.AsObject);
        parameters.Nodes[i] = CoerceToList(N.Args[i], N.Symbol, i);
      }
      parameters.Result = N;
      parameters.SubscriberBlock = subscriberBlock;
      N.SetReferenceElement(null);
      N.Symbol.Evaluate(parameters);
      // An extent (allInstances ...) changes when objects are made or deleted.
      if ((N.Symbol.DeduceMethod == TBoldOclDeduceMethod.TbodObjectlist) && (N.Element != null)) {
        Subscribe(N.Element, subscriberBlock.ValueChangeSubscriber);
        Subscribe(N.Element, subscriberBlock.ResubscribeSubscriber);
      }
    }

    /// <summary>
    /// A single value where the symbol expects a list is taken as a list of that one value (an
    /// empty list for null); the node itself keeps its value.
    /// </summary>
    private TBoldOclNode CoerceToList(TBoldOclNode Arg, TBoldOclSymbol Symbol, int Index) {
      TOclType formal = Index < Symbol.NumberOfArgs ? Symbol.FormalArguments[Index] : null;
      if ((formal == null) || !formal.IsListType() || (Arg.OCLType == null) || Arg.OCLType.IsListType() || Arg.IsTypeNode || (Arg.Element is IElementCollection))
        return Arg;
      TBoldOclVariableBinding coerced = new TBoldOclVariableBinding();
      coerced.OCLType = TOclType.ListOf(Arg.OCLType, "Sequence");
      coerced.Position = Arg.Position;
      IElementCollection list = (IElementCollection) help.CreateNewVariable(coerced.OCLType);
      if (Arg.Element != null)
        list.Add(Arg.Element);
      coerced.SetOwnedElement(list);
      return coerced;
    }

    /// <summary>
    /// ordergeneric: the source sorted on the first key, then on each further key (SortArgs: a key,
    /// then #Ascending or #Descending; a missing direction is ascending); equal keys keep their order.
    /// </summary>
    private void OrderGeneric(TBoldOclIteration N, IElementCollection source) {
      List<TBoldOclNode> keyNodes = new List<TBoldOclNode>();
      List<bool> descending = new List<bool>();
      keyNodes.Add(N.Args[1]);
      descending.Add(false);
      foreach (TBoldOclNode arg in N.SortArgs) {
        TBoldOclEnumLiteral direction = arg as TBoldOclEnumLiteral;
        if (direction != null)
          descending[descending.Count - 1] = string.Equals(direction.name, "Descending", StringComparison.OrdinalIgnoreCase);
        else {
          keyNodes.Add(arg);
          descending.Add(false);
        }
      }
      List<IElement[]> rows = new List<IElement[]>();
      List<int> order = new List<int>();
      for (int i = 0; (source != null) && (i < source.Count); i++) {
        N.LoopVar.SetReferenceElement(source[i]);
        IElement[] keys = new IElement[keyNodes.Count];
        for (int k = 0; k < keyNodes.Count; k++) {
          keyNodes[k].AcceptVisitor(this);
          keys[k] = keyNodes[k].Element == null ? null : keyNodes[k].Element.CloneValue(true);
        }
        rows.Add(keys);
        order.Add(i);
      }
      N.LoopVar.SetReferenceElement(null);
      order.Sort(delegate(int a, int b) {
        for (int k = 0; k < keyNodes.Count; k++) {
          int c = AscendingComparer.CompareKeys(rows[a][k], rows[b][k]);
          if (c != 0)
            return descending[k] ? -c : c;
        }
        return a.CompareTo(b);
      });
      IElementCollection result = (IElementCollection) help.CreateNewVariable(N.OCLType);
      foreach (int i in order)
        result.Add(source[i]);
      N.SetOwnedElement(result);
    }

    public override void VisitTBoldOclIteration(TBoldOclIteration N) {
      N.Args[0].AcceptVisitor(this);
      TBoldOclNode sourceNode = CoerceToList(N.Args[0], N.Symbol, 0);
      TBoldOclNode body = N.Args[1];
      IElementCollection source = N.Symbol.XList(sourceNode);
      TBoldOclSymbolParameters parameters = new TBoldOclSymbolParameters();
      parameters.SubscriberBlock = subscriberBlock;
      if (N.Specifier == TBoldOCLIteratorSpecifier.OclOrderGeneric) {
        OrderGeneric(N, source);
        return;
      }
      if (N.Specifier != TBoldOCLIteratorSpecifier.OclIterate) {
        // orderby / orderdescending: collect the keys, then sort the source by them.
        TBoldOclVariableBinding keys = new TBoldOclVariableBinding();
        keys.OCLType = TOclType.ListOf(body.OCLType ?? TOclType.AnyType(), "Sequence");
        keys.SetOwnedElement(help.CreateNewVariable(keys.OCLType));
        parameters.Result = keys;
        if (source != null) {
          for (int i = 0; i < source.Count; i++) {
            N.LoopVar.SetReferenceElement(source[i]);
            body.AcceptVisitor(this);
            parameters.Nodes[0] = body;
            parameters.Nodes[1] = N.LoopVar;
            N.Symbol.Evaluate(parameters);
          }
        }
        N.LoopVar.SetReferenceElement(null);
        N.SetOwnedElement(help.CreateNewVariable(N.OCLType));
        if (source != null)
          Units.BoldOclEvaluator.SortIteration(N, source, keys, N.Specifier);
        return;
      }
      string name = N.Symbol.SymbolName;
      if (name == "exists")
        help.MakeNewBoolean(N, false);
      else if (name == "forAll")
        help.MakeNewBoolean(N, true);
      else
        N.SetOwnedElement(help.CreateNewVariable(N.OCLType));
      parameters.Result = N;
      if (source != null) {
        for (int i = 0; i < source.Count; i++) {
          N.LoopVar.SetReferenceElement(source[i]);
          body.AcceptVisitor(this);
          parameters.Nodes[0] = body;
          parameters.Nodes[1] = N.LoopVar;
          N.Symbol.Evaluate(parameters);
        }
      }
      N.LoopVar.SetReferenceElement(null);
    }
    #endregion
  }
}
