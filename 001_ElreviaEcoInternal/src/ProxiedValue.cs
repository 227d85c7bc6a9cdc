/*
 * Stands in for one member of an owning object in a given proxy mode. Persistence state is read
 * and written on the member that GetProxedMember returns, for the stored owning object.
 * AssignContent copies content through AssignContentValue and then takes the source's persistence
 * state. The remaining instance and static helpers pass class-type queries, field lookup and
 * message dispatch on to TObjectHelper.
 */
using Eco.Exceptions;
namespace Eco.Internal
{
    using Elrevia.Delphi;
    using Eco.Cache;
    using Eco.DataRepresentation;
    using Eco.Internal.Units;
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    internal abstract partial class ProxiedValue : IBoldValue
    {
        /// <summary>
        /// Set once in the constructor; every persistence-state read or write goes through this
        /// object.
        /// </summary>
        private TBoldObject owningObject;
        protected TBoldDomainElementProxyMode fMode;

        /// <summary>
        /// Subclasses supply the member whose state this value reads and writes.
        /// </summary>
        protected abstract TBoldMember GetProxedMember();

        /// <summary>
        /// Content is copied before the state, so the state set last is the source's own state.
        /// </summary>
        public void AssignContent(IBoldValue Source)
        {
            this.AssignContentValue(Source);
            this.GetProxedMember().SetBoldPersistenceState(this.OwningObject, Source.BoldPersistenceState);
        }
        
        public Eco.Cache.PersistenceState BoldPersistenceState
        {
            get
            {
                return this.GetProxedMember().GetBoldPersistenceState(this.OwningObject);
            }
            set
            {
                this.GetProxedMember().SetBoldPersistenceState(this.OwningObject, value);
            }
        }
        
        /// <summary>
        /// By default copies BoxedContent; subclasses may override this for content that needs
        /// another way of copying.
        /// </summary>
        protected virtual void AssignContentValue(IBoldValue Source)
        {
            this.BoxedContent = Source.BoxedContent;
        }
        
        protected TBoldObject OwningObject
        {
            get
            {
                return this.owningObject;
            }
        }
        
        /// <summary>
        /// Never returns: it throws EBoldInternal with the type name, the function name and the
        /// mode cast to a signed byte.
        /// </summary>
        protected void UnsupportedMode(TBoldDomainElementProxyMode Mode, string Func)
        {
            throw new EBoldInternal(BORepresentationConst.sUnsupportedMode, new object[] {
                        this.GetType().Name, 
                        Func, 
                        (sbyte)(byte)Mode}, default(EcoExceptionFlags));
        }
        
        protected TBoldDomainElementProxyMode Mode
        {
            get
            {
                return this.fMode;
            }
        }
        
        protected ProxiedValue(TBoldDomainElementProxyMode Mode, TBoldObject OwningObject) : 
                base()
        {
            this.fMode = Mode;
            this.owningObject = OwningObject;
        }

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
        /// These static helpers take a ProxiedValueFactory as Self and forward it to TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(ProxiedValueFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(ProxiedValueFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(ProxiedValueFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(ProxiedValueFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(ProxiedValueFactory Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(ProxiedValueFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(ProxiedValueFactory Self, MemberInfo ACode)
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
