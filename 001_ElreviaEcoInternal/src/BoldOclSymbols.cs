/*
 * These classes add OCL operations for reflecting on types, for testing and casting types, and for
 * listing instances and constraints, along with two element classes that hold their results. Each
 * operation class registers its name, argument types and result typing in Init. It then computes
 * its value in Evaluate from Params.Nodes and stores it on Params.Result, either as an owned
 * element or as a reference element, using factories on Help. ConstraintsSymbol wraps each
 * constraint in a ConstraintCheckElement and returns them in a read-only ElementCollection. Every
 * class's static constructor first forces BoldOclSymbolImplementations or BoldOclClasses to run
 * its static initializer.
 */
namespace Eco.Internal {
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Eco.Internal.Units;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;

/// <summary>
/// Registers allSuperTypes: it takes one type argument and returns a string list holding the names
/// of all ancestors of that type, not the type's own name.
/// </summary>
internal class AllSuperTypesSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "allSuperTypes",
            new TOclType[]{
                Help.TypeType
            },
            TBoldOclDeduceMethod.tbodNo,
            Help.StringListType,
            true,
            169,
            false);
    }
    /// <summary>
    /// Attaches the new list to the result before filling it, then fills it in place through the
    /// collector.
    /// </summary>
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        SuperTypeCollector collector;
        collector.List = (IElementCollection)Help.CreateNewVariable(Help.StringListType);
        Params.Result.SetOwnedElement(collector.List);
        CollectSuperTypes(this, ref collector, Params.Nodes[0].ClassifierValue);
    }
    /// <summary>
    /// RunClassConstructor makes the runtime run the static initializer of
    /// BoldOclSymbolImplementations before this class is first used; each symbol class in this
    /// document repeats this.
    /// </summary>
    static AllSuperTypesSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public AllSuperTypesSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
    /// <summary>
    /// Walks the supertypes depth-first and adds each supertype's own ancestors before adding its
    /// name. For C extends B extends A, the call on C recurses into B, which recurses into A; A has
    /// no supertypes and adds nothing, then "A" is added, then "B", so the list is ["A","B"]. A
    /// null element adds nothing, and a type reached along two inheritance paths is added once per
    /// path.
    /// </summary>
    private static void CollectSuperTypes([In] AllSuperTypesSymbol symbol, [In] ref SuperTypeCollector collector, IClassifier element) {
        if (element != null) {
            for (int i = 0; i < element.SuperTypes.Count; i++) {
                CollectSuperTypes(symbol, ref collector, element.SuperTypes[i]);
                collector.List.Add((IElement)symbol.Help.CreateNewConstant(symbol.Help.StringType, (object)((IModelElement)element.SuperTypes[i]).Name));
            }
        }
    }
}

/// <summary>
/// Registers allSubClasses: it takes one type argument and returns a string list with the names of
/// that type and of all its descendants.
/// </summary>
internal class AllSubClassesSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "allSubClasses",
            new TOclType[]{
                Help.TypeType
            },
            TBoldOclDeduceMethod.tbodNo,
            Help.StringListType,
            true,
            169,
            false);
    }
    /// <summary>
    /// Fills the list completely, then attaches it as the owned result.
    /// </summary>
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        SubTypeCollector collector;
        collector.List = (IElementCollection)Help.CreateNewVariable(Help.StringListType);
        CollectSubTypes(this, ref collector, Params.Nodes[0].ClassifierValue);
        Params.Result.SetOwnedElement(collector.List);
    }
    static AllSubClassesSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public AllSubClassesSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
    /// <summary>
    /// Pre-order walk: the type's own name goes first, then each subtype's whole subtree in
    /// SubTypes order. For A with subtypes B and C, where B has subtype D, the result is
    /// ["A","B","D","C"]. A null classifier yields an empty list.
    /// </summary>
    private static void CollectSubTypes([In] AllSubClassesSymbol symbol, [In] ref SubTypeCollector collector, IClassifier element) {
        if (element != null) {
            collector.List.Add((IElement)symbol.Help.CreateNewConstant(symbol.Help.StringType, (object)((IModelElement)element).Name));
            for (int i = 0; i < element.SubTypes.Count; i++) {
                CollectSubTypes(symbol, ref collector, element.SubTypes[i]);
            }
        }
    }
}

