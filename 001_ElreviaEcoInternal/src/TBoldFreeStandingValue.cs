/*
 * Wraps one boxed member value with the exact runtime type it may hold and its own persistence
 * state. The BoxedContent setter enforces that type, so AssignContent and the copy methods of
 * TBoldFreeStandingObjectContents raise an EcoException on a mismatch.
 */
using Eco.DataRepresentation;
using Eco.Exceptions;
namespace Eco.Internal {
    using System;
    using System.Runtime.CompilerServices;


    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldFreeStandingValues")]
    public class TBoldFreeStandingValue : IBoldValue {
        
        private static TBoldFreeStandingValue nilIdValue;
        
        private Eco.Cache.PersistenceState valuePersistenceState;
        
        private System.Type valueType;
        
        private object valueContent;
        
        public object BoxedContent {
            get {
            return valueContent;
        }
            set {
            // Stores only null or a value whose runtime type is exactly BoxedType; a subclass
            // fails the ReferenceEquals test.
            if (((value == null) 
                        || ReferenceEquals(value.GetType(), BoxedType))) {
                this.valueContent = value;
            }
            else {
                throw new EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldFreeStandingValuesConst), "Elrevia.Eco.Internal.BoldFreeStandingValuesConst:sFreestandingTypeError"), new object[] {
                            this.GetType().Name,
                            value.GetType().Name,
                            BoxedType.FullName}, EcoExceptionFlags.None);
            }
        }
        }
        
        public System.Type BoxedType {
            get {
            return valueType;
        }
        }
        
        
        public Eco.Cache.PersistenceState BoldPersistenceState {
            get {
            return valuePersistenceState;
        }
            set {
            valuePersistenceState = value;
        }
        }
        
        
        static TBoldFreeStandingValue() {
            // Runs the class constructor of Units.BoldFreeStandingValues first, so its static
            // state is ready before nilIdValue is built.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldFreeStandingValues).TypeHandle);
            nilIdValue = Eco.Internal.TBoldFreeStandingValue.CreateFSObjectId();
            nilIdValue.BoldPersistenceState = Eco.Cache.PersistenceState.Current;
            // A SingleAssociationEnd with no id and order -1, marked Current; NilIdValue hands
            // this same instance to every caller.
            nilIdValue.BoxedContent = new Eco.DataRepresentation.SingleAssociationEnd(null, -1);
        }
        
        internal void ApplyTranslationList2(Eco.DataRepresentation.IdTranslationList translationList) {
            // Only association-end content holds ids to translate.
            if (((valueContent != null) 
                        && (valueContent is Eco.DataRepresentation.AssociationEnd))) {
                ((Eco.DataRepresentation.AssociationEnd)(valueContent)).ApplyTranslationList(translationList);
            }

        }
        
        public TBoldFreeStandingValue(System.Type BoxedType) : 
                base() {
            valueType = BoxedType;
            BoldPersistenceState = Eco.Cache.PersistenceState.Invalid;
        }
        
        public static TBoldFreeStandingValue CreateFSObjectId() {
            return new TBoldFreeStandingValue(typeof(Eco.DataRepresentation.SingleAssociationEnd));
        }
        
        public static TBoldFreeStandingValue NilIdValue() {
            return nilIdValue;
        }
        
        public void AssignContent(IBoldValue Source) {
            // Content is assigned first, so a type mismatch throws before the persistence state is
            // copied.
            BoxedContent = Source.BoxedContent;
            BoldPersistenceState = Source.BoldPersistenceState;
        }
    }
}
