/*
 * Sets the contract for recording a member's old value before that member changes. Subclasses
 * supply the storage through GetOldValues, which the OldValues property hands out. The link
 * controllers call MemberValuePreChange before editing their locator lists in the _fcache and
 * AdjustIndirect paths. The instance and static helpers pass class-type queries and dispatch on to
 * TObjectHelper.
 */
namespace Eco.Internal
{
    using Elrevia.Delphi;
    using Eco.Cache;
    using Eco.DataRepresentation;
    using Eco.Internal.Units;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    [TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public abstract partial class TBoldAbstractOldValueHandler
    {
        /// <summary>
        /// Subclasses return the Datablock where recorded old values are kept.
        /// </summary>
        protected abstract Datablock GetOldValues();

        /// <summary>
        /// Must be called before the member's value changes, so the value recorded is the one from
        /// before the edit.
        /// </summary>
        public abstract void MemberValuePreChange(TBoldObject OwningObject, TBoldMember BoldMember);

        /// <summary>
        /// Receives the new persistence state before the member takes it, so the handler can see
        /// both the old and the new state.
        /// </summary>
        public abstract void MemberPersistenceStatePreChange(TBoldObject OwningObject, TBoldMember BoldMember, Eco.Cache.PersistenceState NewState);

        public abstract void SetOldValueIfNeeded(TBoldObject OwningObject, TBoldMember BoldMember, object NewValue);

        public abstract void SetOldValue(TBoldObject OwningObject, TBoldMember BoldMember, object NewValue);
        
        /// <summary>
        /// BrowsableAttribute(false) keeps this property out of property browsers; reads go
        /// straight to GetOldValues.
        /// </summary>
        [BrowsableAttribute(false)]
        public global::Eco.DataRepresentation.Datablock OldValues
        {
            get
            {
                global::Eco.DataRepresentation.Datablock result = this.GetOldValues();
                return result;
            }
        }

        /// <summary>
        /// Forwards to TObjectHelper instead of holding any release logic here.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These static helpers take an AbstractOldValueHandlerFactory as Self and forward it to
        /// TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(AbstractOldValueHandlerFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(AbstractOldValueHandlerFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(AbstractOldValueHandlerFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(AbstractOldValueHandlerFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(AbstractOldValueHandlerFactory Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(AbstractOldValueHandlerFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(AbstractOldValueHandlerFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
