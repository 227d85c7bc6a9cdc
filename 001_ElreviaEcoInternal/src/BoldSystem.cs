/*
 * Defines three building blocks around a TBoldSystem: an abstract undo handler, a base extension
 * that only keeps the system it was created for, and an abstract controller for association-end
 * members. The undo handler is itself an extension, so DeleteObject reaches the system through the
 * inherited BoldSystem property. A controller does not store its member; subclasses supply it
 * through GetOwningMember, and Changed, PreChange and NewValueInOptimisticLocking all act through
 * that member. Each type's static constructor first makes sure the Eco.Internal.Units.BoldSystem
 * type initializer has run.
 */
using Eco.DataRepresentation;
namespace Eco.Internal
{
    using System;

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public abstract class TBoldAbstractUndoHandler : TBoldSystemExtension
    {
        public abstract void Reset();
        /// <summary>
        /// MemberIndex selects which member of ObjectContents is handled, and MemberValue is handed
        /// over with it.
        /// </summary>
        public abstract void HandleMember(IBoldObjectContents ObjectContents, int MemberIndex, IBoldValue MemberValue);
        /// <summary>
        /// The cache variants address the object through an ICache and a Locator rather than
        /// through IBoldObjectContents.
        /// </summary>
        public abstract void HandleCacheMember(Eco.Cache.ICache Cache, Eco.Cache.Locator locator, int MemberIndex);
        public abstract void HandleObject(IBoldObjectContents Obj, bool RegardAsExisting);
        public abstract void HandleCacheObject(Eco.Cache.ICache Cache, Eco.Cache.Locator locator, bool RegardAsExisting);
        public abstract void PrepareUpdate(Eco.ObjectRepresentation.IObjectList ObjectList);
        public abstract void ApplytranslationList(Eco.DataRepresentation.IdTranslationList IdTranslationList);
        /// <summary>
        /// Returns the link controller of an object-reference or object-list member, and null for
        /// every other kind of member. It uses the same dispatch as
        /// TBoldAbstractController.GetControllerForMember.
        /// </summary>
        protected internal static TBoldAbstractController GetControllerForMember(TBoldMember Member)
        {
            TBoldAbstractController result;
            if (Member is TBoldObjectReference)
            {
                result = ((TBoldObjectReference)Member).GetController();
            }
            else if (Member is TBoldObjectList)
            {
                result = ((TBoldObjectList)Member).GetController();
            }
            else
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Destroys the object through the owning system unless its persistence state is Modified.
        /// Objects in the Modified state are left alone, and an object in any other persistence
        /// state is destroyed.
        /// </summary>
        protected internal void DeleteObject(TBoldObject BoldObject)
        {
            if (BoldObject.BoldPersistenceState != Eco.Cache.PersistenceState.Modified)
            {
                BoldSystem.DestroyObject(BoldObject);
            }
        }
        /// <summary>
        /// Passes the system on to the extension base, which stores it for the BoldSystem property.
        /// </summary>
        public TBoldAbstractUndoHandler(TBoldSystem System) : base(System)
        {
        }
        /// <summary>
        /// RunClassConstructor runs the Eco.Internal.Units.BoldSystem type initializer if it has
        /// not run yet, so that unit's static state exists before any member of this type is used.
        /// </summary>
        static TBoldAbstractUndoHandler()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public partial class TBoldSystemExtension
    {
        /// <summary>
        /// The system this extension belongs to. It is set in the constructor and exposed read-only
        /// through BoldSystem.
        /// </summary>
        private TBoldSystem boldSystem;

        public TBoldSystemExtension(TBoldSystem System)
        {
            this.boldSystem = System;
        }

        /// <summary>
        /// Browsable(false) hides the property from design-time property grids.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TBoldSystem BoldSystem
        {
            get
            {
                return this.boldSystem;
            }
        }

        /// <summary>
        /// Free and the instance helpers below forward to TObjectHelper with this object.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
        public Elrevia.Delphi.DelphiClassRef ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static class-level helpers take the class reference Self and forward it unchanged to
        /// the matching TObjectHelper method.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TBoldSystemExtension.ExtensionClassType Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TBoldSystemExtension.ExtensionClassType Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
        public static Elrevia.Delphi.DelphiClassRef ClassParent(TBoldSystemExtension.ExtensionClassType Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TBoldSystemExtension.ExtensionClassType Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TBoldSystemExtension.ExtensionClassType Self, Elrevia.Delphi.DelphiClassRef AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TBoldSystemExtension.ExtensionClassType Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TBoldSystemExtension.ExtensionClassType Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TBoldSystemExtension()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public abstract partial class TBoldAbstractController
    {
        /// <summary>
        /// Subclasses return the member they control. OwningMember, Changed, PreChange and
        /// NewValueInOptimisticLocking all depend on this result.
        /// </summary>
        protected internal abstract TBoldMember GetOwningMember();
        public abstract object GetBoxedContent(TBoldObject OwningObject);
        /// <summary>
        /// Reports a change of OwningObject to the owning member, always passing false as the
        /// second argument.
        /// </summary>
        protected internal void Changed(TBoldObject OwningObject)
        {
            OwningMember.Changed(OwningObject, false);
        }
        /// <summary>
        /// Maps an id to its locator through the system's indexer. A null id gives a null locator
        /// without touching the system, so callers must handle null.
        /// </summary>
        protected internal Eco.Internal.CoreGate.IDefaultCacheLocatorInternal LocatorForID(TBoldSystem BoldSystem, Eco.DataRepresentation.ObjectId ObjectId)
        {
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal locator;
            if (ObjectId == null)
            {
                locator = null;
            }
            else
            {
                locator = BoldSystem[ObjectId];
            }
            return locator;
        }
        /// <summary>
        /// Same as LocatorForID, but a null id raises EBoldInternal (sIDIsNil) instead of yielding
        /// null.
        /// </summary>
        protected internal Eco.Internal.CoreGate.IDefaultCacheLocatorInternal AssertedLocatorForID(TBoldSystem BoldSystem, Eco.DataRepresentation.ObjectId ObjectId)
        {
            if (ObjectId == null)
            {
                throw new EBoldInternal(Eco.Internal.Units.BORepresentationConst.sIDIsNil);
            }
            return LocatorForID(BoldSystem, ObjectId);
        }
        /// <summary>
        /// Forwards to the owning member's PreChange for OwningObject.
        /// </summary>
        protected internal void PreChange(TBoldObject OwningObject)
        {
            OwningMember.PreChange(OwningObject);
        }
        /// <summary>
        /// Picks the controller by member kind. Object references and object lists return their own
        /// controller, and any other member gives null.
        /// </summary>
        protected internal static TBoldAbstractController GetControllerForMember(TBoldMember Member)
        {
            TBoldAbstractController result;
            if (Member is TBoldObjectReference)
            {
                result = ((TBoldObjectReference)Member).GetController();
            }
            else if (Member is TBoldObjectList)
            {
                result = ((TBoldObjectList)Member).GetController();
            }
            else
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Hands the new boxed value to the owning system's OldValueHandler together with this
        /// controller's member. SetOldValueIfNeeded then records the old value for optimistic
        /// locking when needed.
        /// </summary>
        protected internal void NewValueInOptimisticLocking(TBoldObject OwningObject, object NewBoxedValue)
        {
            OwningObject.BoldSystem.OldValueHandler.SetOldValueIfNeeded(OwningObject, OwningMember, NewBoxedValue);
        }
        /// <summary>
        /// The link and unlink hooks do nothing here; subclasses override the ones they need. The
        /// _cache and _fcache variants are separate entry points, and a subclass must override each
        /// one it expects to be called.
        /// </summary>
        public virtual void Unlink(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
        }
        public virtual void Unlink_cache(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
        }
        public virtual void Unlink_fcache(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
        }
        public virtual void LinkTo(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
        }
        public virtual void LinkTo_cache(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
        }
        public virtual void LinkTo_fcache(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
        }
        /// <summary>
        /// The indirect add and remove adjustments are likewise empty by default.
        /// </summary>
        public virtual void AdjustIndirectAdd(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal ReferredLocator, TBoldObject OwningObject)
        {
        }
        public virtual void AdjustIndirectRemove(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal ReferredLocator, TBoldObject OwningObject)
        {
        }
        /// <summary>
        /// Association ends reject direct assignment: unless a subclass overrides it, this throws
        /// with sCannotSetAssociationEndDirectly.
        /// </summary>
        public virtual void SetBoxedContent(object value, TBoldObject OwningObject)
        {
            throw new System.Exception(Eco.Internal.Units.BORepresentationConst.sCannotSetAssociationEndDirectly);
        }
        /// <summary>
        /// Throws the same error as SetBoxedContent unless a subclass overrides it.
        /// </summary>
        public virtual void SetCurrentAndFetchedValue(object Value, TBoldObject OwningObject)
        {
            throw new System.Exception(Eco.Internal.Units.BORepresentationConst.sCannotSetAssociationEndDirectly);
        }

        /// <summary>
        /// Not cached: each read calls GetOwningMember again.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TBoldMember OwningMember
        {
            get
            {
                return GetOwningMember();
            }
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
        public Elrevia.Delphi.DelphiClassRef ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TBoldAbstractController.AbstractControllerFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TBoldAbstractController.AbstractControllerFactory Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
        public static Elrevia.Delphi.DelphiClassRef ClassParent(TBoldAbstractController.AbstractControllerFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TBoldAbstractController.AbstractControllerFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TBoldAbstractController.AbstractControllerFactory Self, Elrevia.Delphi.DelphiClassRef AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TBoldAbstractController.AbstractControllerFactory Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TBoldAbstractController.AbstractControllerFactory Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Forces the Eco.Internal.Units.BoldSystem type initializer to run before this type is
        /// used.
        /// </summary>
        static TBoldAbstractController()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
        }
        public TBoldAbstractController()
        {
        }
    }
}
