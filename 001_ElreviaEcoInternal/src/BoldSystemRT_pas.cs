/*
 * Builds and serves the runtime type system of a model. The constructor turns a TMoldModel into
 * class type infos, associations, optional multiplicity constraints, lookup tables by name and by
 * CLR type, and a fixed set of primitive conversions. Errors reported by the model go into an
 * initialization log, which marks the system as not runnable; in that case only the first class is
 * built and the lookup tables stay null. Attribute types each keep a conversion table that drives
 * conformance, value conversion and least-common-type answers, and converters can only be
 * installed once both type names exist in the attribute type list. The list classes expose the
 * shared meta element list under the collection interfaces, while the feature and constraint
 * classes carry owner, visibility and expression text.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Exceptions;
using Eco;
using Eco.Internal;
using Eco.Internal.Units;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Services.Impl;
using Eco.Exceptions;
using Eco.UmlRt;
namespace Eco.Internal
{
    /// <summary>
    /// Represent a type system, containing all meta information
    /// for a collections of classes
    /// 
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
    public class TBoldSystemTypeInfo : TModelElementImpl, IEcoTypeSystem, IModelElement
    {
        /// <summary>
        /// Messages collected by LogInitializationError and joined into NonRunnableReason.
        /// </summary>
        private StringCollection initializationLog;
        /// <summary>
        /// Created in the constructor with this type system passed in, and handed out unchanged by
        /// VariableFactoryService.
        /// </summary>
        private IVariableFactoryService variableFactory;
        private TBoldAttributeTypeInfoList attributeTypeList;
        /* Cache of primitive types */
        private TBoldPredefinedTypes predefinedTypes;
        /* List of all TOP class types, sorted with root classes first. No system types included */
        private TBoldClassTypeInfoList classTypeList;
        /// <summary>
        /// Maps expression names of classes, attribute types, their collection types and the list
        /// type to classifiers; stays null when the model has errors.
        /// </summary>
        private Hashtable classifierByName;
        private string stereotype;
        /// <summary>
        /// Maps a CLR object type to its class or attribute type; built only for error-free models,
        /// and only for classes whose ObjectType is non-null.
        /// </summary>
        private Hashtable classifierByObjectType;
        [System.Runtime.CompilerServices.SpecialName]
        private Hashtable GetObjectTypeTable() {
            return this.classifierByObjectType;
        }
        /// <summary>
        /// Shared list type with no element type, registered under its own expression name in
        /// classifierByName.
        /// </summary>
        internal TBoldListTypeInfo listTypeInfo;
        private TBoldAttributeTypeInfo GetAttributeTypeInfo(
                [In] string AExpressionName) {
            return attributeTypeList.GetAttributeTypeInfoByName(AExpressionName);
        }
        private TBoldClassTypeInfo GetClassTypeInfoByExpressionName(
                [In] string AExpressionName) {
            return classTypeList.get_ItemsByExpressionName(AExpressionName);
        }
        /// <summary>
        /// Called last by the constructor, because every lookup goes through the attribute type
        /// list and InstallConverter throws when a name is not registered. The Delphi-specific
        /// types are checked first and skipped when absent, while the System types are looked up
        /// without a check.
        /// </summary>
        private void InstallStandardConverters() {
            if (this["Elrevia.Delphi.ShortString"] != null) {
                /* Converting to / from ShortString is ok */
                InstallConverter("Elrevia.Delphi.ShortString", "System.String", (ITypeConverter) (new TypeConverter01()));
                InstallConverter("System.String", "Elrevia.Delphi.ShortString", (ITypeConverter) (new TypeConverter02()));
            }
            if (this["Elrevia.Delphi.ByteBool"] != null) {
                /* Converting to / from BOOLEAN is ok */
                InstallConverter("Elrevia.Delphi.ByteBool", "System.Boolean", (ITypeConverter) (new TypeConverter03()));
                InstallConverter("System.Boolean", "Elrevia.Delphi.ByteBool", (ITypeConverter) (new TypeConverter04()));
            }
            if (this["Elrevia.Delphi.WordBool"] != null) {
                /* Converting to / from BOOLEAN is ok */
                InstallConverter("Elrevia.Delphi.WordBool", "System.Boolean", (ITypeConverter) (new TypeConverter05()));
                InstallConverter("System.Boolean", "Elrevia.Delphi.WordBool", (ITypeConverter) (new TypeConverter06()));
            }
            if (this["Elrevia.Delphi.LongBool"] != null) {
                /* Converting to / from BOOLEAN is ok */
                InstallConverter("Elrevia.Delphi.LongBool", "System.Boolean", (ITypeConverter) (new TypeConverter07()));
                InstallConverter("System.Boolean", "Elrevia.Delphi.LongBool", (ITypeConverter) (new TypeConverter08()));
            }
            // Widening pairs feed ConformsTo, and only direct pairs count: Byte conforms to Int32
            // and Double but not to Int64, because no Byte to Int64 pair is installed and
            // conversions are not chained.
            InstallConverter("System.Byte", "System.Int32", (ITypeConverter) (new TypeConverter09()));
            InstallConverter("System.Byte", "System.Double", (ITypeConverter) (new TypeConverter10()));
            InstallConverter("System.SByte", "System.Int32", (ITypeConverter) (new TypeConverter11()));
            InstallConverter("System.SByte", "System.Double", (ITypeConverter) (new TypeConverter12()));
            InstallConverter("System.Int16", "System.Int32", (ITypeConverter) (new TypeConverter13()));
            InstallConverter("System.Int16", "System.Double", (ITypeConverter) (new TypeConverter14()));
            InstallConverter("System.UInt16", "System.Int32", (ITypeConverter) (new TypeConverter15()));
            InstallConverter("System.UInt16", "System.Double", (ITypeConverter) (new TypeConverter16()));
            InstallConverter("System.Int32", "System.Double", (ITypeConverter) (new TypeConverter17()));
            InstallConverter("System.Int32", "System.Int64", (ITypeConverter) (new TypeConverter18()));
            InstallConverter("System.UInt32", "System.Int64", (ITypeConverter) (new TypeConverter19()));
            InstallConverter("System.UInt32", "System.Double", (ITypeConverter) (new TypeConverter20()));
            InstallConverter("System.Int64", "System.Double", (ITypeConverter) (new TypeConverter21()));
            InstallConverter("System.Int32", "System.Single", (ITypeConverter) (new TypeConverter22()));
            InstallConverter("System.Single", "System.Double", (ITypeConverter) (new TypeConverter23()));
            // Narrowing pairs go through AddAssignConversion on the primitive source type instead
            // of AddConversion; each one narrows, for example Int64 to Int32.
            InstallAssignConverter("System.Int32", "System.SByte", (ITypeConverter) (new TypeConverter24()));
            InstallAssignConverter("System.Int32", "System.Byte", (ITypeConverter) (new TypeConverter25()));
            InstallAssignConverter("System.Int32", "System.Int16", (ITypeConverter) (new TypeConverter26()));
            InstallAssignConverter("System.Int32", "System.UInt16", (ITypeConverter) (new TypeConverter27()));
            InstallAssignConverter("System.Double", "System.Single", (ITypeConverter) (new TypeConverter28()));
            InstallAssignConverter("System.Int64", "System.Int32", (ITypeConverter) (new TypeConverter29()));
            InstallAssignConverter("System.Int64", "System.UInt32", (ITypeConverter) (new TypeConverter30()));
        }
        /// <summary>
        /// Any logged error clears flag 8, which SystemIsRunnable reads, so one message is enough
        /// to make the whole system non-runnable. The message is formatted with its arguments
        /// before it is stored.
        /// </summary>
        internal void LogInitializationError([In] string AMessage, params Object[] AArgs) {
            InitializationLog.Add(BoldUtils.Format(AMessage, AArgs));
            SetElementFlag(8, false);
        }
        /// <summary>
        /// Flag 8 starts as runnable and is cleared by any logged error, flag 4 is read by
        /// Persistent, and flag 64 copies GenerateDefaultRegions. The lists, predefined types and
        /// list type are created before any class info is built from this system.
        /// </summary>
        public TBoldSystemTypeInfo(TMoldModel moldModel)
            : base(moldModel.Name) {
            InitFromMoldElement(moldModel, this);
            variableFactory = new VariableFactoryServiceImpl(this as IEcoTypeSystem);
            stereotype = moldModel.Stereotype;
            SetElementFlag(8, true);
            attributeTypeList = new TBoldAttributeTypeInfoList();
            SetElementFlag(4, true);
            SetElementFlag(64, moldModel.GenerateDefaultRegions);
            classTypeList = new TBoldClassTypeInfoList();
            predefinedTypes = new TBoldPredefinedTypes(this);
            listTypeInfo = new TBoldListTypeInfo(null, this);
            initializationLog = new StringCollection();
            // Errors is read only after EnsureBoldified has run on the model.
            moldModel.EnsureBoldified();
            if (moldModel.Errors.Count > 0) {
                for (int i = 0; i < moldModel.Errors.Count; i++) {
                    LogInitializationError(moldModel.Errors[i]);
                }
                // With errors, only the first mold class becomes a class info, with the last
                // argument true, and associations, constraints, lookup tables and converters are
                // all skipped.
                new TBoldClassTypeInfo(this, moldModel.Classes[0], true);
            }
            else {
                for (int i = 0; i < moldModel.Classes.Count; i++) {
                    new TBoldClassTypeInfo(this, moldModel.Classes[i], false);
                }
                for (int i = 0; i < moldModel.Associations.Count; i++) {
                    // Associations are set up only after every class info exists, because each one
                    // links classes of this system.
                    TBoldRoleRTInfo.SetUpAssociation(this, moldModel.Associations[i]);
                }
                // Multiplicity constraints are added only when the model's
                // GenerateMultiplicityConstraints tagged value counts as true.
                if (BoldDefaultTaggedValues.TVIsTrue(moldModel["GenerateMultiplicityConstraints"])) {
                    for (int i = 0; i < TopSortedClasses.Count; i++) {
                        TopSortedClasses[i].AddMultiplicityConstraints();
                    }
                }
                // Capacity is the number of entries expected, with a load factor of 0.5.
                // Hashtable.Add throws ArgumentException if two classifiers share an object type.
                classifierByObjectType = new Hashtable(TopSortedClasses.Count + AttributeTypes.Count, 0.5f);
                for (int i = 0; i < TopSortedClasses.Count; i++) {
                    Type objectType = TopSortedClasses[i].ObjectType;
                    if (objectType != null) {
                        classifierByObjectType.Add(objectType, TopSortedClasses[i]);
                    }
                }
                for (int i = 0; i < AttributeTypes.Count; i++) {
                    classifierByObjectType.Add(AttributeTypes[i].ObjectType, AttributeTypes[i]);
                }
                // Each class and each attribute type adds itself and its collection type, plus one
                // list type: with 3 classes and 5 attribute types that is 2*3 + 2*5 + 1 = 17
                // entries. Add throws ArgumentException on any duplicate name, so no two of these
                // may share a name.
                classifierByName = new Hashtable(2 * TopSortedClasses.Count + 2 * AttributeTypes.Count + 1, 0.5f);
                for (int i = 0; i < TopSortedClasses.Count; i++) {
                    classifierByName.Add(TopSortedClasses[i].ExpressionName, TopSortedClasses[i]);
                }
                for (int i = 0; i < AttributeTypes.Count; i++) {
                    classifierByName.Add(((IModelElement) AttributeTypes[i]).Name, AttributeTypes[i]);
                }
                classifierByName.Add(listTypeInfo.ExpressionName, listTypeInfo);
                for (int i = 0; i < TopSortedClasses.Count; i++) {
                    classifierByName.Add(((IModelElement) TopSortedClasses[i].CollectionType).Name, TopSortedClasses[i].CollectionType);
                }
                for (int i = 0; i < AttributeTypes.Count; i++) {
                    classifierByName.Add(((IModelElement) AttributeTypes[i].CollectionType).Name, AttributeTypes[i].CollectionType);
                }
                InstallStandardConverters();
            }
        }
        /// <summary>
        /// The source must be a primitive type; a missing name also fails the type check and raises
        /// the same type-not-found error. The target only has to exist.
        /// </summary>
        public void InstallAssignConverter(string FromExpressionName, string ToExpressionName, ITypeConverter Converter) {
            TBoldAttributeTypeInfo FromType;
            TBoldAttributeTypeInfo ToType;
            FromType = this[FromExpressionName];
            if (!(FromType is TBoldPrimitiveTypeInfo)) {
                throw new EcoException(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.RTModelConst), "Elrevia.Eco.Internal.RTModelConst:sTypeNotFound"), new object[] { GetType().Name, "InstallAssignConverter", FromExpressionName }, EcoExceptionFlags.None);
            }
            ToType = this[ToExpressionName];
            if (ToType == null) {
                throw new EcoException(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.RTModelConst), "Elrevia.Eco.Internal.RTModelConst:sTypeNotFound"), new object[] { GetType().Name, "InstallAssignConverter", ToExpressionName }, EcoExceptionFlags.None);
            }
            ((TBoldPrimitiveTypeInfo) (FromType)).AddAssignConversion(ToType, Converter);
        }
        // Converter added to FromType, not added to ToType
        public void InstallConverter(string FromExpressionName, string ToExpressionName, ITypeConverter Converter) {
            // Both names must already be registered, otherwise the type-not-found error names this
            // method and the missing name.
            TBoldAttributeTypeInfo FromType;
            TBoldAttributeTypeInfo ToType;
            FromType = this[FromExpressionName];
            if (FromType == null) {
                throw new EcoException(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.RTModelConst), "Elrevia.Eco.Internal.RTModelConst:sTypeNotFound"), new object[] { GetType().Name, "InstallConverter", FromExpressionName }, EcoExceptionFlags.None);
            }
            ToType = this[ToExpressionName];
            if (ToType == null) {
                throw new EcoException(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.RTModelConst), "Elrevia.Eco.Internal.RTModelConst:sTypeNotFound"), new object[] { GetType().Name, "InstallConverter", ToExpressionName }, EcoExceptionFlags.None);
            }
            FromType.AddConversion(ToType, Converter);
        }
        /// <summary>
        /// Returns an existing type by name even if it was registered with a different CLR type.
        /// Otherwise it creates an enum type for enum CLR types or a primitive type, with an empty
        /// boxed default when none is given, and appends it to AttributeTypes. The name and
        /// object-type tables built by the constructor are not updated here.
        /// </summary>
        public ISimpleType GetEnsuredAttributeType(string name, Type Type_, object DefaultContent) {
            ISimpleType attributeType;
            attributeType = this[name];
            if (attributeType == null) {
                if (DefaultContent == null) {
                    DefaultContent = TBoxed.CreateEmpty(Type_);
                }
                if (Type_.IsEnum) {
                    attributeType = new TBoldValueReflectedEnumTypeInfo(name, Type_, this, DefaultContent);
                }
                else {
                    attributeType = new TBoldPrimitiveTypeInfo(name, Type_, this, DefaultContent);
                }
                AttributeTypes.Add((TBoldAttributeTypeInfo) attributeType);
            }
            return attributeType;
        }
        /// <summary>
        /// Searches attribute types only and returns null for an unknown name, which the converter
        /// installers turn into an exception.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("AttributeTypeInfoByExpressionName")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public TBoldAttributeTypeInfo this[[In]string name] {
            get {
                return GetAttributeTypeInfo(name);
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public TBoldAttributeTypeInfoList AttributeTypes {
            get {
                return attributeTypeList;
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public TBoldClassTypeInfo get_ClassTypeInfoByExpressionName([In] string name) {
            return GetClassTypeInfoByExpressionName(name);
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public TBoldClassTypeInfoList TopSortedClasses {
            get {
                return classTypeList;
            }
        }
        /// <summary>
        /// Flag 4 is set unconditionally in the constructor.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Persistent {
            get {
                return GetElementFlag(4);
            }
        }
        /// <summary>
        /// Same value as SystemIsRunnable, exposed through the interface.
        /// </summary>
        public bool IsRunnable { get {
            return SystemIsRunnable;
        } }
        /// <summary>The type system can always be browsed (for instance in a designer).</summary>
        public bool IsBrowsable { get {
            return true;
        } }
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool SystemIsRunnable {
            get {
                return GetElementFlag(8);
            }
        }
        /// <summary>
        /// Built from the messages in the initialization log.
        /// </summary>
        public string NonRunnableReason { get {
            return BoldUtils.StringCollectionToString(InitializationLog);
        } }
        [System.ComponentModel.BrowsableAttribute(false)]
        public string Stereotype {
            get {
                return stereotype;
            }
        }
        /// <summary>
        /// Flag 64 holds the model's GenerateDefaultRegions value captured at construction.
        /// </summary>
        public bool get_GenerateDefaultRegions() {
            return GetElementFlag(64);
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public StringCollection InitializationLog {
            get {
                return initializationLog;
            }
        }
        public IClassifier GetClassifierByName(string Name) {
            // A model with errors has no name index, so every name is unknown.
            return classifierByName == null ? null : classifierByName[Name] as IClassifier;
        }
        /// <summary>
        /// Relies on the object-type table, which exists only when the model had no errors; a type
        /// that is not in the table gives null.
        /// </summary>
        public IClassifier GetClassifierByType(Type t) {
            return GetObjectTypeTable()[t] as IClassifier;
        }
        /// <summary>
        /// Null when the type maps to an attribute type rather than a class.
        /// </summary>
        public IClass GetClassByType(Type t) {
            return GetClassifierByType(t) as IClass;
        }
        public IClassCollection AllClasses { get {
            return TopSortedClasses;
        } }
        /// <summary>
        /// The attribute types serve as the datatypes, in registration order.
        /// </summary>
        IClassifierCollection IEcoTypeSystem.AllDatatypes {
            get {
                return AttributeTypes;
            }
        }
        public IEcoPredefinedTypes PredefinedTypes { get {
            return predefinedTypes;
        } }
        [System.ComponentModel.BrowsableAttribute(false)]
        public IVariableFactoryService VariableFactoryService {
            get {
                return variableFactory;
            }
        }
    }
    /// <summary>
    /// Typed view over the class list; the indexers use as, so an item of another kind comes back
    /// null.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
    public class TBoldClassTypeInfoList : TBoldMetaElementList, IClassCollection, IClassifierCollection {
        IClassifier IClassifierCollection.this[int Index] { get {
            return this[Index];
        } }
        IClass IClassCollection.this[int Index] { get {
            return this[Index];
        } }
        IClassifier IClassifierCollection.GetItemByName(string Name) {
            return GetItemByName(Name);
        }
        /// <summary>
        /// Lookup is by expression name.
        /// </summary>
        public IClass GetItemByName(string Name) {
            return get_ItemsByExpressionName(Name);
        }
        private TBoldClassTypeInfo GetClassTypeInfoAt(
                int Index) {
            return BaseGetItem(Index) as TBoldClassTypeInfo;
        }
        private TBoldClassTypeInfo LookupClassTypeInfo(
                [In] string ExpressionName) {
            return BaseGetItemByExpressionName(ExpressionName) as TBoldClassTypeInfo;
        }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public TBoldClassTypeInfo this[int index] {
            get {
                return GetClassTypeInfoAt(index);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public TBoldClassTypeInfo get_ItemsByExpressionName([In] string ExpressionName) {
            return LookupClassTypeInfo(ExpressionName);
        }
        public new int Count { get {
            return base.Count;
        } }
    }
    /// <summary>
    /// The IClassifier members cast directly and would throw InvalidCastException on an item of
    /// another kind, while GetAttributeTypeInfoByName returns null instead.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
    public class TBoldAttributeTypeInfoList : TBoldMetaElementList, IClassifierCollection {
        public IClassifier this[int Index] { get {
            return (TBoldAttributeTypeInfo) BaseGetItem(Index);
        } }
        public IClassifier GetItemByName(string Name) {
            return (TBoldAttributeTypeInfo) BaseGetItemByExpressionName(Name);
        }
        public TBoldAttributeTypeInfo GetAttributeTypeInfoByName(string Name) {
            return BaseGetItemByExpressionName(Name) as TBoldAttributeTypeInfo;
        }
        public new int Count { get {
            return base.Count;
        } }
    }
    /// <summary>
    /// Shared base of the primitive and enum attribute types, holding content type, default value,
    /// collection type and conversions.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
    public abstract class TBoldAttributeTypeInfo : TBoldMemberTypeInfo, IModelElement, IClassifier, IEcoClassifier, IDataType, ISimpleType, IEcoSimpleType {
        private Type boxedContentType;
        private object defaultValue;
        private ICollectionType collectionTypeInfo;
        /// <summary>
        /// Target type to converter, filled by AddConversion; keys compare through
        /// ModelElementSameHash instead of default object equality.
        /// </summary>
        internal Hashtable conversions;
        public abstract ClassifierType ClassifierType { get; }
        /// <summary>
        /// Identity only: installed conversions do not count here, unlike in ConformsTo.
        /// </summary>
        public bool IsA(IClassifier aType) {
            return IsSame(aType);
        }
        /// <summary>
        /// True for the same type or for a type with a directly installed converter. Int32 conforms
        /// to Double through the Int32 to Double pair, but Double does not conform to Int32.
        /// </summary>
        public bool ConformsTo(IClassifier CompareElement) {
            if (CompareElement.IsSame(this)) {
                return true;
            }
            else {
                return conversions[CompareElement] != null;
            }
        }
        /// <summary>
        /// The same type returns the value untouched, null included. With a converter, a null value
        /// passes through as null; without one, an ArgumentNonConformException names both types.
        /// For example, an Int16 value 7 converted to Int32 runs the Int16 to Int32 converter.
        /// </summary>
        public object ConvertAsObject(object value, IClassifier toType) {
            if (toType == null) {
                throw new System.ArgumentNullException("toType");
            }
            if (toType.IsSame(this)) {
                return value;
            }
            else {
                ITypeConverter converter = ((ITypeConverter) (conversions[toType]));
                if (converter != null) {
                    if (value == null) {
                        return null;
                    }
                    else {
                        return converter.Convert(value);
                    }
                }
                else {
                    throw new ArgumentNonConformException(this.Name, toType.Name);
                }
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public object DefaultContent { get {
            return defaultValue;
        } }
        /// <summary>
        /// Attribute types have no hierarchy or features, so these return a new empty list on each
        /// call.
        /// </summary>
        public IClassifierCollection SubTypes { get {
            return new TBoldAttributeTypeInfoList();
        } }
        public IClassifierCollection SuperTypes { get {
            return new TBoldAttributeTypeInfoList();
        } }
        public IFeatureCollection Features { get {
            return new TBoldFeatureRTInfoList();
        } }
        public IEcoClassifier EcoClassifier { get {
            return this;
        } }
        public IEcoSimpleType EcoSimpleType { get {
            return this;
        } }
        [System.Runtime.CompilerServices.SpecialName]
        public bool IsAbstract { get {
            return false;
        } }
        public IEcoTypeSystem TypeSystem { get {
            return SystemTypeInfo;
        } }
        public ICollectionType CollectionType { get {
            return collectionTypeInfo;
        } }
        public Type ObjectType { get {
            return boxedContentType;
        } }
        /// <summary>
        /// Returns the wider of two attribute types by direct conversion: Int32 with Double gives
        /// Double, since Int32 converts to Double. Int16 with Int64 gives null, because neither has
        /// a direct converter to the other. Classifiers that are not attribute types also give
        /// null.
        /// </summary>
        public IClassifier LeastCommonType(IClassifier Classifier) {
            Object result = BoldBase.ObjectForInterface(Classifier);
            if (result != null && result is TBoldAttributeTypeInfo) {
                TBoldAttributeTypeInfo Right = (TBoldAttributeTypeInfo) (result);
                if (ConformsTo(Right)) {
                    return Right;
                }
                else if (Right.ConformsTo(this)) {
                    return this;
                }
                else {
                    return null;
                }
            }
            else {
                return null;
            }
        }
        /// <summary>
        /// Each attribute type gets its own list collection type and an empty conversions table; a
        /// null default is replaced by an empty boxed value of the content type.
        /// </summary>
        protected internal TBoldAttributeTypeInfo(string ExpressionName, Type BoxedContentType, TBoldSystemTypeInfo SystemTypeInfo, object DefaultContent)
            : base(ExpressionName, SystemTypeInfo) {
            conversions = new Hashtable(ModelElementSameHash.HashCodeProvider, ModelElementSameHash.Comparer);
            boxedContentType = BoxedContentType;
            collectionTypeInfo = new TBoldListTypeInfo(this, SystemTypeInfo);
            if (DefaultContent == null) {
                DefaultContent = TBoxed.CreateEmpty(boxedContentType);
            }
            defaultValue = DefaultContent;
        }
        /// <summary>
        /// Overwrites any converter already stored for ToType.
        /// </summary>
        public void AddConversion(IClassifier ToType, ITypeConverter Converter) {
            conversions[ToType] = Converter;
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public Type BoxedContentType {
            get {
                return boxedContentType;
            }
        }
    }
    /// <summary>
    /// Items that are not features come back null from both lookups.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
    public class TBoldFeatureRTInfoList : TBoldMetaElementList, IFeatureCollection {
        public IFeature this[int Index] { get {
            return BaseGetItem(Index) as TBoldFeatureRTInfo;
        } }
        public IFeature GetItemByName(string Name) {
            return BaseGetItemByExpressionName(Name) as TBoldFeatureRTInfo;
        }
        public new int Count { get {
            return base.Count;
        } }
    }
    /// <summary>
    /// ELEMENTINFO FEATURE
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
    public abstract class TBoldFeatureRTInfo : TModelElementWithSystem, IModelElement, IFeature {
        private VisibilityKind visibilityKind;
        private TBoldClassTypeInfo ownerClass;
        private ScopeKind scopeKind;
        public abstract FeatureType FeatureType { get; }
        public ScopeKind OwnerScope { get {
            return scopeKind;
        } }
        public IClassifier Owner { get {
            return ownerClass;
        } }
        VisibilityKind IFeature.Visibility {
            get {
                return visibilityKind;
            }
        }
        /// <summary>
        /// Same value as the explicit IFeature.Visibility, reachable from subclasses.
        /// </summary>
        protected internal VisibilityKind IFeature_get_Visibility() {
            return visibilityKind;
        }
        /// <summary>
        /// Owner and visibility are fixed at construction.
        /// </summary>
        public TBoldFeatureRTInfo(TBoldClassTypeInfo ClassTypeInfo, TMoldElement MoldElement, string ExpressionName, TBoldSystemTypeInfo SystemTypeInfo, VisibilityKind Visibility)
            : base(MoldElement, ExpressionName, SystemTypeInfo) {
            ownerClass = ClassTypeInfo;
            visibilityKind = Visibility;
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public TBoldClassTypeInfo ClassTypeInfo {
            get {
                return ownerClass;
            }
        }
    }
    // ------------------------------ TBoldConstraintRTInfo -------------------------------
    // Constraints
    [TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
    public class TBoldConstraintRTInfo : TModelElementImpl, IConstraint, IModelElement {
        private string expressionText;
        private string messageText;
        /// <summary>
        /// Wraps this whole constraint, creating a new ConstraintExpression on every read.
        /// </summary>
        public IExpression Body { get {
            return new global::Eco.Internal.ConstraintExpression(this);
        } }
        /// <summary>
        /// Description becomes the text returned by ConstraintMessage; Expression becomes
        /// ConstraintExpression.
        /// </summary>
        public TBoldConstraintRTInfo(string ExpressionName, string Expression, string Description)
            : base(ExpressionName) {
            expressionText = Expression;
            messageText = Description;
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public string ConstraintExpression {
            get {
                return expressionText;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public string ConstraintMessage {
            get {
                return messageText;
            }
        }
    }
}
