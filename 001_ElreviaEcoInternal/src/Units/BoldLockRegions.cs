/*
 * Provides lock-region byte constants, a debug log handler, two counters and a helper that fetches
 * the object list on one end of an association. The static constructor clears the handler and sets
 * both counters to -1. It then forces the type initializers of its dependencies in the listed
 * order and calls the empty initialization method. GetAssociatedObjects forwards its arguments
 * unchanged to GetAssociatedObjectList, so both return the same list and subscribe the same way.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    public sealed class BoldLockRegions
    {
        public const byte breNone = 0;
        public const byte breParentsChanged = 1;
        public const byte breSubregionsChanged = 2;
        public static TBoldLogHandler BoldRegionExpansionDebugLogHandler;
        /// <summary>
        /// The position of the sequence-number index in an ordered region lookup (set by the first
        /// lookup made).
        /// </summary>
        public static int IndexSeqNum = -1;
        /// <summary>
        /// Both counters start at -1, set in the static constructor. IndexSeqNum gets its -1 from a
        /// field initializer, which C# runs before the static constructor body.
        /// </summary>
        internal static int lockRegionLevel;
        internal static int lockRegionSerial;
        /// <summary>
        /// Returns null when the object's class neither is nor inherits from the class that owns
        /// the association end, and subscribes nothing in that case. Otherwise it returns the value
        /// of the property for that end as a list.
        /// </summary>
        internal static Eco.ObjectRepresentation.IObjectList GetAssociatedObjectList(Eco.ObjectRepresentation.IObject obj, Eco.UmlRt.IAssociationEnd associationEnd, Eco.Subscription.ISubscriber subscriber)
        {
            Eco.ObjectRepresentation.IObjectList result;
            if (((Eco.UmlRt.IEcoClassifier)((Eco.ObjectRepresentation.IObjectContainer)obj).UmlClass.EcoClass).IsA(((Eco.UmlRt.IFeature)associationEnd).Owner))
            {
                Eco.ObjectRepresentation.IProperty property = ((Eco.ObjectRepresentation.IFeatured)obj).Properties[(Eco.UmlRt.IStructuralFeature)associationEnd];
                // The explicit cast throws InvalidCastException if the returned collection does
                // not implement IObjectList.
                result = (Eco.ObjectRepresentation.IObjectList)(object)((Eco.ObjectRepresentation.IElement)property).GetAsCollection();
                // A null subscriber only skips the subscription; the list is still returned.
                if ((object)subscriber != null)
                {
                    ((Eco.ObjectRepresentation.IElement)property).SubscribeToValue(subscriber);
                }
            }
            else
            {
                result = null;
            }
            return result;
        }
        internal static Eco.ObjectRepresentation.IObjectList GetAssociatedObjects(Eco.ObjectRepresentation.IObject obj, Eco.UmlRt.IAssociationEnd associationEnd, Eco.Subscription.ISubscriber subscriber)
        {
            return GetAssociatedObjectList(obj, associationEnd, subscriber);
        }
        public static void InitializeLockRegions()
        {
        }
        static BoldLockRegions()
        {
            BoldRegionExpansionDebugLogHandler = null;
            lockRegionLevel = -1;
            lockRegionSerial = -1;
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSystem).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldDefs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldRegionDefinitions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldLogHandler).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldIndexableList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldIndex).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldValueInterfaces).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldHashIndexes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BORepresentationConst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoldSystemRT).TypeHandle);
            InitializeLockRegions();
        }
    }
}