/// <summary>
/// Registers allInstances on a type argument. It passes no fixed result type and leaves the result
/// typing to the TbodObjectlist deduce method.
/// </summary>
internal class AllInstancesSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "allInstances",
            new TOclType[]{
                Help.TypeType
            },
            TBoldOclDeduceMethod.TbodObjectlist,
            null,
            true,
            170,
            false);
    }
    /// <summary>
    /// Reports false for every operation that uses this symbol.
    /// </summary>
    public override bool IsReadOnly(TBoldOclOperation Operation) {
        return false;
    }
    /// <summary>
    /// Splits on the classifier kind. A class gets its instances from the extent service, and an
    /// enumeration gets its literal values. For any other kind of classifier the result is not set.
    /// </summary>
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        TOclType oclType;
        IClass umlClass;
        IClassifier classifier;
        IEnumerationLiteralCollection enumValues;
        object[] values;
        if (Params.Nodes[0].ClassifierValue.ClassifierType == ClassifierType.Class) {
            umlClass = (IClass)Params.Nodes[0].ClassifierValue;
            // Without an extent service the instances of a class cannot be reached, so evaluation
            // stops with a localized runtime error.
            if (Help.ExtentService != null) {
                Params.Result.SetReferenceElement(Help.ExtentService.AllInstances(umlClass));
            }
            else {
                throw new EBoldOclRunTimeError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(BoldOclError), "Elrevia.Eco.Internal.BoldOclError:boertCantGetAllInstances"));
            }
        }
        else {
            // An enumeration has no stored instances, so its instances are its literals, taken in
            // the order of the Literals collection.
            if (Params.Nodes[0].ClassifierValue.ClassifierType == ClassifierType.Enumeration) {
                classifier = Params.Nodes[0].ClassifierValue;
                oclType = new TOclType(classifier);
                enumValues = ((IEnumerationType)classifier).Literals;
                values = new object[enumValues.Count];
                for (int i = 0; i < enumValues.Count; i++) {
                    // Stores each literal's integer value rather than the literal object. A
                    // three-literal enumeration with values 0, 1 and 2 gives the array {0,1,2}.
                    values[i] = enumValues[i].EcoEnumerationLiteral.IntegerValue;
                }
                // Wraps the values in a constant whose type is the collection type built from the
                // enumeration classifier.
                Params.Result.SetOwnedElement((IElementCollection)Help.CreateNewConstant(oclType.CollectionType(), values));
            }
        }
    }
    static AllInstancesSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public AllInstancesSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
}

/// <summary>
/// Registers allLoadedObjects with the same signature and result typing as allInstances. It returns
/// only instances that the extent service reports as already loaded.
/// </summary>
internal class AllLoadedObjectsSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "allLoadedObjects",
            new TOclType[]{
                Help.TypeType
            },
            TBoldOclDeduceMethod.TbodObjectlist,
            null,
            true,
            170,
            false);
    }
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        // The classifier is cast straight to IClass with no check of its kind. Any classifier that
        // does not implement IClass makes this cast throw InvalidCastException.
        IClass Class_ = (IClass)Params.Nodes[0].ClassifierValue;
        if (Help.ExtentService != null) {
            IObjectList allLoadedObjects = Help.ExtentService.AllLoadedInstances(Class_);
            Params.Result.SetReferenceElement(allLoadedObjects);
        }
        else {
            throw new EBoldOclRunTimeError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(BoldOclError), "Elrevia.Eco.Internal.BoldOclError:boertCantGetAllLoadedObjects"));
        }
    }
    static AllLoadedObjectsSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public AllLoadedObjectsSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
}

/// <summary>
/// Registers emptyList on a type argument, with its result typing left to the TbodObjectlist deduce
/// method.
/// </summary>
internal class EmptyListSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "emptyList",
            new TOclType[]{
                Help.TypeType
            },
            TBoldOclDeduceMethod.TbodObjectlist,
            null,
            true,
            170,
            false);
    }
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        // Builds a fresh variable of whatever OCL type has already been set on the result node, so
        // the type argument itself is not read here.
        Params.Result.SetOwnedElement(Help.CreateNewVariable(Params.Result.OCLType));
    }
    static EmptyListSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public EmptyListSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
}

