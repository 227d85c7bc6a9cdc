using System;
using Eco.UmlRt;

namespace Eco.Internal {

  /// <summary>
  /// The kinds of OCL type: the any-type (no constraint), the type of nil, the meta-type (a type
  /// used as a value), a numeric placeholder that both integer and real conform to, a UML
  /// classifier, and a collection of some element type.
  /// </summary>
  public enum TOclTypeKind {
    otkAny,
    otkNull,
    otkType,
    otkNumeric,
    otkClassifier,
    otkCollection
  }

  /// <summary>
  /// The static type of an OCL node. Most types stand for a UML classifier of the type system; the
  /// others (any, nil, the meta-type, numeric, a collection whose element type has no UML
  /// counterpart) exist only for the type check of the expression.
  /// </summary>
  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldOclClasses")]
  public class TOclType : Eco.Ocl.Support.IOclType {
    public TOclTypeKind Kind;
    /// <summary>The classifier of a classifier type.</summary>
    public IClassifier Classifier;
    /// <summary>The element type of a collection type.</summary>
    public TOclType Element;
    /// <summary>Which collection: "Collection", "Set", "Bag", "Sequence" or "OrderedSet".</summary>
    public string CollectionKind;

    private static readonly TOclType anyType = new TOclType(TOclTypeKind.otkAny);
    private static readonly TOclType typeType = new TOclType(TOclTypeKind.otkType);
    private static readonly TOclType nullType = new TOclType(TOclTypeKind.otkNull);
    private static readonly TOclType numericType = new TOclType(TOclTypeKind.otkNumeric);

    public TOclType(TOclTypeKind kind) {
      Kind = kind;
    }

    /// <summary>
    /// The type of a classifier. A collection classifier becomes a collection type of its element
    /// type; a null classifier is the any-type.
    /// </summary>
    public TOclType(IClassifier classifier) {
      if (classifier == null) {
        Kind = TOclTypeKind.otkAny;
      }
      else if (classifier is ICollectionType) {
        ICollectionType ct = (ICollectionType) classifier;
        Kind = TOclTypeKind.otkCollection;
        Element = new TOclType(ct.ElementType);
        CollectionKind = KindOf(ct);
      }
      else if (IsNullClassifier(classifier)) {
        Kind = TOclTypeKind.otkNull;
      }
      else {
        Kind = TOclTypeKind.otkClassifier;
        Classifier = classifier;
      }
    }

    /// <summary>Whether the classifier is the type system's type of nil.</summary>
    private static bool IsNullClassifier(IClassifier classifier) {
      IEcoTypeSystem typeSystem = classifier.TypeSystem;
      return (typeSystem != null) && (typeSystem.PredefinedTypes != null) && ReferenceEquals(typeSystem.PredefinedTypes.NullType, classifier);
    }

    public static TOclType AnyType() {
      return anyType;
    }

    public static TOclType TypeType() {
      return typeType;
    }

    public static TOclType NullType() {
      return nullType;
    }

    public static TOclType NumericType() {
      return numericType;
    }

    /// <summary>A collection of the given element type.</summary>
    public static TOclType ListOf(TOclType element, string collectionKind) {
      TOclType result = new TOclType(TOclTypeKind.otkCollection);
      result.Element = element ?? anyType;
      result.CollectionKind = collectionKind ?? "Collection";
      return result;
    }

    private static string KindOf(ICollectionType ct) {
      ICollectionKinds kinds = ct.CollectionKinds;
      if (kinds != null) {
        if (ReferenceEquals(kinds.SetType, ct))
          return "Set";
        if (ReferenceEquals(kinds.BagType, ct))
          return "Bag";
        if (ReferenceEquals(kinds.OrderedSetType, ct))
          return "OrderedSet";
        if (ReferenceEquals(kinds.SequenceType, ct))
          return "Sequence";
      }
      return "Collection";
    }

    /// <summary>
    /// The UML classifier of this type, or null when it has none (any, nil, the meta-type, numeric,
    /// or a collection of such).
    /// </summary>
    public IClassifier UMLType {
      get {
        switch (Kind) {
          case TOclTypeKind.otkClassifier:
            return Classifier;
          case TOclTypeKind.otkCollection: {
            IClassifier element = Element.UMLType;
            if (element == null)
              return null;
            ICollectionType ct = element.CollectionType;
            if (ct == null)
              return null;
            ICollectionKinds kinds = ct.CollectionKinds;
            if (kinds != null) {
              ICollectionType kindType = null;
              switch (CollectionKind) {
                case "Set": kindType = kinds.SetType; break;
                case "Bag": kindType = kinds.BagType; break;
                case "Sequence": kindType = kinds.SequenceType; break;
                case "OrderedSet": kindType = kinds.OrderedSetType; break;
              }
              if (kindType != null)
                return kindType;
            }
            return ct;
          }
          default:
            return null;
        }
      }
    }

    public bool HasUMLType() {
      return UMLType != null;
    }

    public bool IsListType() {
      return Kind == TOclTypeKind.otkCollection;
    }

    public bool IsTypeType() {
      return Kind == TOclTypeKind.otkType;
    }

    /// <summary>True for classes (object types), as opposed to data types.</summary>
    public bool IsClassType() {
      return (Kind == TOclTypeKind.otkClassifier) && (Classifier is IClass);
    }

