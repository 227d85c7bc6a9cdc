using System;
using System.Collections;
using Eco.ObjectRepresentation;
using Eco.ObjectRepresentation.Impl;
using Eco.UmlRt;

namespace Eco.Services.Impl {

  /// <summary>
  /// Makes free-standing values of the types of a type system: constants, variables (a primitive
  /// value, an object reference, a list), untyped object lists and variable lists.
  /// </summary>
  public class VariableFactoryServiceImpl : IVariableFactoryService {
    private readonly IEcoTypeSystem typeSystem;

    public VariableFactoryServiceImpl(IEcoTypeSystem typeSystem) {
      this.typeSystem = typeSystem;
    }

    /// <summary>A new empty variable of the classifier: a list for a collection type, else a single value.</summary>
    public static IElement NewVariable(IClassifier umlType) {
      ICollectionType collectionType = umlType as ICollectionType;
      if (collectionType != null) {
        if (collectionType.ElementType is IClass)
          return new ObjectListVariableImpl(collectionType, false, !IsSet(collectionType));
        return new ElementCollectionVariableImpl(collectionType);
      }
      object initial = null;
      ISimpleType simpleType = umlType as ISimpleType;
      // A simple type starts at its default content when it has one; any other type starts at
      // null.
      if ((simpleType != null) && (simpleType.EcoSimpleType != null))
        initial = simpleType.EcoSimpleType.DefaultContent;
      return new PrimitiveVariableImpl(umlType, initial);
    }

    /// <summary>A constant of the classifier; for a collection type the value is an array (or any collection) of values or elements.</summary>
    public static IElement NewConstant(IClassifier umlType, object value) {
      ICollectionType collectionType = umlType as ICollectionType;
      if (collectionType != null) {
        ElementCollectionVariableImpl list;
        if (collectionType.ElementType is IClass)
          list = new ObjectListVariableImpl(collectionType, true, true);
        else
          list = new ElementCollectionVariableImpl(collectionType, true);
        IEnumerable values = value as IEnumerable;
        // A string is IEnumerable of chars. It is excluded here so that it becomes one item rather
        // than one item per character. A null value gives an empty list.
        if ((values != null) && !(value is string)) {
          foreach (object item in values)
            list.InitialAdd(item as IElement ?? new PrimitiveConstantImpl(collectionType.ElementType, item));
        }
        else if (value != null) {
          list.InitialAdd(value as IElement ?? new PrimitiveConstantImpl(collectionType.ElementType, value));
        }
        return list;
      }
      return new PrimitiveConstantImpl(umlType, value);
    }

    private static bool IsSet(ICollectionType collectionType) {
      ICollectionKinds kinds = collectionType.CollectionKinds;
      // The types are compared by reference with the set types of their own collection kinds. When
      // there are no kinds, the type counts as not a set.
      return (kinds != null) && (ReferenceEquals(kinds.SetType, collectionType) || ReferenceEquals(kinds.OrderedSetType, collectionType));
    }

    public IElement CreateConstant(object value) {
      // A null value has no type to look up, so the constant gets a null classifier.
      IClassifier umlType = value == null ? null : typeSystem.GetClassifierByType(value.GetType());
      return NewConstant(umlType, value);
    }

    public IElement CreateConstant(IClassifier umlType, object value) {
      return NewConstant(umlType, value);
    }

    public IElement CreateVariable(IClassifier umlType) {
      return NewVariable(umlType);
    }

    public IElement CreateVariable(string typeName) {
      IClassifier umlType = typeSystem.GetClassifierByName(typeName);
      // Unlike CreateConstant, an unknown type here throws instead of giving a null classifier.
      if (umlType == null)
        throw new ArgumentException("Unknown type: " + typeName, "typeName");
      return NewVariable(umlType);
    }

    public IElement CreateVariable(Type type) {
      IClassifier umlType = typeSystem.GetClassifierByType(type);
      if (umlType == null)
        throw new ArgumentException("Unknown type: " + type, "type");
      return NewVariable(umlType);
    }

    public IObjectList CreateUntypedObjectList(bool allowDuplicates) {
      ICollectionType collectionType = null;
      // Without a root class type the list gets a null collection type.
      if ((typeSystem.PredefinedTypes != null) && (typeSystem.PredefinedTypes.RootClassType != null))
        collectionType = typeSystem.PredefinedTypes.RootClassType.CollectionType;
      return new ObjectListVariableImpl(collectionType, false, allowDuplicates);
    }

    public IObjectList CreateTypedObjectList(Type type, bool allowDuplicates) {
      IClass umlClass = typeSystem.GetClassifierByType(type) as IClass;
      if (umlClass == null)
        throw new ArgumentException("Unknown class: " + type, "type");
      return new ObjectListVariableImpl(umlClass.CollectionType, false, allowDuplicates);
    }

    public IModifiableVariableList CreateVariableList() {
      return new VariableListImpl(this);
    }
  }
}
