using System;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation.Impl {

  /// <summary>
  /// A free-standing value (not a member of an object) that can be changed: the result values of
  /// OCL operations and the variables made by the variable factory. Subscribers hear of each change.
  /// </summary>
  public class PrimitiveVariableImpl : IPrimitive, IVariable {
    private readonly IClassifier umlType;
    private object value;
    private Publisher publisher;

    public PrimitiveVariableImpl(IDataType umlDataType, object value) : this((IClassifier) umlDataType, value) {
    }

    public PrimitiveVariableImpl(IClassifier umlType, object value) {
      this.umlType = umlType;
      this.value = value;
    }

    public virtual object AsObject {
      get { return value; }
      set {
        if (ReadOnly)
          throw new InvalidOperationException("The value is read-only");
        // Setting an equal value does nothing and sends no event, so subscribers hear only real
        // changes.
        if (Equals(this.value, value))
          return;
        this.value = value;
        // The publisher exists only after the first subscription, so with no subscribers nothing
        // is sent.
        if (publisher != null)
          publisher.Send(this, EventArgs.Empty);
      }
    }

    public virtual ContentType ContentType {
      // The content type follows the value held now, not the declared type.
      get { return value is IObject ? ContentType.Object : ContentType.Primitive; }
    }

    public IClassifier UmlType {
      get { return umlType; }
    }

    public IDataType UmlDataType {
      get { return umlType as IDataType; }
    }

    public IClassifier StaticUmlType {
      get { return umlType; }
    }

    public virtual bool Mutable {
      get { return !ReadOnly; }
    }

    public virtual bool ReadOnly {
      get { return false; }
    }

    public bool IsProperty {
      get { return false; }
    }

    public IElement CloneValue(bool readOnly) {
      // A read-only copy is a constant; otherwise a new variable with the same type and value.
      if (readOnly)
        return new PrimitiveConstantImpl(umlType, value);
      return new PrimitiveVariableImpl(umlType, value);
    }

    /// <summary>Equal when the other element holds an equal value (numbers compare by value across types).</summary>
    public bool IsEqual(IElement element) {
      // A missing element equals only a null value.
      if (element == null)
        return value == null;
      object other = element.AsObject;
      if (Equals(value, other))
        return true;
      // Example: an int 2 and a double 2.0 count as equal.
      if ((value is IConvertible) && (other is IConvertible) && Eco.Internal.TOclType.IsNumericType(value.GetType()) && Eco.Internal.TOclType.IsNumericType(other.GetType()))
        return Convert.ToDouble(value) == Convert.ToDouble(other);
      return false;
    }

    public int GetIsEqualHashCode() {
      if (value == null)
        return 0;
      // Numbers hash through double, so values that IsEqual treats as equal, such as 2 and 2.0,
      // hash alike.
      if (Eco.Internal.TOclType.IsNumericType(value.GetType()))
        return Convert.ToDouble(value).GetHashCode();
      return value.GetHashCode();
    }

    public void Assign(IElement element) {
      AsObject = element == null ? null : element.AsObject;
    }

    public void SubscribeToValue(ISubscriber subscriber) {
      // A read-only value never changes, so no subscription is kept for it.
      if ((subscriber == null) || ReadOnly)
        return;
      if (publisher == null)
        publisher = new Publisher();
      publisher.AddSubscription(subscriber);
    }

    public IElementCollection GetAsCollection() {
      ElementCollectionVariableImpl list = new ElementCollectionVariableImpl(umlType == null ? null : umlType.CollectionType);
      // A null value gives an empty collection, not one holding a null element.
      if (value != null)
        list.Add(this);
      return list;
    }

    public override string ToString() {
      return value == null ? "" : value.ToString();
    }
  }
}
