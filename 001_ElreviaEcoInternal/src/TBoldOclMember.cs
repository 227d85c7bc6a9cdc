/*
 * Builds the nodes of a parsed OCL expression tree: member access, method calls, literals,
 * variable references and type names. Each node's AcceptVisitor calls the visitor method named for
 * its own class, so a visitor gets the exact node kind without type checks. Nodes that point at
 * another node (MemberOf, MethodOf, VariableBinding) extend ClearReferencedValues to run the base
 * clear first and then pass the clear on to that node. This way one call clears a whole chain of
 * receivers.
 */
using System;
using Elrevia.Delphi;
using System.ComponentModel;

namespace Eco.Internal {

  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclMember : TBoldOclNode {
    #region Private fields
    private TBoldOclNode memberOf;
    #endregion
    #region Public fields
    public string MemberName;
    public TOclType MemberType;
    public TBoldOclNodeList Qualifier;
    public Eco.UmlRt.IStructuralFeature MemberMeta;

    #endregion
    #region Public methods
    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclMember(this);
    }

    /// <summary>
    /// The member counts as writable only when three things hold: its owner's OCL type is not a
    /// list, it has no Qualifier, and its feature is either not derived or reverse-derived. Any one
    /// failing makes it read-only. For example, a plain attribute read from a single object with no
    /// qualifier is writable. The same attribute read from a list is read-only. MemberOf and
    /// MemberMeta must both be set before this is read, because both are dereferenced without
    /// checks.
    /// </summary>
    public override bool IsReadOnly { get {
      bool result = !(
        (!MemberOf.OCLType.IsListType()) &&
        (Qualifier == null) &&
        ((!MemberMeta.EcoStructuralFeature.IsDerived) || MemberMeta.EcoStructuralFeature.IsReverseDerived));
    
      return result;
    } }
    #endregion

    #region Public properties
    [Browsable(false)]
    public TBoldOclNode MemberOf {
      get {
        return memberOf;
      }
      set { memberOf = value; }
    }

    /// <summary>
    /// Clears this node and then its owner expression, so clearing the outer end of a path also
    /// clears every receiver down the chain.
    /// </summary>
    public override void ClearReferencedValues() {
      base.ClearReferencedValues();
      if (MemberOf != null) {
        MemberOf.ClearReferencedValues();
      }
    }
    #endregion
  }

  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclMethod : TBoldOclOperation {
    #region Public fields
    /// <summary>
    /// The expression the method is called on. It is cleared together with this node.
    /// </summary>
    public TBoldOclNode MethodOf;
    public bool MethodOf_AddedToArgs;
    #endregion
    #region Constructors and destructors
    public TBoldOclMethod() :
      base() {
    }

    #endregion
    #region Public methods
    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclMethod(this);
    }

    /// <summary>
    /// Clears the call node and then its receiver, in the same order as the member node.
    /// </summary>
    public override void ClearReferencedValues() {
      base.ClearReferencedValues();
      if (MethodOf != null) {
        MethodOf.ClearReferencedValues();
      }
    }
    #endregion
  }

  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclStrLiteral : TBoldOclLiteral {
    #region Public fields
    public string StrValue;
    #endregion
    #region Constructors and destructors
    public TBoldOclStrLiteral() {
    }
    #endregion
    #region Public methods
    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclStrLiteral(this);
    }
    #endregion
  }


  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclNumericLiteral : TBoldOclLiteral {
    #region Public fields
    /// <summary>
    /// Holds the literal's value as a double.
    /// </summary>
    public double FloatValue;
    #endregion
    #region Public methods
    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclNumericLiteral(this);
    }
    #endregion
  }

  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclEnumLiteral : TBoldOclLiteral {
    #region Public fields
    public string name;
    #endregion
    #region Constructors and destructors
    public TBoldOclEnumLiteral() {
    }
    #endregion
    #region Public methods
    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclEnumLiteral(this);
    }

    #endregion
  }

  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclIntLiteral : TBoldOclNumericLiteral {
    #region Public fields
    /// <summary>
    /// Holds the whole-number value. The inherited FloatValue is a separate field, and this class
    /// does not keep the two in step.
    /// </summary>
    public int IntValue;

    #endregion
    #region Public methods
    /// <summary>
    /// This override sends integer literals to their own visitor method instead of the general
    /// numeric one.
    /// </summary>
    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclIntLiteral(this);
    }
    #endregion
  }

  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOCLMomentLiteral : TBoldOclLiteral {
    #region Public methods
    /// <summary>
    /// Acts as the shared base for date and time literals, each of which overrides this to reach
    /// its own visitor method.
    /// </summary>
    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclMomentLiteral(this);
    }
    #endregion
  }

  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOCLDateLiteral : TBoldOCLMomentLiteral {
    #region Private fields
    private DateTime dateValue;
    private DateTime GetDateValue() {
      return dateValue;
    }
    private void SetDateValue(DateTime value) {
      dateValue = value;
    }
    #endregion
    #region Constructors and destructors
    public TBoldOCLDateLiteral() {
    }
    #endregion
    #region Public methods
    public override void AcceptVisitor(TBoldOclVisitor V) {
      // Sends date literals to their own visitor method rather than the moment one they inherit.
      V.VisitTBoldOclDateLiteral(this);
    }
    #endregion
    #region Public properties
    [Browsable(false)]
    public DateTime DateValue {
      get {
        return GetDateValue();
      }
      set { SetDateValue(value); }
    }
    #endregion
  }

  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOCLTimeLiteral : TBoldOCLMomentLiteral {
    #region Private fields
    private TimeSpan timeValue;
    private TimeSpan GetTimeValue() {
      return timeValue;
    }
    private void SetTimeValue(TimeSpan value) {
      timeValue = value;
    }
    #endregion
    #region Constructors and destructors
    public TBoldOCLTimeLiteral() {
    }

    #endregion
    #region Public methods
    public override void AcceptVisitor(TBoldOclVisitor V) {
      // Sends time literals to their own visitor method rather than the moment one they inherit.
      V.VisitTBoldOclTimeLiteral(this);
    }

    #endregion
    #region Public properties
    [Browsable(false)]
    public TimeSpan TimeValue {
      get {
        return GetTimeValue();
      }
      set { SetTimeValue(value); }
    }
    #endregion
  }

  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclVariableReference : TBoldOclNode {
    #region Public fields
    public string VariableName;
    /// <summary>
    /// The binding this reference points to. Clearing the reference also clears the binding, but
    /// only when one is set.
    /// </summary>
    public TBoldOclVariableBinding VariableBinding;
    #endregion
    #region Public methods
    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclVariableReference(this);
    }

    public override void ClearReferencedValues() {
      base.ClearReferencedValues();
      if (VariableBinding != null) {
        VariableBinding.ClearReferencedValues();
    }
  }
    #endregion
  }


  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclTypeNode : TBoldOclNode {
    #region Public fields
    public string typeName;
    #endregion
    #region Constructors and destructors
    public TBoldOclTypeNode() {
    }
    #endregion
    #region Public methods
    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclTypeNode(this);
    }
    #endregion
  }
}
