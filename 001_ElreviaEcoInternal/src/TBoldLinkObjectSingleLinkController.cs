/*
 * Keeps both ends of a link-object association consistent when one of a link object's two role
 * references gets its target. It reacts to each way its locator can change: reading from an id
 * (plain or cache form), setting current and fetched values, or setting the locator directly. In
 * each case it calls the base method first, so FLocator holds the new target, and then finds the
 * controller of the link object's other role reference. If that reference already points
 * somewhere, it reaches the controller at the far end and either fills the empty slot kept there
 * for this link object with this reference's locator, or tells that controller to add or remove
 * the locator. LinkObjectSingleLinkControllerFactory creates the instances.
 */
using Eco.Exceptions;
using System;
using Elrevia.Delphi;
using Eco.DataRepresentation;
using Eco.UmlRt;

namespace Eco.Internal
{
    [TUnitName("Elrevia.Eco.Internal.BoldLinks")] 
    public class TBoldLinkObjectSingleLinkController : TBoldDirectSingleLinkController
    {
        /// <summary>
        /// Finds the link object's member for the opposite role through OtherIndexInLinkClass of
        /// the other end's role info, and returns its controller. The cast requires that member to
        /// be controlled by this class too.
        /// </summary>
        private TBoldLinkObjectSingleLinkController OtherLinkController(TBoldObject linkObject)
        {
            return (TBoldLinkObjectSingleLinkController)TBoldAbstractController.GetControllerForMember(linkObject.get_BoldMembers(this.OwningReference.BoldRoleRTInfo.RoleRTInfoOfOtherEnd.OtherIndexInLinkClass));
        }


        /// <summary>
        /// The base call comes first because the patch below copies this.FLocator, so it must
        /// already hold the new value.
        /// </summary>
        protected internal override void SetFromId_cache(Eco.DataRepresentation.ObjectId Id, TBoldObject OwningObject)
        {
            base.SetFromId_cache(Id, OwningObject);
            TBoldLinkObjectSingleLinkController otherController = this.OtherLinkController(OwningObject);
            // When the other role reference has no target yet, there is no far end to update, and
            // the method ends after the base call.
            if (otherController.FLocator != null)
            {
                TBoldAbstractController otherEndController;
                TBoldIndirectMultiLinkController multiLink;
                int index;
                TBoldIndirectSingleLinkController singleLink;
                TBoldObject otherEndObject;
                // Looks up, from the other reference's target, the controller whose link lists
                // lead back to this link object; otherEndObject is not used in this method.
                otherEndController = otherController.GetOtherEndController_cache(otherController.FLocator, OwningObject, out otherEndObject);
                if (otherEndController is TBoldIndirectMultiLinkController)
                {
                    multiLink = (TBoldIndirectMultiLinkController)otherEndController;
                    // Worked case: with LinkLocatorList [A, B] and this link object at B, index is
                    // 1. OtherEndLocatorList()[1] is set to FLocator only if it is null, so an
                    // entry that is already filled is kept, and a link object missing from the
                    // list (index -1) is skipped.
                    index = multiLink.LinkLocatorList().IndexOf(OwningObject.BoldObjectLocator);
                    if ((index >= 0) && (multiLink.OtherEndLocatorList()[index] == null))
                    {
                        multiLink.OtherEndLocatorList()[index] = this.FLocator;
                    }
                }
                else if (otherEndController is TBoldIndirectSingleLinkController)
                {
                    singleLink = (TBoldIndirectSingleLinkController)otherEndController;
                    // Casting to object makes both tests reference comparisons. The far single
                    // link is filled only when it points at this very link object and has no
                    // other-end locator yet.
                    if (((object)singleLink.FLinkLocator == (object)OwningObject.BoldObjectLocator) && ((object)singleLink.FOtherEndLocator == null))
                    {
                        singleLink.FOtherEndLocator = this.FLocator;
                    }
                }
                else
                {
                    // Any other controller type ends the method with an EcoException carrying the
                    // names of this controller type and the unexpected one.
                    string message = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sUnexpectedControllerType");
                    object[] args = new object[2];
                    args[0] = this.GetType().Name;
                    args[1] = otherEndController.GetType().Name;
                    throw new EcoException(message, args, default(EcoExceptionFlags));
                }
            }
        }


        /// <summary>
        /// Same patch as SetFromId_cache, but it looks up the far end with GetOtherEndController,
        /// and when that returns null the far end is left alone.
        /// </summary>
        protected internal override void SetFromId(Eco.DataRepresentation.ObjectId Id, TBoldDomainElementProxyMode Mode, TBoldObject OwningObject)
        {
            base.SetFromId(Id, Mode, OwningObject);
            TBoldLinkObjectSingleLinkController otherController = this.OtherLinkController(OwningObject);
            if (otherController.FLocator != null)
            {
                TBoldAbstractController otherEndController;
                TBoldIndirectMultiLinkController multiLink;
                int index;
                TBoldIndirectSingleLinkController singleLink;
                TBoldObject otherEndObject;
                otherEndController = otherController.GetOtherEndController(otherController.FLocator, OwningObject, out otherEndObject);
                if (otherEndController != null)
                {
                    if (otherEndController is TBoldIndirectMultiLinkController)
                    {
                        multiLink = (TBoldIndirectMultiLinkController)otherEndController;
                        index = multiLink.LinkLocatorList().IndexOf(OwningObject.BoldObjectLocator);
                        if ((index >= 0) && (multiLink.OtherEndLocatorList()[index] == null))
                        {
                            multiLink.OtherEndLocatorList()[index] = this.FLocator;
                        }
                    }
                    else if (otherEndController is TBoldIndirectSingleLinkController)
                    {
                        singleLink = (TBoldIndirectSingleLinkController)otherEndController;
                        if (((object)singleLink.FLinkLocator == (object)OwningObject.BoldObjectLocator) && ((object)singleLink.FOtherEndLocator == null))
                        {
                            singleLink.FOtherEndLocator = this.FLocator;
                        }
                    }
                    else
                    {
                        string message = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sUnexpectedControllerType");
                        object[] args = new object[2];
                        args[0] = this.GetType().Name;
                        args[1] = otherEndController.GetType().Name;
                        throw new EcoException(message, args, default(EcoExceptionFlags));
                    }
                }
            }
        }


