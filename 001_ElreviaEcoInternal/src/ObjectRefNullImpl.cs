using System;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation.Impl {

  /// <summary>
  /// The empty object reference: an object of the type system's null type that holds nothing,
  /// equals every empty element and cannot be changed.
  /// </summary>
  public class ObjectRefNullImpl : IObject {
    private readonly IEcoTypeSystem typeSystem;

    public ObjectRefNullImpl(IEcoTypeSystem typeSystem) {
      this.typeSystem = typeSystem;
    }

    public object AsObject {
      get { return null; }
      set { throw new InvalidOperationException("The null object cannot be changed"); }
    }

    public ContentType ContentType {
      get { return ContentType.Object; }
    }

    public IClassifier UmlType {
      get { return typeSystem.PredefinedTypes.NullType; }
    }

    public bool Mutable {
      get { return false; }
    }

    public bool ReadOnly {
      get { return true; }
    }

    public bool IsProperty {
      get { return false; }
    }

    public IElement CloneValue(bool readOnly) {
      // Nothing about it can change, so even a request for a writable copy gets this same object.
      return this;
    }

    public bool IsEqual(IElement element) {
      // It equals null and any element whose value is null, including itself.
      return element == null || element.AsObject == null;
    }

    public int GetIsEqualHashCode() {
      // 0 agrees with every element it is equal to; an empty object variable hashes to 0 too.
      return 0;
    }

    public void Assign(IElement element) {
      throw new InvalidOperationException("The null object cannot be changed");
    }

    /// <summary>
    /// The value never changes, so there is nothing to report.
    /// </summary>
    public void SubscribeToValue(ISubscriber subscriber) {
    }

    public IElementCollection GetAsCollection() {
      // A new empty read-only list on each call.
      return new ElementCollectionVariableImpl(typeSystem.PredefinedTypes.NullType.CollectionType, true);
    }

    public int Count {
      get { return 0; }
    }

    public IClass UmlClass {
      get { return typeSystem.PredefinedTypes.NullType as IClass; }
    }

    /// <summary>
    /// Clear and Delete do nothing, while Assign and setting AsObject throw.
    /// </summary>
    public void Clear() {
    }

    public IPropertyCollection Properties {
      get { throw new InvalidOperationException("The null object has no properties"); }
    }

    public IObjectInstance ObjectInstance {
      get { return null; }
    }

    public IEcoServiceProvider ServiceProvider {
      get { return null; }
    }

    public bool Deleted {
      get { return false; }
    }

    public bool IsDeletable {
      get { return false; }
    }

    public string DefaultStringRepresentation {
      get { return string.Empty; }
    }

    public void Delete() {
    }
  }
}
