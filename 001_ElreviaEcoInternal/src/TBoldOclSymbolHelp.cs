using System;
using System.Collections;
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.ObjectRepresentation;
using Eco.ObjectRepresentation.Impl;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Internal {

  /// <summary>
  /// What the symbols share: the OCL types of the predefined types, the services of the space the
  /// evaluation runs in, and the ways to make a result value (MakeNew*, CreateNew*).
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclSymbolHelp {
    #region Public fields
    public IEcoTypeSystem Model;
    public IOclService OCLService;
    public IVariableFactoryService VariableFactory;
    public IExternalIdService ExternalIdService;
    public IExtentService ExtentService;
    public IVersionService VersionService;

    public TOclType StringType;
    public TOclType IntegerType;
    public TOclType RealType;
    public TOclType BooleanType;
    public TOclType DateTimeType;
    public TOclType TimeSpanType;
    /// <summary>Any value.</summary>
    public TOclType ObjectType;
    /// <summary>A type used as a value (Person in Person.allInstances).</summary>
    public TOclType TypeType;
    public TOclType NumericType;
    public TOclType ListType;
    public TOclType NumericListType;
    public TOclType StringListType;
    public TOclType TimeSpanListType;
    public TOclType ConstraintListType;
    #endregion

    public TBoldOclSymbolHelp(IEcoTypeSystem Model, IOclService OCLService) {
      this.Model = Model;
      this.OCLService = OCLService;
      StringType = PredefinedType(typeof(string), "String");
      IntegerType = PredefinedType(typeof(int), "Integer");
      RealType = PredefinedType(typeof(double), "Double");
      BooleanType = PredefinedType(typeof(bool), "Boolean");
      DateTimeType = PredefinedType(typeof(DateTime), "DateTime");
      TimeSpanType = PredefinedType(typeof(TimeSpan), "TimeSpan");
      ObjectType = TOclType.AnyType();
      TypeType = TOclType.TypeType();
      NumericType = TOclType.NumericType();
      ListType = TOclType.ListOf(TOclType.AnyType(), "Collection");
      NumericListType = TOclType.ListOf(NumericType, "Collection");
      StringListType = TOclType.ListOf(StringType, "Sequence");
      TimeSpanListType = TOclType.ListOf(TimeSpanType, "Collection");
      ConstraintListType = TOclType.ListOf(BooleanType, "Sequence");
    }

    /// <summary>
    /// The OCL type of a predefined data type, found in the type system by its .NET type or its
    /// name. A type system without it gives the any-type, so the symbols using it still install.
    /// </summary>
    private TOclType PredefinedType(Type type, string name) {
      IClassifier classifier = null;
      if (Model != null) {
        try {
          classifier = Model.GetClassifierByType(type);
        }
        catch (Exception) {
          classifier = null;
        }
        if (classifier == null)
          classifier = Model.GetClassifierByName(name);
        if (classifier == null)
          classifier = Model.GetClassifierByName(type.FullName);
      }
      return classifier == null ? TOclType.AnyType() : new TOclType(classifier);
    }

    /// <summary>The OCL type of a .NET value type, or null when it is not one of the predefined types.</summary>
    public TOclType TypeForValue(object value) {
      if (value is string) return StringType;
      if (value is bool) return BooleanType;
      if ((value is int) || (value is short) || (value is long) || (value is byte)) return IntegerType;
      if ((value is double) || (value is float) || (value is decimal)) return RealType;
      if (value is DateTime) return DateTimeType;
      if (value is TimeSpan) return TimeSpanType;
      return null;
    }

    #region Values
    /// <summary>A new empty, writable value of the type: a primitive variable or an empty list.</summary>
    public IElement CreateNewVariable(TOclType Type) {
      IClassifier umlType = Type == null ? null : Type.UMLType;
      if ((VariableFactory != null) && (umlType != null))
        return VariableFactory.CreateVariable(umlType);
      if (umlType != null)
        return Eco.Services.Impl.VariableFactoryServiceImpl.NewVariable(umlType);
      if ((Type != null) && Type.IsListType()) {
        if (Type.ElementType().IsClassType())
          return new ObjectListVariableImpl(null);
        return new ElementCollectionVariableImpl(null);
      }
      return new PrimitiveVariableImpl((IClassifier) null, null);
    }

    /// <summary>A read-only value of the type; a list type takes an array or a collection of values.</summary>
    public IElement CreateNewConstant(TOclType Type, object Value) {
      IClassifier umlType = Type == null ? null : Type.UMLType;
      if ((VariableFactory != null) && (umlType != null))
        return VariableFactory.CreateConstant(umlType, Value);
      if (umlType != null)
        return Eco.Services.Impl.VariableFactoryServiceImpl.NewConstant(umlType, Value);
      if ((Type != null) && Type.IsListType()) {
        ElementCollectionVariableImpl list = Type.ElementType().IsClassType() ? new ObjectListVariableImpl(null, true, true) : new ElementCollectionVariableImpl(null, true);
        if (Value is IEnumerable)
          foreach (object item in (IEnumerable) Value)
            list.InitialAdd(item as IElement ?? CreateNewConstant(Type.ElementType(), item));
        return list;
      }
      return new PrimitiveConstantImpl((IClassifier) null, Value);
    }

    private void MakeNew(TBoldOclNode Node, TOclType Type, object Value) {
      IElement element = CreateNewVariable(Type);
      element.AsObject = Value;
      Node.SetOwnedElement(element);
    }

    public void MakeNewString(TBoldOclNode Node, string Value) {
      MakeNew(Node, StringType, Value);
    }

    public void MakeNewInteger(TBoldOclNode Node, int Value) {
      MakeNew(Node, IntegerType, Value);
    }

    public void MakeNewNumeric(TBoldOclNode Node, double Value) {
      MakeNew(Node, RealType, Value);
    }

    public void MakeNewBoolean(TBoldOclNode Node, bool Value) {
      MakeNew(Node, BooleanType, Value);
    }

    public void MakeNewDateTime(TBoldOclNode Node, DateTime Value) {
      MakeNew(Node, DateTimeType, Value);
    }

    public void MakeNewTimeSpan(TBoldOclNode Node, TimeSpan Value) {
      MakeNew(Node, TimeSpanType, Value);
    }

    /// <summary>
    /// Gives the destination a value it may change: the source's own value when the source owns it
    /// (the source gives it up), else a writable copy of the value the source refers to.
    /// </summary>
    public void TransferOrClone(TBoldOclNode Source, TBoldOclNode Destination) {
      if (Source.OwnsValue) {
        Source.TransferValue(Destination);
      }
      else if (Source.Element == null) {
        Destination.SetReferenceElement(null);
      }
      else {
        IElement copy = Source.Element.CloneValue(false);
        if ((copy != null) && copy.ReadOnly && (copy is IElementCollection)) {
          IElementCollection list = (IElementCollection) CreateNewVariable(Source.OCLType);
          foreach (object item in (IElementCollection) copy)
            list.Add((IElement) item);
          copy = list;
        }
        Destination.SetOwnedElement(copy);
      }
    }

    /// <summary>The value of an element converted to the .NET type of the given OCL type (an integer to a real ...).</summary>
    public static object ConvertElement(TOclType Type, IElement Element) {
      object value = Element == null ? null : Element.AsObject;
      Type target = Type == null ? null : Type.ValueType();
      if ((value == null) || (target == null) || target.IsInstanceOfType(value))
        return value;
      if (value is IConvertible)
        return System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
      return value;
    }
    #endregion
  }
}