/// <summary>
/// Registers oclType: it takes one argument whose parameter type entry is null and returns a type
/// value.
/// </summary>
internal class OclTypeSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "oclType",
            new TOclType[]{
                null
            },
            TBoldOclDeduceMethod.tbodNo,
            Help.TypeType,
            true,
            171,
            false);
    }
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        // A null element has no type, so the result becomes a null reference instead of failing.
        if (Params.Nodes[0].Element != null) {
            Params.Result.SetReferenceClassifier(Params.Nodes[0].Element.UmlType);
        }
        else {
            Params.Result.SetReferenceElement(null);
        }
    }
    static OclTypeSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public OclTypeSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
}

/// <summary>
/// Registers oclIsKindOf: it takes a value and a type, and returns a Boolean.
/// </summary>
internal class OclIsKindOfSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "oclIsKindOf",
            new TOclType[]{
                null,
                Help.TypeType
            },
            TBoldOclDeduceMethod.tbodNo,
            Help.BooleanType,
            true,
            172,
            false);
    }
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        // XType gives null when the second argument does not resolve to a type, and that raises a
        // localized "argument is not a type" error naming the operation.
        if (this.XType(Params.Nodes[1]) == null) {
            throw new EBoldOclRunTimeError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(BoldOclError), "Elrevia.Eco.Internal.BoldOclError:boeArgrtIsNottype"), new object[]{(byte)0, "->oclIsKindOf"}, default(ErrorCode));
        }
        TBoldOclSymbolHelp Help = this.Help;
        TBoldOclNode Result = Params.Result;
        bool isKind;
        // A null element is never of any kind. Otherwise IsA decides, so subtypes count: an
        // instance of B, where B extends A, gives true for oclIsKindOf(A).
        if (Params.Nodes[0].Element == null || !Params.Nodes[0].Element.UmlType.EcoClassifier.IsA(this.XType(Params.Nodes[1]))) {
            isKind = false;
        }
        else {
            isKind = true;
        }
        Help.MakeNewBoolean(Result, isKind);
    }
    static OclIsKindOfSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public OclIsKindOfSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
}

/// <summary>
/// Registers oclIsTypeOf with the same signature as oclIsKindOf, but it tests for the exact type
/// only.
/// </summary>
internal class OclIsTypeOfSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "oclIsTypeOf",
            new TOclType[]{
                null,
                Help.TypeType
            },
            TBoldOclDeduceMethod.tbodNo,
            Help.BooleanType,
            true,
            173,
            false);
    }
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        if (this.XType(Params.Nodes[1]) == null) {
            throw new EBoldOclRunTimeError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(BoldOclError), "Elrevia.Eco.Internal.BoldOclError:boeArgrtIsNottype"), new object[]{(byte)0, "->oclIsTypeOf"}, default(ErrorCode));
        }
        TBoldOclSymbolHelp Help = this.Help;
        TBoldOclNode Result = Params.Result;
        bool isType;
        // The element's UmlType is compared by reference with the requested type, so subtypes do
        // not match. An instance of B, where B extends A, gives false for oclIsTypeOf(A) and true
        // for oclIsTypeOf(B). A null element gives false.
        if (Params.Nodes[0].Element == null || (object)Params.Nodes[0].Element.UmlType != (object)this.XType(Params.Nodes[1])) {
            isType = false;
        }
        else {
            isType = true;
        }
        Help.MakeNewBoolean(Result, isType);
    }
    static OclIsTypeOfSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public OclIsTypeOfSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
}

