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
        
        public override Eco.UmlRt.FeatureType FeatureType { get {
            Eco.UmlRt.FeatureType rtnValue__Anonymous = Eco.UmlRt.FeatureType.ftAttribute;
            return rtnValue__Anonymous;
        } }
        
        public Eco.UmlRt.IEcoAttribute EcoAttribute { get {
            Eco.UmlRt.IEcoAttribute rtnValue__Anonymous = this;
            return rtnValue__Anonymous;
        } }
        
        public bool AllowNull { get {
            bool rtnValue__Anonymous = this.InternalAllowNull;
            return rtnValue__Anonymous;
        } }
        
        public object InitialValueAsObject { get {
            object rtnValue__Anonymous = this.FInitialValueAsObject;
            return rtnValue__Anonymous;
        } }

        protected override Type GetBoxedContentType()
        {
            Type rtnValue__Anonymous = this.BoldType.ObjectType;
            return rtnValue__Anonymous;
        }
        
        public override Eco.UmlRt.IClassifier Type_ { get {
            Eco.UmlRt.IClassifier rtnValue__Anonymous = this.BoldType;
            return rtnValue__Anonymous;
        } }
        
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
                    for (int i = 0; i < ((TBoldEnumTypeInfo)attributeType).Literals.Count; i++)
                    {
                        // The literal is compared with MoldAttribute.InitialValue, not
                        // FInitialValue, because FInitialValue has already been overwritten with
                        // "0".
                        if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((Eco.UmlRt.IModelElement)((TBoldEnumTypeInfo)attributeType).Literals[i]).Name, MoldAttribute.InitialValue) == 0)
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
        
        public string Name { get {          
            string rtnValue = base.Name;          
            return rtnValue;
        } }
        
        public Eco.UmlRt.IConstraintCollection Constraints { get {
            Eco.UmlRt.IConstraintCollection rtnValue = base.Constraints;
            return rtnValue;
        } }
        
        public Eco.UmlRt.ITaggedValueCollection TaggedValues { get {
            Eco.UmlRt.ITaggedValueCollection rtnValue = base.TaggedValues;
            return rtnValue;
        } }
        
        public Eco.UmlRt.ScopeKind OwnerScope { get {
            Eco.UmlRt.ScopeKind rtnValue = base.OwnerScope;
            return rtnValue;
        } }
        
        Eco.UmlRt.VisibilityKind Eco.UmlRt.IFeature.Visibility
        {
            get    
            {
                Eco.UmlRt.VisibilityKind rtnValue = base.IFeature_get_Visibility();
                return rtnValue;
            }
        }
        
        public Eco.UmlRt.IClassifier Owner { get {
            Eco.UmlRt.IClassifier rtnValue = base.Owner;
            return rtnValue;
        } }
        
       protected internal override Eco.UmlRt.IMultiplicity IStructuralFeature_get_Multiplicity()
        {
            Eco.UmlRt.IMultiplicity rtnValue = base.IStructuralFeature_get_Multiplicity();
            return rtnValue;
        }
        
        public Eco.UmlRt.ChangeableKind Changeability { get {
            Eco.UmlRt.ChangeableKind rtnValue = base.Changeability;
            return rtnValue;
        } }
        
        public Eco.UmlRt.IEcoStructuralFeature EcoStructuralFeature { get {
            Eco.UmlRt.IEcoStructuralFeature rtnValue = base.EcoStructuralFeature;
            return rtnValue;
        } }
        
        public int IndexInAllStructuralFeatures { get {
            int rtnValue = base.IndexInAllStructuralFeatures;
            return rtnValue;
        } }
        
        public bool IsStoredInObject { get {
            bool rtnValue = base.IsStoredInObject;
            return rtnValue;
        } }
        
        public bool Persistent { get {
            bool rtnValue = base.Persistent;
            return rtnValue;
        } }
        
        public bool IsDerived { get {
            bool rtnValue = base.IsDerived;
            return rtnValue;
        } }
        
        public bool IsReverseDerived { get {
            bool rtnValue = base.IsReverseDerived;
            return rtnValue;
        } }
        
        public bool IsDelayedFetch { get {
            bool rtnValue = base.IsDelayedFetch;
            return rtnValue;
        } }
        
        public override bool CanHaveOldValue { get {
            bool rtnValue = base.CanHaveOldValue;
            return rtnValue;
        } }
        
        public override bool EncouragesOptimisticLockingOnDeletedOnly { get {
            bool rtnValue = base.EncouragesOptimisticLockingOnDeletedOnly;
            return rtnValue;
        } }
        
        public string DerivationOcl { get {
            string rtnValue = base.DerivationOcl;
            return rtnValue;
        } }
        
        public int LoopbackIndex { get {
            int rtnValue = base.LoopbackIndex;
            return rtnValue;
        } }
        
        public Type StreamType { get {
            Type rtnValue = base.StreamType;
            return rtnValue;
        } }
        
        public Eco.UmlRt.SaveAction SaveAction { get {
            Eco.UmlRt.SaveAction rtnValue = base.SaveAction;
            return rtnValue;
        } }
        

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
