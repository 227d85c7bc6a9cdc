using System;
using Elrevia.Delphi;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.Internal {

  /// <summary>
  /// An element whose value is an OCL expression evaluated with a root element: each read evaluates
  /// the expression again, so the value follows the root's current state. Writing goes to the
  /// element the expression ends in, when that one can be written.
  /// </summary>
  [TUnitNameAttribute("Elrevia.Eco.Internal.BoldOclClasses")]
  public class DerivedElement : IElement {
    private readonly IElement root;
    private readonly IOclService service;
    private readonly string expression;

    public DerivedElement(IElement root, IOclService service, string expression) {
      this.root = root;
      this.service = service;
      this.expression = expression;
    }

    public IElement Root {
      get { return root; }
    }

    public string Expression {
      get { return expression; }
    }

    /// <summary>The current value of the expression.</summary>
    protected IElement Value {
      get { return service.Evaluate(root, expression); }
    }

    public virtual ContentType ContentType {
      get {
        IElement value = Value;
        return value == null ? ContentType.Undefined : value.ContentType;
      }
    }

    public IClassifier UMLType {
      get {
        IElement value = Value;
        return value == null ? null : value.UmlType;
      }
    }

    IClassifier IElement.UmlType {
      get { return UMLType; }
    }

    public object AsObject {
      get {
        IElement value = Value;
        return value == null ? null : value.AsObject;
      }
      set {
        IElement target = Value;
        if ((target == null) || target.ReadOnly)
          throw new InvalidOperationException("The expression cannot be written to: " + expression);
        target.AsObject = value;
      }
    }

    public bool Mutable {
      get {
        IElement value = Value;
        return (value != null) && value.Mutable;
      }
    }

    public bool ReadOnly {
      get {
        IElement value = Value;
        return (value == null) || value.ReadOnly;
      }
    }

    public bool IsProperty {
      get { return false; }
    }

    public IElement CloneValue(bool readOnly) {
      IElement value = Value;
      return value == null ? null : value.CloneValue(readOnly);
    }

    public bool IsEqual(IElement element) {
      IElement value = Value;
      if (value == null)
        return (element == null) || (element.AsObject == null);
      return value.IsEqual(element);
    }

    public int GetIsEqualHashCode() {
      IElement value = Value;
      return value == null ? 0 : value.GetIsEqualHashCode();
    }

    public void Assign(IElement element) {
      IElement target = Value;
      if ((target == null) || target.ReadOnly)
        throw new InvalidOperationException("The expression cannot be written to: " + expression);
      target.Assign(element);
    }

    /// <summary>The subscriber hears of changes of anything the expression's value depends on.</summary>
    public void SubscribeToValue(ISubscriber subscriber) {
      if (subscriber != null)
        service.EvaluateAndSubscribe(root, expression, subscriber, subscriber);
    }

    public IElementCollection GetAsCollection() {
      IElement value = Value;
      return value == null ? null : value.GetAsCollection();
    }
  }
}