    /// <summary>The element type of a collection; any other type is its own element type.</summary>
    public TOclType ElementType() {
      if (Kind == TOclTypeKind.otkCollection)
        return Element;
      return this;
    }

    /// <summary>A sequence of this type.</summary>
    public TOclType CollectionType() {
      return ListOf(this, "Sequence");
    }

    /// <summary>The .NET type of the values of a classifier type, or null.</summary>
    public Type ValueType() {
      if ((Kind == TOclTypeKind.otkClassifier) && (Classifier != null))
        return Classifier.ObjectType;
      return null;
    }

    public bool IsNumeric() {
      if (Kind == TOclTypeKind.otkNumeric)
        return true;
      Type t = ValueType();
      return IsNumericType(t);
    }

    public bool IsIntegerType() {
      Type t = ValueType();
      return (t == typeof(int)) || (t == typeof(short)) || (t == typeof(long)) || (t == typeof(byte)) || (t == typeof(sbyte)) || (t == typeof(ushort)) || (t == typeof(uint));
    }

    internal static bool IsNumericType(Type t) {
      return (t == typeof(int)) || (t == typeof(double)) || (t == typeof(float)) || (t == typeof(decimal)) || (t == typeof(short)) || (t == typeof(long)) || (t == typeof(byte)) || (t == typeof(sbyte)) || (t == typeof(ushort)) || (t == typeof(uint));
    }

    /// <summary>
    /// Whether a value of this type may stand where the other type is expected. A null or any-type
    /// accepts everything; nil conforms to every type; integers conform to reals and to numeric;
    /// a collection conforms to a collection whose element type its element type conforms to.
    /// </summary>
    public bool OclConformsTo(TOclType other) {
      if ((other == null) || (other.Kind == TOclTypeKind.otkAny))
        return true;
      if (Kind == TOclTypeKind.otkNull)
        return true;
      if (Kind == TOclTypeKind.otkAny)
        return false;
      switch (other.Kind) {
        case TOclTypeKind.otkNull:
          return Kind == TOclTypeKind.otkNull;
        case TOclTypeKind.otkType:
          return Kind == TOclTypeKind.otkType;
        case TOclTypeKind.otkNumeric:
          return IsNumeric();
        case TOclTypeKind.otkCollection:
          return (Kind == TOclTypeKind.otkCollection) && Element.OclConformsTo(other.Element);
        case TOclTypeKind.otkClassifier:
          if (Kind != TOclTypeKind.otkClassifier)
            return false;
          if (ReferenceEquals(Classifier, other.Classifier) || Classifier.IsSame(other.Classifier))
            return true;
          if (IsNumeric() && other.IsNumeric()) {
            // An integer widens to a real, not the other way round.
            Type otherType = other.ValueType();
            return IsIntegerType() && !other.IsIntegerType() || (ValueType() == otherType);
          }
          if ((Classifier.EcoClassifier != null) && Classifier.EcoClassifier.ConformsTo(other.Classifier))
            return true;
          return false;
      }
      return false;
    }

    /// <summary>
    /// The least common type of two types: the one the other conforms to, for two classes their
    /// common superclass, for two collections a collection of the common element type, else the
    /// any-type.
    /// </summary>
    public TOclType LeastCommonType(TOclType other) {
      if (other == null)
        return this;
      if (other.OclConformsTo(this))
        return this;
      if (OclConformsTo(other))
        return other;
      if ((Kind == TOclTypeKind.otkCollection) && (other.Kind == TOclTypeKind.otkCollection))
        return ListOf(Element.LeastCommonType(other.Element), CollectionKind == other.CollectionKind ? CollectionKind : "Collection");
      if ((Kind == TOclTypeKind.otkClassifier) && (other.Kind == TOclTypeKind.otkClassifier) && (Classifier.EcoClassifier != null)) {
        IClassifier common = Classifier.EcoClassifier.LeastCommonType(other.Classifier);
        if (common != null)
          return new TOclType(common);
      }
      return anyType;
    }

    public string Name() {
      switch (Kind) {
        case TOclTypeKind.otkAny: return "OclAny";
        case TOclTypeKind.otkNull: return "nil";
        case TOclTypeKind.otkType: return "OclType";
        case TOclTypeKind.otkNumeric: return "Numeric";
        case TOclTypeKind.otkCollection: return CollectionKind + "(" + Element.Name() + ")";
        default: return Classifier.Name;
      }
    }

    public override bool Equals(object obj) {
      TOclType other = obj as TOclType;
      if (other == null || other.Kind != Kind)
        return false;
      switch (Kind) {
        case TOclTypeKind.otkClassifier:
          return ReferenceEquals(Classifier, other.Classifier) || Classifier.IsSame(other.Classifier);
        case TOclTypeKind.otkCollection:
          return (CollectionKind == other.CollectionKind) && Element.Equals(other.Element);
        default:
          return true;
      }
    }

    public override int GetHashCode() {
      switch (Kind) {
        case TOclTypeKind.otkClassifier:
          return Classifier.GetIsSameHashCode();
        case TOclTypeKind.otkCollection:
          return Element.GetHashCode() ^ 0x5a5a;
        default:
          return (int) Kind;
      }
    }

    public override string ToString() {
      return Name();
    }
  }
}
