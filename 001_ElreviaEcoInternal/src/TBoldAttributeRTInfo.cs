using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco.Internal
{
    [TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
    public class TBoldAttributeRTInfo : TBoldMemberRTInfo, Eco.UmlRt.IAttribute, Eco.UmlRt.IEcoAttribute, Eco.UmlRt.IEcoStructuralFeature, Eco.UmlRt.IStructuralFeature, Eco.UmlRt.IFeature, Eco.UmlRt.IModelElement
    {
        private const int SaveCurrentFlag = 16;
        private const int InternalAllowNullFlag = 1024;

        private int FLength;
        private string FInitialValue;
        private object FInitialValueAsObject;

        Eco.UmlRt.IExpression Eco.UmlRt.IAttribute.InitialValue
        {
            get    
            {
                Eco.UmlRt.IExpression rtnValue__Anonymous = new ExpressionElement(this);
                return rtnValue__Anonymous;
            }
        }
        
        public override Eco.UmlRt.FeatureType get_FeatureType()
        {
            Eco.UmlRt.FeatureType rtnValue__Anonymous = Eco.UmlRt.FeatureType.ftAttribute;
            return rtnValue__Anonymous;
        }
        
        public Eco.UmlRt.IEcoAttribute get_EcoAttribute()
        {
            Eco.UmlRt.IEcoAttribute rtnValue__Anonymous = this;
            return rtnValue__Anonymous;
        }
        
        public bool get_AllowNull()
        {
            bool rtnValue__Anonymous = this.InternalAllowNull;
            return rtnValue__Anonymous;
        }
        
        public object get_InitialValueAsObject()
        {
            object rtnValue__Anonymous = this.FInitialValueAsObject;
            return rtnValue__Anonymous;
        }

        protected override Type GetBoxedContentType()
        {
            Type rtnValue__Anonymous = this.BoldType.ObjectType;
            return rtnValue__Anonymous;
        }
        
        protected internal override Eco.UmlRt.IClassifier get_Type_()
        {
            Eco.UmlRt.IClassifier rtnValue__Anonymous = this.BoldType;
            return rtnValue__Anonymous;
        }
        
        /// <summary>
        /// Builds attribute metadata from a model attribute. Changeability is always passed as
        /// ckAddOnly, whatever the model attribute says, and the save-current flag is always set
        /// here.
        /// </summary>
        protected internal TBoldAttributeRTInfo(TBoldClassTypeInfo ClassTypeInfo, TMoldAttribute MoldAttribute) : base(ClassTypeInfo, MoldAttribute, Eco.UmlRt.ChangeableKind.ckAddOnly)
        {
            this.SetElementFlag(SaveCurrentFlag, true);
            this.SetElementFlag(InternalAllowNullFlag, MoldAttribute.AllowNull);
            this.FLength = MoldAttribute.Length;
            this.FInitialValue = MoldAttribute.InitialValue;
            // The type is resolved before the initial value is parsed, because the parse needs
            // both the classifier kind and the object type.
            Eco.UmlRt.ISimpleType attributeType = ClassTypeInfo.SystemTypeInfo.GetEnsuredAttributeType(MoldAttribute.EffectiveTypeName, MoldAttribute.BoxedType, null);
            this.SetBoldType(attributeType);
            // "<NULL>" is matched case-insensitively under the invariant culture, so "<null>" also
            // gives a null initial value. FInitialValue keeps the marker text.
            if (String.Compare(this.FInitialValue, "<NULL>", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                this.FInitialValueAsObject = null;
            }
            else if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FInitialValue, "") != 0)
            {
                // For an enumeration, the literal name is replaced by its index as text before
                // boxing. For example, with literals A, B, C and initial value "B", FInitialValue
                // becomes "1". A name that matches no literal leaves "0", the first literal, and
                // no error is raised.
                if (((Eco.UmlRt.IClassifier)attributeType).ClassifierType == Eco.UmlRt.ClassifierType.ctEnum)
                {
                    this.FInitialValue = "0";
                    // The loop does not stop at the first match, so if two literals share the
                    // name, the last index wins.
                    for (int i = 0; i < ((TBoldEnumTypeInfo)attributeType).get_Literals().Count; i++)
                    {
                        // The literal is compared with MoldAttribute.InitialValue, not
                        // FInitialValue, because FInitialValue has already been overwritten with
                        // "0".
                        if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((Eco.UmlRt.IModelElement)((TBoldEnumTypeInfo)attributeType).get_Literals()[i]).Name, MoldAttribute.InitialValue) == 0)
                        {
                            this.FInitialValue = i.ToString();
                        }
                    }
                } 
                // The string is parsed into the attribute's object type. For an enumeration, this
                // is the index text set above.
                this.FInitialValueAsObject = TBoxed.CreateBoxedFromString(((Eco.UmlRt.IClassifier)attributeType).ObjectType, this.FInitialValue, false);
            }
            else
            {
                // An empty initial value takes the simple type's default content rather than null.
                // Only the "<NULL>" marker gives null.
                this.FInitialValueAsObject = attributeType.EcoSimpleType.DefaultContent;
            }
        }


        /// <summary>
        /// Null permission is read back from the element flag set in the constructor, not stored in
        /// a separate field.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool InternalAllowNull
        {
            get    
            {
                bool rtnValue = this.GetElementFlag(InternalAllowNullFlag);
                return rtnValue;
            }
        }
        
        [BrowsableAttribute(false)]
        public int Length
        {
            get    
            {
                int rtnValue = this.FLength;
                return rtnValue;
            }
        }
        
        /// <summary>
        /// After construction, this holds the enumeration index as text for enum attributes, not
        /// the literal name from the model.
        /// </summary>
        [BrowsableAttribute(false)]
        public string InternalInitialValue
        {
            get    
            {
                string rtnValue = this.FInitialValue;
                return rtnValue;
            }
        }



        /// <summary>
        /// Runs the unit's class constructor first, so that unit-level state exists before any
        /// attribute metadata is used.
        /// </summary>
        static TBoldAttributeRTInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystemRT).TypeHandle);
        }


        public bool IsSame(Eco.UmlRt.IModelElement Value)
        {
            bool rtnValue = base.IsSame(Value);
            return rtnValue;
        }
        
        public int GetIsSameHashCode()
        {
            int rtnValue = base.GetIsSameHashCode();
            return rtnValue;
        }
        
        public string get_Name()
        {          
            string rtnValue = base.get_Name();          
            return rtnValue;
        }
        
        public Eco.UmlRt.IConstraintCollection get_Constraints()
        {
            Eco.UmlRt.IConstraintCollection rtnValue = base.get_Constraints();
            return rtnValue;
        }
        
        public Eco.UmlRt.ITaggedValueCollection get_TaggedValues()
        {
            Eco.UmlRt.ITaggedValueCollection rtnValue = base.get_TaggedValues();
            return rtnValue;
        }
        
        public Eco.UmlRt.ScopeKind get_OwnerScope()
        {
            Eco.UmlRt.ScopeKind rtnValue = base.get_OwnerScope();
            return rtnValue;
        }
        
        Eco.UmlRt.VisibilityKind Eco.UmlRt.IFeature.Visibility
        {
            get    
            {
                Eco.UmlRt.VisibilityKind rtnValue = base.IFeature_get_Visibility();
                return rtnValue;
            }
        }
        
        public Eco.UmlRt.IClassifier get_Owner()
        {
            Eco.UmlRt.IClassifier rtnValue = base.get_Owner();
            return rtnValue;
        }
        
       protected internal override Eco.UmlRt.IMultiplicity IStructuralFeature_get_Multiplicity()
        {
            Eco.UmlRt.IMultiplicity rtnValue = base.IStructuralFeature_get_Multiplicity();
            return rtnValue;
        }
        
        protected internal Eco.UmlRt.ChangeableKind get_Changeability()
        {
            Eco.UmlRt.ChangeableKind rtnValue = base.get_Changeability();
            return rtnValue;
        }
        
        public Eco.UmlRt.IEcoStructuralFeature get_EcoStructuralFeature()
        {
            Eco.UmlRt.IEcoStructuralFeature rtnValue = base.get_EcoStructuralFeature();
            return rtnValue;
        }
        
        public int get_IndexInAllStructuralFeatures()
        {
            int rtnValue = base.get_IndexInAllStructuralFeatures();
            return rtnValue;
        }
        
        public bool get_IsStoredInObject()
        {
            bool rtnValue = base.IsStoredInObject;
            return rtnValue;
        }
        
        public bool get_Persistent()
        {
            bool rtnValue = base.Persistent;
            return rtnValue;
        }
        
        public bool get_IsDerived()
        {
            bool rtnValue = base.IsDerived;
            return rtnValue;
        }
        
        public bool get_IsReverseDerived()
        {
            bool rtnValue = base.IsReverseDerived;
            return rtnValue;
        }
        
        public bool get_IsDelayedFetch()
        {
            bool rtnValue = base.get_IsDelayedFetch();
            return rtnValue;
        }
        
        public override bool get_CanHaveOldValue()
        {
            bool rtnValue = base.get_CanHaveOldValue();
            return rtnValue;
        }
        
        public override bool get_EncouragesOptimisticLockingOnDeletedOnly()
        {
            bool rtnValue = base.get_EncouragesOptimisticLockingOnDeletedOnly();
            return rtnValue;
        }
        
        public string get_DerivationOcl()
        {
            string rtnValue = base.get_DerivationOcl();
            return rtnValue;
        }
        
        public int get_LoopbackIndex()
        {
            int rtnValue = base.LoopbackIndex;
            return rtnValue;
        }
        
        public Type get_StreamType()
        {
            Type rtnValue = base.get_StreamType();
            return rtnValue;
        }
        
        public Eco.UmlRt.SaveAction get_SaveAction()
        {
            Eco.UmlRt.SaveAction rtnValue = base.get_SaveAction();
            return rtnValue;
        }
        

        /// <summary>
        /// Factory that produces attribute metadata. FClassParent chains it to the member factory.
        /// </summary>
        [CLSCompliant(false)] 
        [System.Runtime.InteropServices.ComVisible(false)]
        public class AttributeRTInfoFactory : TBoldMemberRTInfo.MemberInfoFactory
        {
            public static new AttributeRTInfoFactory Instance;

            public AttributeRTInfoFactory()
            {
                FInstanceTypeHandle = typeof(Eco.Internal.TBoldAttributeRTInfo).TypeHandle;
                FClassParent = TBoldMemberRTInfo.MemberInfoFactory.Instance;
            }
            
            /// <summary>
            /// Instance is assigned before the outer class constructor is forced to run, so
            /// Instance is already set during that run.
            /// </summary>
            static AttributeRTInfoFactory()
            {
                Instance = new Eco.Internal.TBoldAttributeRTInfo.AttributeRTInfoFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.TBoldAttributeRTInfo).TypeHandle);
            }
            
            /// <summary>
            /// Returns object, so callers cast the result to TBoldAttributeRTInfo.
            /// </summary>
            protected internal override object CreateInstance(TBoldClassTypeInfo ClassTypeInfo, TMoldAttribute MoldAttribute)
            {
                object rtnValue__Anonymous = new TBoldAttributeRTInfo(ClassTypeInfo, MoldAttribute);
                return rtnValue__Anonymous;
            }
        }
    }
}
