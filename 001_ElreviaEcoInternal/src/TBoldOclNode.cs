using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.Internal {

  /// <summary>
  /// A node of a parsed OCL expression. The parser builds the tree, the semantics visitor gives
  /// each node its OCL type (and resolves names), and the evaluator visitor leaves the node's value
  /// in Element (or, for a type used as a value, in ClassifierValue).
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public abstract class TBoldOclNode {
    #region Private fields
    private IElement element;
    private IClassifier classifierValue;
    private bool ownsValue;
    #endregion
    #region Public fields
    public TOclType OCLType;
    /// <summary>Character position of the node in the expression text, for error messages.</summary>
    public int Position;
    /// <summary>Set by the semantics pass when the value does not depend on self or on any object.</summary>
    public bool IsConstant;
    #endregion

    #region Public methods
    public abstract void AcceptVisitor(TBoldOclVisitor V);

    /// <summary>Nodes are read-only unless a subclass says otherwise (members that can be written).</summary>
    [Browsable(false)]
    public virtual bool IsReadOnly {
      get { return true; }
    }

    [Browsable(false)]
    public IElement Element {
      get { return element; }
    }

    [Browsable(false)]
    public IClassifier ClassifierValue {
      get { return classifierValue; }
    }

    /// <summary>True when the node's value is a type (its OCL type is the meta-type).</summary>
    [Browsable(false)]
    public bool IsTypeNode {
      get { return (OCLType != null) && OCLType.IsTypeType(); }
    }

    [Browsable(false)]
    public bool OwnsValue {
      get { return ownsValue; }
    }

    /// <summary>The node holds the element and will drop it when cleared or re-evaluated.</summary>
    public void SetOwnedElement(IElement value) {
      element = value;
      classifierValue = null;
      ownsValue = value != null;
    }

    /// <summary>The node refers to an element that belongs to someone else (an object, a member).</summary>
    public void SetReferenceElement(IElement value) {
      element = value;
      classifierValue = null;
      ownsValue = false;
    }

    /// <summary>The node's value is a type.</summary>
    public void SetReferenceClassifier(IClassifier value) {
      element = null;
      classifierValue = value;
      ownsValue = false;
    }

    /// <summary>
    /// Hands this node's value to another node: an owned value moves with its ownership (this node
    /// keeps only a reference), a referenced value stays referenced.
    /// </summary>
    public void TransferValue(TBoldOclNode destination) {
      if (classifierValue != null) {
        destination.SetReferenceClassifier(classifierValue);
      }
      else if (ownsValue) {
        destination.SetOwnedElement(element);
        ownsValue = false;
      }
      else {
        destination.SetReferenceElement(element);
      }
    }

    /// <summary>The value of the node after evaluation.</summary>
    public IElement GetResult() {
      return element;
    }

    /// <summary>
    /// Drops the values this node refers to, so a cached expression does not keep objects alive.
    /// A constant node keeps its value, because it is not evaluated again.
    /// </summary>
    public virtual void ClearReferencedValues() {
      if (!IsConstant) {
        element = null;
        ownsValue = false;
        if (!IsTypeNode)
          classifierValue = null;
      }
    }

    public void Free() {
      TObjectHelper.Free(this);
    }
    #endregion
  }
}
