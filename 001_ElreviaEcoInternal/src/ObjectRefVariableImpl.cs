using System;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation.Impl {

  /// <summary>
  /// A variable that holds one object (or none) of a class; it answers as the object it holds,
  /// and as an empty object of its class when it holds none.
  /// </summary>
  public class ObjectRefVariableImpl : IObject, IVariable {
    private readonly IClass umlClass;
    private IObject value;
    private Publisher publisher;

    public ObjectRefVariableImpl(IClass umlClass, IObject value) {
      this.umlClass = umlClass;
      this.value = value;
    }

    /// <summary>
    /// Properties, ServiceProvider and Delete need an object and throw when empty. The other
    /// members answer with an empty default.
    /// </summary>
    private IObject Held {
      get {
        if (value == null)
          throw new InvalidOperationException("The variable holds no object");
        return value;
      }
    }

    public object AsObject {
      get { return value == null ? null : value.AsObject; }
      set {
        this.value = ObjectCollectionVariableImpl.AsIObject(value);
        // Subscribers hear of every set, even when the same object is set again.
        if (publisher != null)
          publisher.Send(this, EventArgs.Empty);
      }
    }

    public ContentType ContentType {
      get { return ContentType.Object; }
    }

    public IClassifier UmlType {
      get { return umlClass; }
    }

    public IClassifier StaticUmlType {
      get { return umlClass; }
    }

    public bool Mutable {
      get { return true; }
    }

    public bool ReadOnly {
      get { return false; }
    }

    public bool IsProperty {
      get { return false; }
    }

    public IElement CloneValue(bool readOnly) {
      // A read-only copy of a held object is the object itself. Otherwise the copy is a new
      // variable holding the same object.
      if (readOnly && value != null)
        return value;
      return new ObjectRefVariableImpl(umlClass, value);
    }

    public bool IsEqual(IElement element) {
      if (value == null)
        return element == null || (element is IObjectContainer && ((IObjectContainer) element).Count == 0);
      return value.IsEqual(element);
    }

    public int GetIsEqualHashCode() {
      return value == null ? 0 : value.GetIsEqualHashCode();
    }

    public void Assign(IElement element) {
      // Goes through the AsObject setter, so subscribers are told. Clear goes the same way.
      AsObject = element == null ? null : element.AsObject;
    }

    public void SubscribeToValue(ISubscriber subscriber) {
      if (publisher == null)
        publisher = new Publisher();
      publisher.AddSubscription(subscriber);
    }

    public IElementCollection GetAsCollection() {
      // A new writable list on each call. Changing it does not change this variable.
      ObjectListVariableImpl result = new ObjectListVariableImpl(umlClass.CollectionType, false, true);
      if (value != null)
        result.InitialAdd(value);
      return result;
    }

    public int Count {
      get { return value == null ? 0 : 1; }
    }

    public IClass UmlClass {
      get { return umlClass; }
    }

    public void Clear() {
      AsObject = null;
    }

    public IPropertyCollection Properties {
      get { return Held.Properties; }
    }

    public IObjectInstance ObjectInstance {
      get { return value == null ? null : value.ObjectInstance; }
    }

    public IEcoServiceProvider ServiceProvider {
      get { return Held.ServiceProvider; }
    }

    public bool Deleted {
      get { return value != null && value.Deleted; }
    }

    public bool IsDeletable {
      get { return value != null && value.IsDeletable; }
    }

    public string DefaultStringRepresentation {
      get { return value == null ? string.Empty : value.DefaultStringRepresentation; }
    }

    public void Delete() {
      Held.Delete();
    }
  }
}
