/*
 * Holds the runtime description of one model attribute. The constructor reads the length, null
 * permission and initial value from a TMoldAttribute, and resolves the attribute's simple type
 * through the owning class's system type info. It then turns the initial value text into a ready
 * object, kept in FInitialValueAsObject. The rest of the class answers the UML runtime interfaces,
 * mostly by returning stored fields, flags or tagged values, or by handing the call to
 * TBoldMemberRTInfo. The nested AttributeRTInfoFactory creates instances, and it chains to the
 * member factory as its parent.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco.Internal
{
    [TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
    public class TBoldAttributeRTInfo : TBoldMemberRTInfo, Eco.UmlRt.IAttribute, Eco.UmlRt.IEcoAttribute, Eco.UmlRt.IEcoStructuralFeature, Eco.UmlRt.IStructuralFeature, Eco.UmlRt.IFeature, Eco.UmlRt.IModelElement
    {
        /// <summary>
        /// Flag values handed to SetElementFlag and GetElementFlag. The constructor turns
        /// SaveCurrentFlag on for every attribute and sets InternalAllowNullFlag from the model's
        /// AllowNull, which InternalAllowNull and AllowNull read back.
        /// </summary>
        private const int SaveCurrentFlag = 16;
        private const int InternalAllowNullFlag = 1024;

        private int FLength;
        /// <summary>
        /// Initial value text. For enum attributes the constructor replaces the literal name with
        /// the literal's index as text, so this can differ from MoldAttribute.InitialValue.
        /// </summary>
        private string FInitialValue;
        /// <summary>
        /// Parsed initial value: null when the text is &lt;NULL&gt; in any letter case, otherwise
        /// built in one of the constructor's other two branches.
        /// </summary>
        private object FInitialValueAsObject;

        /// <summary>
        /// Returns a fresh ExpressionElement wrapping this attribute on each read, so two reads
        /// give two different objects.
        /// </summary>
        Eco.UmlRt.IExpression Eco.UmlRt.IAttribute.InitialValue
        {
            get    
            {
                return new ExpressionElement(this);
            }
        }
        
        public override Eco.UmlRt.FeatureType FeatureType { get {
            return Eco.UmlRt.FeatureType.ftAttribute;
        } }
        
        public Eco.UmlRt.IEcoAttribute EcoAttribute { get {
            return this;
        } }
        
        public bool AllowNull { get {
            return this.InternalAllowNull;
        } }
        
        public object InitialValueAsObject { get {
            return this.FInitialValueAsObject;
        } }

        /// <summary>
        /// Relies on BoldType having been set by SetBoldType in the constructor.
        /// </summary>
        protected override Type GetBoxedContentType()
        {
            return this.BoldType.ObjectType;
        }
        
        public override Eco.UmlRt.IClassifier Type_ { get {
            return this.BoldType;
        } }
        
        /// <summary>
        /// Order matters here: the type must be resolved before the initial value is parsed,
        /// because both the enum check and the boxing use attributeType.
        /// </summary>
        protected internal TBoldAttributeRTInfo(TBoldClassTypeInfo ClassTypeInfo, TMoldAttribute MoldAttribute) : base(ClassTypeInfo, MoldAttribute, Eco.UmlRt.ChangeableKind.ckAddOnly)
        {
            this.SetElementFlag(SaveCurrentFlag, true);
            this.SetElementFlag(InternalAllowNullFlag, MoldAttribute.AllowNull);
            this.FLength = MoldAttribute.Length;
            this.FInitialValue = MoldAttribute.InitialValue;
            Eco.UmlRt.ISimpleType attributeType = ClassTypeInfo.SystemTypeInfo.GetEnsuredAttributeType(MoldAttribute.EffectiveTypeName, MoldAttribute.BoxedType, null);
            this.SetBoldType(attributeType);
            // The comparison ignores case under the invariant culture, so "<null>" or "<Null>"
            // also give a null initial value.
            if (String.Compare(this.FInitialValue, "<NULL>", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                this.FInitialValueAsObject = null;
            }
            else if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FInitialValue, "") != 0)
            {
                // For an enum, the stored text becomes a literal index. It starts at "0", and each
                // literal for which the call with its name and MoldAttribute.InitialValue returns
                // 0 overwrites it with that index. The loop never breaks, so the last such literal
                // wins: with three literals and only the one at index 2 matching, FInitialValue
                // ends as "2", and with none matching it stays "0".
                if (((Eco.UmlRt.IClassifier)attributeType).ClassifierType == Eco.UmlRt.ClassifierType.ctEnum)
                {
                    this.FInitialValue = "0";
                    for (int i = 0; i < ((TBoldEnumTypeInfo)attributeType).Literals.Count; i++)
                    {
                        // Compares against MoldAttribute.InitialValue, not FInitialValue, because
                        // FInitialValue was already overwritten with "0" above.
                        if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((Eco.UmlRt.IModelElement)((TBoldEnumTypeInfo)attributeType).Literals[i]).Name, MoldAttribute.InitialValue) == 0)
                        {
                            this.FInitialValue = i.ToString();
                        }
                    }
                } 
                // Boxes the text (for enums, the index text) into the type's ObjectType.
                this.FInitialValueAsObject = TBoxed.CreateBoxedFromString(((Eco.UmlRt.IClassifier)attributeType).ObjectType, this.FInitialValue, false);
            }
            else
            {
                // Reached when the call in the condition above returns 0; the attribute then
                // starts with the simple type's default content.
                this.FInitialValueAsObject = attributeType.EcoSimpleType.DefaultContent;
            }
        }


        /// <summary>
        /// Same value as AllowNull; both read the flag the constructor set from
        /// MoldAttribute.AllowNull.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool InternalAllowNull
        {
            get    
            {
                return this.GetElementFlag(InternalAllowNullFlag);
            }
        }
        
        /// <summary>The value the database gives the column of a new row ("" for none): the DefaultDBValue tag.</summary>
        public string DefaultDbValue
        {
            get { return this.TaggedValue("Eco.DefaultDBValue"); }
        }

        /// <summary>True when the IsStateAttribute tag says so (the attribute holds a state machine's state).</summary>
        public bool IsStateAttribute
        {
            get { return BoldDefaultTaggedValues.TVIsTrue(this.TaggedValue("Eco.IsStateAttribute")); }
        }

        [BrowsableAttribute(false)]
        public int Length
        {
            get    
            {
                return this.FLength;
            }
        }
        
        [BrowsableAttribute(false)]
        public string InternalInitialValue
        {
            get    
            {
                return this.FInitialValue;
            }
        }



        /// <summary>
        /// Forces the BoldSystemRT unit's type initializer to run before this class is used;
        /// RunClassConstructor does nothing if it has already run.
        /// </summary>
        static TBoldAttributeRTInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystemRT).TypeHandle);
        }


        /// <summary>
        /// From here through SaveAction, each member returns the TBoldMemberRTInfo result
        /// unchanged, so their behaviour is defined in the base class.
        /// </summary>
        public bool IsSame(Eco.UmlRt.IModelElement Value)
        {
            return base.IsSame(Value);
        }
        
        public int GetIsSameHashCode()
        {
            return base.GetIsSameHashCode();
        }
        
        public string Name { get {          
            return base.Name;
        } }
        
        public Eco.UmlRt.IConstraintCollection Constraints { get {
            return base.Constraints;
        } }
        
        public Eco.UmlRt.ITaggedValueCollection TaggedValues { get {
            return base.TaggedValues;
        } }
        
        public Eco.UmlRt.ScopeKind OwnerScope { get {
            return base.OwnerScope;
        } }
        
        Eco.UmlRt.VisibilityKind Eco.UmlRt.IFeature.Visibility
        {
            get    
            {
                return base.IFeature_get_Visibility();
            }
        }
        
        public Eco.UmlRt.IClassifier Owner { get {
            return base.Owner;
        } }
        
       protected internal override Eco.UmlRt.IMultiplicity IStructuralFeature_get_Multiplicity()
        {
            return base.IStructuralFeature_get_Multiplicity();
        }
        
        public Eco.UmlRt.ChangeableKind Changeability { get {
            return base.Changeability;
        } }
        
        public Eco.UmlRt.IEcoStructuralFeature EcoStructuralFeature { get {
            return base.EcoStructuralFeature;
        } }
        
        public int IndexInAllStructuralFeatures { get {
            return base.IndexInAllStructuralFeatures;
        } }
        
        public bool IsStoredInObject { get {
            return base.IsStoredInObject;
        } }
        
        public bool Persistent { get {
            return base.Persistent;
        } }
        
        public bool IsDerived { get {
            return base.IsDerived;
        } }
        
        public bool IsReverseDerived { get {
            return base.IsReverseDerived;
        } }
        
        public bool IsDelayedFetch { get {
            return base.IsDelayedFetch;
        } }
        
        public override bool CanHaveOldValue { get {
            return base.CanHaveOldValue;
        } }
        
        public override bool EncouragesOptimisticLockingOnDeletedOnly { get {
            return base.EncouragesOptimisticLockingOnDeletedOnly;
        } }
        
        public string DerivationOcl { get {
            return base.DerivationOcl;
        } }
        
        public int LoopbackIndex { get {
            return base.LoopbackIndex;
        } }
        
        public Type StreamType { get {
            return base.StreamType;
        } }
        
        public Eco.UmlRt.SaveAction SaveAction { get {
            return base.SaveAction;
        } }
        

        [CLSCompliant(false)] 
        [System.Runtime.InteropServices.ComVisible(false)]
        public class AttributeRTInfoFactory : TBoldMemberRTInfo.MemberInfoFactory
        {
            /// <summary>
            /// Shared factory that hides the base factory's Instance; it is set once in the static
            /// constructor below.
            /// </summary>
            public static new AttributeRTInfoFactory Instance;

            /// <summary>
            /// FClassParent links this factory to the member factory, so the attribute factory sits
            /// below the member factory in a parent chain.
            /// </summary>
            public AttributeRTInfoFactory()
            {
                FInstanceTypeHandle = typeof(Eco.Internal.TBoldAttributeRTInfo).TypeHandle;
                FClassParent = TBoldMemberRTInfo.MemberInfoFactory.Instance;
            }
            
            /// <summary>
            /// Creates Instance first, then runs TBoldAttributeRTInfo's type initializer, which in
            /// turn runs the BoldSystemRT one.
            /// </summary>
            static AttributeRTInfoFactory()
            {
                Instance = new Eco.Internal.TBoldAttributeRTInfo.AttributeRTInfoFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.TBoldAttributeRTInfo).TypeHandle);
            }
            
            protected internal override object CreateInstance(TBoldClassTypeInfo ClassTypeInfo, TMoldAttribute MoldAttribute)
            {
                return new TBoldAttributeRTInfo(ClassTypeInfo, MoldAttribute);
            }
        }
    }
}