        /// <summary>
        /// Both locators are read before the base call, because the base call replaces FLocator,
        /// and the old value is what the far end has to remove.
        /// </summary>
        public override void SetLocator_fcache(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            TBoldAbstractController otherEndController;
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal otherLocator = this.OtherLinkController(OwningObject).FLocator;
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal oldLocator = this.FLocator;
            base.SetLocator_fcache(NewLocator, OwningObject);
            if (otherLocator != null)
            {
                TBoldObject otherEndObject;
                otherEndController = this.OtherLinkController(OwningObject).GetOtherEndController_cache(otherLocator, OwningObject, out otherEndObject);
                // A new target is added to the far end's indirect lists; clearing the reference
                // (NewLocator null) removes the old target instead. Nothing happens when the other
                // role reference has no target.
                if (NewLocator != null)
                {
                    otherEndController.AdjustIndirectAdd(NewLocator, otherEndObject);
                }
                else
                {
                    otherEndController.AdjustIndirectRemove(oldLocator, otherEndObject);
                }
            }
        }


        /// <summary>
        /// Repeats the SetFromId_cache patch after the base call sets both values, so the far end's
        /// empty slot for this link object is filled on this path too.
        /// </summary>
        public override void SetCurrentAndFetchedValue(object value, TBoldObject OwningObject)
        {
            base.SetCurrentAndFetchedValue(value, OwningObject);
            TBoldLinkObjectSingleLinkController otherController = this.OtherLinkController(OwningObject);
            if (otherController.FLocator != null)
            {
                TBoldAbstractController otherEndController;
                TBoldIndirectMultiLinkController multiLink;
                int index;
                TBoldIndirectSingleLinkController singleLink;
                TBoldObject otherEndObject;
                // Uses the cache-form lookup, as SetFromId_cache does, and has no null check on
                // its result.
                otherEndController = otherController.GetOtherEndController_cache(otherController.FLocator, OwningObject, out otherEndObject);
                if (otherEndController is TBoldIndirectMultiLinkController)
                {
                    multiLink = (TBoldIndirectMultiLinkController)otherEndController;
                    index = multiLink.LinkLocatorList().IndexOf(OwningObject.BoldObjectLocator);
                    if ((index >= 0) && (multiLink.OtherEndLocatorList()[index] == null))
                    {
                        multiLink.OtherEndLocatorList()[index] = this.FLocator;
                    }
                }
                else if (otherEndController is TBoldIndirectSingleLinkController)
                {
                    singleLink = (TBoldIndirectSingleLinkController)otherEndController;
                    if (((object)singleLink.FLinkLocator == (object)OwningObject.BoldObjectLocator) && ((object)singleLink.FOtherEndLocator == null))
                    {
                        singleLink.FOtherEndLocator = this.FLocator;
                    }
                }
                else
                {
                    string message = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sUnexpectedControllerType");
                    object[] args = new object[2];
                    args[0] = this.GetType().Name;
                    args[1] = otherEndController.GetType().Name;
                    throw new EcoException(message, args, default(EcoExceptionFlags));
                }
            }
        }


        /// <summary>
        /// Runs the BoldLinks unit's type initializer before this class is used;
        /// RunClassConstructor does nothing if it has already run.
        /// </summary>
        static TBoldLinkObjectSingleLinkController()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldLinks).TypeHandle);
        }


        public TBoldLinkObjectSingleLinkController(TBoldObjectReference Owner) : base(Owner)
        {
        }


        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class LinkObjectSingleLinkControllerFactory : TBoldDirectSingleLinkController.SingleLinkControllerFactory
        {
            /// <summary>
            /// Shared factory that hides the single-link factory's Instance; it is created in the
            /// static constructor below.
            /// </summary>
            public static new LinkObjectSingleLinkControllerFactory Instance;

            /// <summary>
            /// FClassParent chains this factory to the direct single-link controller factory.
            /// </summary>
            public LinkObjectSingleLinkControllerFactory()
            {
                FInstanceTypeHandle = typeof(TBoldLinkObjectSingleLinkController).TypeHandle;
                FClassParent = TBoldDirectSingleLinkController.SingleLinkControllerFactory.Instance;
            }


            /// <summary>
            /// Creates Instance first, then runs the controller's type initializer, which in turn
            /// runs the BoldLinks one.
            /// </summary>
            static LinkObjectSingleLinkControllerFactory()
            {
                TBoldLinkObjectSingleLinkController.LinkObjectSingleLinkControllerFactory.Instance = new TBoldLinkObjectSingleLinkController.LinkObjectSingleLinkControllerFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBoldLinkObjectSingleLinkController).TypeHandle);
            }


            /// <summary>
            /// Builds a controller for the given reference; the reference goes straight to the base
            /// constructor.
            /// </summary>
            public override object Create(TBoldObjectReference Owner)
            {
                return new TBoldLinkObjectSingleLinkController(Owner);
            }
        }
    }
}