/// <summary>
/// Registers oclAsType: it takes a value and a type, and its result typing comes from the
/// tbodTypecast deduce method.
/// </summary>
internal class OclAsTypeSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "oclAsType",
            new TOclType[]{
                null,
                Help.TypeType
            },
            TBoldOclDeduceMethod.tbodTypecast,
            null,
            true,
            174,
            false);
    }
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        if (this.XType(Params.Nodes[1]) == null) {
            throw new EBoldOclRunTimeError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(BoldOclError), "Elrevia.Eco.Internal.BoldOclError:boeArgrtIsNottype"), new object[]{(byte)0, "->oclAsType"}, default(ErrorCode));
        }
        // A null element passes through unchanged. A non-null element is returned as it is when
        // IsA holds, so the cast changes no value.
        if (Params.Nodes[0].Element == null || Params.Nodes[0].Element.UmlType.EcoClassifier.IsA(this.XType(Params.Nodes[1]))) {
            Params.Result.SetReferenceElement(Params.Nodes[0].Element);
        }
        else {
            // A failed cast raises an invalid-cast error that names the element's actual type and
            // the requested type.
            throw new EBoldOclRunTimeError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(BoldOclError), "Elrevia.Eco.Internal.BoldOclError:borteInvalidCast"), new object[]{(byte)0, ((IModelElement)Params.Nodes[0].Element.UmlType).Name, ((IModelElement)Params.Nodes[1].ClassifierValue).Name}, default(ErrorCode));
        }
    }
    static OclAsTypeSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public OclAsTypeSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
}

/// <summary>
/// Registers safeCast with the same signature and typecast deduction as oclAsType. It gives null
/// instead of raising an error when the cast fails.
/// </summary>
internal class SafeCastSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "safeCast",
            new TOclType[]{
                null,
                Help.TypeType
            },
            TBoldOclDeduceMethod.tbodTypecast,
            null,
            true,
            174,
            false);
    }
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        if (this.XType(Params.Nodes[1]) == null) {
            throw new EBoldOclRunTimeError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(BoldOclError), "Elrevia.Eco.Internal.BoldOclError:boeArgrtIsNottype"), new object[]{(byte)0, ".safeCast"}, default(ErrorCode));
        }
        // Uses ConformsTo instead of the IsA test used by oclAsType. A value that does not conform
        // gives a null result, and a null input stays null.
        if (Params.Nodes[0].Element == null || Params.Nodes[0].Element.UmlType.EcoClassifier.ConformsTo(this.XType(Params.Nodes[1]))) {
            Params.Result.SetReferenceElement(Params.Nodes[0].Element);
        }
        else {
            Params.Result.SetReferenceElement(null);
        }
    }
    static SafeCastSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public SafeCastSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
}

/// <summary>
/// Registers constraints: it takes one argument with a null parameter type entry and returns a
/// constraint list.
/// </summary>
internal class ConstraintsSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "constraints",
            new TOclType[]{
                null
            },
            TBoldOclDeduceMethod.tbodNo,
            Help.ConstraintListType,
            true,
            181,
            false);
    }
    /// <summary>
    /// Builds a check element for each constraint of the argument object's class and superclasses,
    /// then returns them as a read-only collection.
    /// </summary>
    public override void Evaluate([In] TBoldOclSymbolParameters Params) {
        ConstraintParamsHolder holder;
        holder.Params = Params;
        ArrayList checks = new ArrayList();
        // The two ContentType tests together admit only object content. Any other content, such as
        // a tuple or a primitive value, gives an empty list.
        if (holder.Params.Nodes[0].Element.ContentType != ContentType.Tuple && holder.Params.Nodes[0].Element.ContentType == ContentType.Object) {
            AddConstraintChecks(ref holder, checks, (IClass)holder.Params.Nodes[0].Element.UmlType, Help.OCLService);
        }
        // The collection's type is taken from the Boolean type's collection type, and
        // Help.VariableFactory is passed on so the collection can clone itself later.
        holder.Params.Result.SetOwnedElement(new ElementCollection(checks, Help.BooleanType.UMLType.CollectionType, Help.VariableFactory));
    }
    static ConstraintsSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public ConstraintsSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
    /// <summary>
    /// Adds the class's own constraints first, then recurses through each supertype depth-first.
    /// For C extends B, C's constraints come before B's, and every check is bound to the same
    /// subject object. A class reached through two supertypes has its constraints added twice.
    /// </summary>
    private static void AddConstraintChecks([In] ref ConstraintParamsHolder holder, ArrayList GeneratedElements, IClass Class_, IOclService Service_) {
        for (int i = 0; i < ((IModelElement)Class_).Constraints.Count; i++) {
            GeneratedElements.Add(new ConstraintCheckElement((IObject)holder.Params.Nodes[0].Element, Service_, ((IModelElement)Class_).Constraints[i]));
        }
        for (int i = 0; i < ((IClassifier)Class_).SuperTypes.Count; i++) {
            AddConstraintChecks(ref holder, GeneratedElements, (IClass)((IClassifier)Class_).SuperTypes[i], Service_);
        }
    }
}
}

