using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.Delphi;
using Eco.Cache;
using Eco.DataRepresentation;
using Eco.Framework;
using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.Internal {

  /// <summary>
  /// Makes the light-weight copy (TBoldOLWNode) of a checked OCL tree for a retrieve condition.
  /// Only what the database holds can be asked there: every member must be persistent (an inner
  /// link counts as persistent when its main end is), and methods cannot be called. When the tree
  /// asks for anything else, Failed is set with the position and the reason, and RootNode is not
  /// to be used. The variables the expression uses besides its loop variables (self and the
  /// external variables) are collected in ExternalVarBindings, with their values as object ids
  /// (through the object representation provider and the cache) or plain values.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclLightWeightNodeMaker")]
  public class TBoldOLWNodeMaker : TBoldOclVisitor {
    private readonly TBoldOclNode ocl;
    private readonly TBoldOclEnvironment env;
    private readonly TBoldOclSymbolHelp help;
    private readonly ICache cache;
    private readonly IObjectRepresentationProvider representationProvider;
    private readonly Dictionary<TBoldOclVariableBinding, TBoldOLWVariableBinding> bindings = new Dictionary<TBoldOclVariableBinding, TBoldOLWVariableBinding>();
    private TBoldOLWNode made;

    private bool failed;
    private int failurePosition;
    private string failureReason;
    public ArrayList ExternalVarBindings = new ArrayList();

    /// <summary>True when the expression (visited through AcceptVisitor) cannot be run in the database.</summary>
    public bool Failed {
      get { return failed || (made == null); }
    }

    public int FailurePosition {
      get { return failed ? failurePosition : ocl.Position; }
    }

    public string FailureReason {
      get { return failed ? failureReason : Units.BoldOclConst.sNotAllowedForSQLEvaluation; }
    }

    /// <summary>The light-weight tree of the whole expression, once the expression has visited the maker.</summary>
    public TBoldOLWNode RootNode {
      get { return failed ? null : made; }
    }

    public TBoldOLWNodeMaker(TBoldOclNode Ocl, TBoldOclEnvironment Env, TBoldOclSymbolHelp Help, ICache Cache, IObjectRepresentationProvider RepresentationProvider) {
      ocl = Ocl;
      env = Env;
      help = Help;
      cache = Cache;
      representationProvider = RepresentationProvider;
    }

    /// <summary>The light-weight node of an OCL node (null once the making has failed).</summary>
    private TBoldOLWNode Make(TBoldOclNode Node) {
      if (failed || (Node == null))
        return null;
      made = null;
      Node.AcceptVisitor(this);
      TBoldOLWNode result = made;
      made = null;
      if ((result == null) && !failed)
        Fail(Node.Position, Units.BoldOclConst.sNotAllowedForSQLEvaluation);
      if (result != null)
        result.Position = Node.Position;
      return result;
    }

    private void Fail(int Position, string Reason) {
      if (failed)
        return;
      failed = true;
      failurePosition = Position;
      failureReason = Reason;
    }

    private static int ClassIndexOf(TOclType Type) {
      if (Type == null)
        return -1;
      IClass umlClass = Type.ElementType().Classifier as IClass;
      return umlClass == null ? -1 : umlClass.InternalIndex;
    }

    #region Visits
    public override void VisitTBoldOclOperation(TBoldOclOperation N) {
      TBoldOLWOperation result = new TBoldOLWOperation();
      result.SymbolName = N.Symbol == null ? N.OperationName : N.Symbol.SymbolName;
      for (int i = 0; i < N.Args.Count(); i++)
        result.Args.Add(Make(N.Args[i]));
      made = failed ? null : result;
    }

    public override void VisitTBoldOclIteration(TBoldOclIteration N) {
      TBoldOLWIteration result = new TBoldOLWIteration();
      result.SymbolName = N.Symbol == null ? N.OperationName : N.Symbol.SymbolName;
      result.LoopVar = BindingFor(N.LoopVar, false);
      result.Args.Add(Make(N.Args[0]));
      result.Args.Add(Make(N.Args[1]));
      made = failed ? null : result;
    }

    public override void VisitTBoldOclLet(TBoldOclLet N) {
      Fail(N.Position, Units.BoldOclConst.sNotAllowedForSQLEvaluation);
    }

    public override void VisitTBoldOclMethod(TBoldOclMethod N) {
      Fail(N.Position, Units.BoldOclConst.sMethodsNotSuported);
    }

    public override void VisitTBoldOclMember(TBoldOclMember N) {
      IStructuralFeature feature = N.MemberMeta;
      if (feature == null) {
        Fail(N.Position, Units.BoldOclConst.sUnknownTypeOfMember);
        return;
      }
      if (!feature.Persistent && !Units.BoldOclLightWeightNodeMaker.IsPersistentAssociationEnd(feature)) {
        Fail(N.Position, Units.BoldOclConst.sPersistentMembersRequired + ": " + feature.Name);
        return;
      }
      if (N.Qualifier != null) {
        Fail(N.Position, Units.BoldOclConst.sNotAllowedForSQLEvaluation);
        return;
      }
      TBoldOLWMember result = new TBoldOLWMember();
      result.MemberOf = Make(N.MemberOf);
      result.MemberName = feature.Name;
      result.MemberIndex = feature.IndexInAllStructuralFeatures;
      result.ClassIndex = ClassIndexOf(N.MemberOf.OCLType);
      result.IsAssociationEnd = feature is IAssociationEnd;
      result.IsMultiValued = (N.MemberType != null) && N.MemberType.IsListType();
      made = failed ? null : result;
    }

    public override void VisitTBoldOclVariableReference(TBoldOclVariableReference N) {
      if (N.VariableBinding == null) {
        Fail(N.Position, Units.BoldOclError.boeUnknownVariable + ": " + N.VariableName);
        return;
      }
      TBoldOLWVariableReference result = new TBoldOLWVariableReference();
      result.Binding = BindingFor(N.VariableBinding, true);
      made = result;
    }

    public override void VisitTBoldOclTypeNode(TBoldOclTypeNode N) {
      IClass umlClass = N.ClassifierValue as IClass;
      if (umlClass == null) {
        Fail(N.Position, Units.BoldOclConst.sNotAllowedForSQLEvaluation + ": " + N.typeName);
        return;
      }
      TBoldOLWTypeNode result = new TBoldOLWTypeNode();
      result.ClassIndex = umlClass.InternalIndex;
      result.TypeName = umlClass.Name;
      made = result;
    }

    private void Literal(object Value) {
      TBoldOLWLiteral result = new TBoldOLWLiteral();
      result.Value = Value;
      made = result;
    }

    public override void VisitTBoldOclStrLiteral(TBoldOclStrLiteral N) {
      Literal(N.StrValue);
    }

    public override void VisitTBoldOclNumericLiteral(TBoldOclNumericLiteral N) {
      Literal(N.FloatValue);
    }

    public override void VisitTBoldOclIntLiteral(TBoldOclIntLiteral N) {
      Literal(N.IntValue);
    }

    public override void VisitTBoldOclDateLiteral(TBoldOCLDateLiteral N) {
      Literal(N.DateValue);
    }

    public override void VisitTBoldOclTimeLiteral(TBoldOCLTimeLiteral N) {
      Literal(N.TimeValue);
    }

    public override void VisitTBoldOclEnumLiteral(TBoldOclEnumLiteral N) {
      string literal = N.name;
      int separator = literal.IndexOf("::", StringComparison.Ordinal);
      if (separator >= 0)
        literal = literal.Substring(separator + 2);
      Type enumType = N.OCLType == null ? null : N.OCLType.ValueType();
      if ((enumType != null) && enumType.IsEnum && Enum.IsDefined(enumType, literal))
        Literal(Enum.Parse(enumType, literal));
      else
        Literal(literal);
    }
    #endregion

    #region Variables
    /// <summary>
    /// The light-weight binding of an OCL variable, made once. A variable that is not a loop
    /// variable of the expression (self, an external or a global variable) takes its current value
    /// and is listed in ExternalVarBindings.
    /// </summary>
    private TBoldOLWVariableBinding BindingFor(TBoldOclVariableBinding Binding, bool External) {
      TBoldOLWVariableBinding result;
      if (bindings.TryGetValue(Binding, out result))
        return result;
      result = new TBoldOLWVariableBinding();
      result.VariableName = Binding.VariableName;
      result.Position = Binding.Position;
      result.ClassIndex = ClassIndexOf(Binding.OCLType);
      result.IsExternal = External;
      bindings.Add(Binding, result);
      if (External) {
        IElement value = Binding.Element;
        result.IsObjectValued = (Binding.OCLType != null) && Binding.OCLType.ElementType().IsClassType();
        if (result.IsObjectValued)
          AddObjectIds(value, result.ObjectIds);
        else
          result.Value = value == null ? null : value.AsObject;
        ExternalVarBindings.Add(result);
      }
      return result;
    }

    /// <summary>The ids of the objects an element holds (one object, a link, a list of objects).</summary>
    private void AddObjectIds(IElement Element, ObjectIdList Ids) {
      if (Element == null)
        return;
      IElementCollection list = Element as IElementCollection;
      if (list != null) {
        for (int i = 0; i < list.Count; i++)
          AddObjectIds(list[i], Ids);
        return;
      }
      IObject obj = TBoldOclEvaluatorVisitor.ObjectOf(Element);
      if ((obj == null) || (representationProvider == null) || (cache == null))
        return;
      Locator locator = representationProvider.LocatorForIObject(obj);
      if (locator == null)
        return;
      ObjectId id = cache.GetIdByLocator(locator);
      if ((id != null) && !Ids.Contains(id))
        Ids.Add(id);
    }
    #endregion
  }
}
