using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using Eco.DataRepresentation;

namespace Eco.Internal {

  /// <summary>
  /// A node of the light-weight copy of an OCL expression that goes to the persistence layer to be
  /// run in the database (an OCL retrieve condition). It names model elements by their indexes
  /// (class index, member index) and carries values as plain .NET values and object ids, so it
  /// holds no object of the space. TBoldOLWNodeMaker builds it from a checked OCL tree.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclLightWeightNodes")]
  public abstract class TBoldOLWNode {
    public int Position;

    public abstract void AcceptVisitor(TBoldOLWNodeVisitor V);
  }

  /// <summary>An operation: its symbol's name and its argument nodes (the receiver first).</summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclLightWeightNodes")]
  public class TBoldOLWOperation : TBoldOLWNode {
    public string SymbolName;
    public List<TBoldOLWNode> Args = new List<TBoldOLWNode>();

    public override void AcceptVisitor(TBoldOLWNodeVisitor V) {
      V.VisitTBoldOLWOperation(this);
    }
  }

  /// <summary>An iteration (select, reject, collect, exists, forAll, orderby ...): Args[0] the source, Args[1] the body.</summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclLightWeightNodes")]
  public class TBoldOLWIteration : TBoldOLWOperation {
    public TBoldOLWVariableBinding LoopVar;

    public override void AcceptVisitor(TBoldOLWNodeVisitor V) {
      V.VisitTBoldOLWIteration(this);
    }
  }

  /// <summary>A member of the objects MemberOf gives: the member's index among its class's structural features.</summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclLightWeightNodes")]
  public class TBoldOLWMember : TBoldOLWNode {
    public TBoldOLWNode MemberOf;
    public string MemberName;
    public int MemberIndex;
    /// <summary>The class index of the class the member belongs to.</summary>
    public int ClassIndex;
    public bool IsAssociationEnd;
    public bool IsMultiValued;

    public override void AcceptVisitor(TBoldOLWNodeVisitor V) {
      V.VisitTBoldOLWMember(this);
    }
  }

  /// <summary>A constant value: a string, a number, a boolean, a date or time, an enumeration value.</summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclLightWeightNodes")]
  public class TBoldOLWLiteral : TBoldOLWNode {
    public object Value;

    public override void AcceptVisitor(TBoldOLWNodeVisitor V) {
      V.VisitTBoldOLWLiteral(this);
    }
  }

  /// <summary>A class used as a value (Person in Person.allInstances): its class index and name.</summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclLightWeightNodes")]
  public class TBoldOLWTypeNode : TBoldOLWNode {
    public int ClassIndex;
    public string TypeName;

    public override void AcceptVisitor(TBoldOLWNodeVisitor V) {
      V.VisitTBoldOLWTypeNode(this);
    }
  }

  /// <summary>
  /// A variable: self, a loop variable or an external variable. An object-valued variable holds
  /// the ids of its objects (the class index of their type in ClassIndex); a primitive one holds
  /// its value.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclLightWeightNodes")]
  public class TBoldOLWVariableBinding : TBoldOLWNode {
    public string VariableName;
    public int ClassIndex = -1;
    public bool IsExternal;
    public bool IsObjectValued;
    public ObjectIdList ObjectIds = new ObjectIdList();
    public object Value;

    public override void AcceptVisitor(TBoldOLWNodeVisitor V) {
      V.VisitTBoldOLWVariableBinding(this);
    }
  }

  /// <summary>A use of a variable.</summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclLightWeightNodes")]
  public class TBoldOLWVariableReference : TBoldOLWNode {
    public TBoldOLWVariableBinding Binding;

    public override void AcceptVisitor(TBoldOLWNodeVisitor V) {
      V.VisitTBoldOLWVariableReference(this);
    }
  }

  /// <summary>Walks a light-weight tree; the defaults visit the children.</summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclLightWeightNodes")]
  public class TBoldOLWNodeVisitor {
    public virtual void VisitTBoldOLWOperation(TBoldOLWOperation N) {
      foreach (TBoldOLWNode arg in N.Args)
        arg.AcceptVisitor(this);
    }

    public virtual void VisitTBoldOLWIteration(TBoldOLWIteration N) {
      VisitTBoldOLWOperation(N);
    }

    public virtual void VisitTBoldOLWMember(TBoldOLWMember N) {
      if (N.MemberOf != null)
        N.MemberOf.AcceptVisitor(this);
    }

    public virtual void VisitTBoldOLWLiteral(TBoldOLWLiteral N) {
    }

    public virtual void VisitTBoldOLWTypeNode(TBoldOLWTypeNode N) {
    }

    public virtual void VisitTBoldOLWVariableBinding(TBoldOLWVariableBinding N) {
    }

    public virtual void VisitTBoldOLWVariableReference(TBoldOLWVariableReference N) {
    }
  }
}