namespace Eco.Internal {
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Eco.Internal.Units;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Subscription;
using Eco.UmlRt;

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldOclClasses")]
public class ConstraintCheckElement : DerivedElement, IConstraintCheck, IElement {
    private IConstraint constraint;
    public override ContentType ContentType {
        get { return ContentType.Constraint; }
    }
    public IConstraint Constraint {
        get { return this.constraint; }
    }
    public IObject Subject {
        // Gives null when the root given to the base is not an IObject.
        get { return this.Root as IObject; }
    }
    /// <summary>
    /// Passes the subject as the root and the constraint's body text as the expression to
    /// DerivedElement, which evaluates it with the given evaluator.
    /// </summary>
    public ConstraintCheckElement(IObject subject, IOclService evaluator, IConstraint constraint) : base(subject, evaluator, constraint.Body.Body) {
        this.constraint = constraint;
    }
    static ConstraintCheckElement() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclClasses).TypeHandle);
    }
    public IElement CloneValue(bool ReadOnly) {
        return base.CloneValue(ReadOnly);
    }
    public bool IsEqual(IElement Element) {
        return base.IsEqual(Element);
    }
    public int GetIsEqualHashCode() {
        return base.GetIsEqualHashCode();
    }
    public void Assign(IElement Element) {
        base.Assign(Element);
    }
    public void SubscribeToValue(ISubscriber Subscriber) {
        base.SubscribeToValue(Subscriber);
    }
    public IElementCollection GetAsCollection() {
        return base.GetAsCollection();
    }
    public bool Mutable {
        get { return base.Mutable; }
    }
    public bool ReadOnly {
        get { return base.ReadOnly; }
    }
    public bool IsProperty {
        get { return base.IsProperty; }
    }
    IClassifier IElement.UmlType {
        get { return base.UMLType; }
    }
    public object AsObject {
        get { return base.AsObject; }
        set { base.AsObject = value; }
    }
}

