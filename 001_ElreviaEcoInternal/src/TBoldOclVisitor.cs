using System;
using Elrevia.Delphi;

namespace Eco.Internal {

  /// <summary>
  /// Walks an OCL tree. Each node calls back the method for its own class; the defaults here visit
  /// the node's children and do nothing else, so a visitor overrides what it needs.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclVisitor {
    public virtual void VisitTBoldOclOperation(TBoldOclOperation N) {
      for (int i = 0; i < N.Args.Count(); i++)
        N.Args[i].AcceptVisitor(this);
    }

    public virtual void VisitTBoldOclIteration(TBoldOclIteration N) {
      // An iteration is visited as an operation: its arguments are visited, and its loop variable
      // and sort arguments are not.
      VisitTBoldOclOperation(N);
    }

    public virtual void VisitTBoldOclMethod(TBoldOclMethod N) {
      // The receiver is skipped once it has been added to the arguments, so it is not visited
      // twice.
      if ((N.MethodOf != null) && !N.MethodOf_AddedToArgs)
        N.MethodOf.AcceptVisitor(this);
      VisitTBoldOclOperation(N);
    }

    public virtual void VisitTBoldOclMember(TBoldOclMember N) {
      if (N.MemberOf != null)
        N.MemberOf.AcceptVisitor(this);
      if (N.Qualifier != null)
        for (int i = 0; i < N.Qualifier.Count(); i++)
          N.Qualifier[i].AcceptVisitor(this);
    }

    public virtual void VisitTBoldOclVariableBinding(TBoldOclVariableBinding N) {
      if (N.Value != null)
        N.Value.AcceptVisitor(this);
    }

    public virtual void VisitTBoldOclVariableReference(TBoldOclVariableReference N) {
    }

    public virtual void VisitTBoldOclLet(TBoldOclLet N) {
      // The variable, and with it its value, is visited before the body.
      N.Variable.AcceptVisitor(this);
      N.Body.AcceptVisitor(this);
    }

    public virtual void VisitTBoldOclTypeNode(TBoldOclTypeNode N) {
    }

    public virtual void VisitTBoldOclStrLiteral(TBoldOclStrLiteral N) {
    }

    public virtual void VisitTBoldOclNumericLiteral(TBoldOclNumericLiteral N) {
    }

    public virtual void VisitTBoldOclIntLiteral(TBoldOclIntLiteral N) {
      // Integer literals go through the numeric method, so a visitor that overrides only that
      // method also sees integers.
      VisitTBoldOclNumericLiteral(N);
    }

    public virtual void VisitTBoldOclEnumLiteral(TBoldOclEnumLiteral N) {
    }

    public virtual void VisitTBoldOclMomentLiteral(TBoldOCLMomentLiteral N) {
    }

    public virtual void VisitTBoldOclDateLiteral(TBoldOCLDateLiteral N) {
      // Date and time literals go through the moment method, so one override covers both.
      VisitTBoldOclMomentLiteral(N);
    }

    public virtual void VisitTBoldOclTimeLiteral(TBoldOCLTimeLiteral N) {
      VisitTBoldOclMomentLiteral(N);
    }

    public void Free() {
      TObjectHelper.Free(this);
    }
  }
}