/// <summary>
/// A fixed, read-only list of elements whose items are copied from an enumerable when it is built.
/// Members that would change it do nothing, and it reports Mutable false, ReadOnly true and content
/// type List.
/// </summary>
internal class ElementCollection : IElementCollection, IElement, ICollection, IEnumerable {
    /// <summary>
    /// Holds the items in the order the source enumerable produced them, and is never changed after
    /// the constructor.
    /// </summary>
    internal ArrayList Items;
    internal ICollectionType UmlCollectionType;
    internal IVariableFactoryService VariableFactoryService;
    public IEnumerator GetEnumerator() {
        return new ElementCollectionEnumerator((IElementCollection)this);
    }
    public int Count {
        get { return this.Items.Count; }
    }
    public bool IsSynchronized {
        get { return false; }
    }
    public object SyncRoot {
        get { return this; }
    }
    public void CopyTo(Array array_, int index) {
        for (int i = 0; i < this.Count; i++) {
            array_.SetValue(this[i], index + i);
        }
    }
    public void Add(IElement value) {
    }
    public void Clear() {
    }
    public bool Contains(IElement value) {
        return this.Items.Contains(value);
    }
    public int IndexOf(IElement value) {
        return this.Items.IndexOf(value);
    }
    public void Insert(int index, IElement value) {
    }
    public void Remove(IElement value) {
    }
    public void RemoveAt(int index) {
    }
    public void EnsureRange(int fromIndex, int toIndex) {
    }
    public IElement this[int index] {
        get { return (IElement)this.Items[index]; }
        set { }
    }
    ICollectionType IElementCollection.UmlCollectionType {
        get { return this.UmlCollectionType; }
    }
    /// <summary>
    /// A read-only clone returns this same instance. A writable clone builds a new collection
    /// variable of the same collection type and adds a new constant for each item, made from that
    /// item's UmlType and AsObject value.
    /// </summary>
    public IElement CloneValue(bool readOnly) {
        if (readOnly) {
            return this;
        }
        else {
            IElementCollection variable = (IElementCollection)this.VariableFactoryService.CreateVariable((IClassifier)this.UmlCollectionType);
            for (int i = 0; i < this.Count; i++) {
                variable.Add((IElement)this.VariableFactoryService.CreateConstant(this[i].UmlType, this[i].AsObject));
            }
            return variable;
        }
    }
    /// <summary>
    /// Equal only to another element collection with the same count whose items are equal position
    /// by position. The loop stops at the first item that differs, so [1,2] and [2,1] are not
    /// equal.
    /// </summary>
    public bool IsEqual(IElement element) {
        bool equal;
        if (element is IElementCollection) {
            IElementCollection other = element as IElementCollection;
            if (this.Count == ((ICollection)other).Count) {
                equal = true;
                for (int i = 0; equal && i < this.Count; i++) {
                    equal = this[i].IsEqual(other[i]);
                }
            }
            else {
                equal = false;
            }
        }
        else {
            equal = false;
        }
        return equal;
    }
    /// <summary>
    /// Combines the item hashes with XOR, so the result does not depend on item order and an empty
    /// collection gives 0. For item hashes 5 and 3 the result is 5 ^ 3 = 6.
    /// </summary>
    public int GetIsEqualHashCode() {
        int result = 0;
        for (int i = 0; i < this.Count; i++) {
            result ^= this[i].GetIsEqualHashCode();
        }
        return result;
    }
    public void Assign(IElement element) {
    }
    public void SubscribeToValue(ISubscriber subscriber) {
    }
    public ContentType ContentType {
        get { return ContentType.List; }
    }
    public IElementCollection GetAsCollection() {
        return this;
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
    public IClassifier UmlType {
        get { return this.UmlCollectionType; }
    }
    /// <summary>
    /// Returns a new array of each item's AsObject value in list order. The setter does nothing.
    /// </summary>
    public object AsObject {
        get {
            object[] values = new object[this.Count];
            for (int i = 0; i < this.Count; i++) {
                values[i] = this[i].AsObject;
            }
            return values;
        }
        set { }
    }
    public bool SupportsAddNew {
        get { return false; }
    }
    public bool SupportsRemoveAt {
        // Follows ReadOnly, which is always true here, so removal is never reported as supported.
        get { return !this.ReadOnly; }
    }
    public IElement AddNew() {
        throw new NotSupportedException();
    }
    /// <summary>
    /// Walks the enumerable once and copies each item into Items. The collection type and the
    /// variable factory are kept for UmlType and for CloneValue.
    /// </summary>
    public ElementCollection(IEnumerable elements, ICollectionType collectionType, IVariableFactoryService variableFactoryService) {
        this.UmlCollectionType = collectionType;
        this.VariableFactoryService = variableFactoryService;
        this.Items = new ArrayList();
        IEnumerator enumerator = elements.GetEnumerator();
        while (enumerator.MoveNext()) {
            this.Items.Add(enumerator.Current);
        }
    }
    static ElementCollection() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
}

/// <summary>
/// Registers formatNumeric: it takes a real number and a format string, and returns a string.
/// </summary>
internal class FormatNumericSymbol : TBoldOclSymbol {
    protected override void Init() {
        InternalInit(
            "formatNumeric",
            new TOclType[]{
                Help.RealType,
                Help.StringType
            },
            TBoldOclDeduceMethod.tbodNo,
            Help.StringType,
            true,
            124,
            false);
    }
    public override void Evaluate([System.Runtime.InteropServices.In] TBoldOclSymbolParameters Params) {
        TBoldOclSymbolHelp Help = this.Help;
        TBoldOclNode Result = Params.Result;
        object[] args = new object[1];
        // The number is passed to BoldUtils.Format as the only element of the argument array, so
        // the format string given as the second argument can refer to one argument only.
        args[0] = this.XNumeric(Params.Nodes[0]);
        Help.MakeNewString(Result, BoldUtils.Format(this.XString(Params.Nodes[1]), args));
    }
    static FormatNumericSymbol() {
        RuntimeHelpers.RunClassConstructor(typeof(BoldOclSymbolImplementations).TypeHandle);
    }
    public FormatNumericSymbol(TBoldOclSymbolHelp Help) : base(Help) { }
}
}
