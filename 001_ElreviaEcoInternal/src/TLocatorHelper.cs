/*
 * Static helpers over cache locators: they map a locator to its object, object id, exact class
 * type and owning system, keep a sparse per-locator list of embedded single links, and create
 * locators that register themselves with a system. EmbeddedSingleLinksFromObject copies qualifying
 * transient single links from a loaded object into its locator's list.
 * FreeEmbeddedSingleLinksOfOtherEnd clears the slots that point back from linked objects.
 * EmbeddedSingleLinksToObject writes held links into the object's members and then drops the list.
 * All writes to the list go through SetEmbeddedSingleLinks, which pads with nulls on growth and
 * trims trailing nulls when a slot is cleared.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Eco.Cache;
using Eco.DataRepresentation;
using Eco.UmlRt;
using Eco.Internal.Units;

namespace Eco.Internal
{
    [TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public partial class TLocatorHelper
	{
		/// <summary>
		/// An index at or past the end reads as null, just like an empty slot. This is how slots
		/// trimmed away by SetEmbeddedSingleLinks still read as empty.
		/// </summary>
		public static Eco.Internal.CoreGate.IDefaultCacheLocatorInternal GetEmbeddedSingleLinks(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator, int EmbeddedIndex)
		{
			Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Result;
            if ((Locator.EmbeddedSingleLinks != null) && (EmbeddedIndex < Locator.EmbeddedSingleLinks.Count))
                Result = (Locator.EmbeddedSingleLinks[EmbeddedIndex] as Eco.Internal.CoreGate.IDefaultCacheLocatorInternal);
			else
				Result = null;
			return Result;
            
        }
		
		public static void SetEmbeddedSingleLinks(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator, int EmbeddedIndex, [In] Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Value)
		{
            System.Collections.ArrayList DLocalEmbeddedLinks;
            int i;
            if (Locator.EmbeddedSingleLinks == null)
                Locator.EmbeddedSingleLinks = new System.Collections.ArrayList(EmbeddedIndex + 1);
            DLocalEmbeddedLinks = Locator.EmbeddedSingleLinks;
            // Pads with nulls so the target slot exists. For example, index 3 on a new list adds
            // four nulls and then overwrites slot 3, giving a count of 4.
            while (EmbeddedIndex >= DLocalEmbeddedLinks.Count)
                DLocalEmbeddedLinks.Add(null);
            DLocalEmbeddedLinks[EmbeddedIndex] = Value;
            if (Value == null)
            {
                // Clearing a slot walks back over trailing nulls. With slots [A, null, null, null]
                // and slot 3 set to null, i stops at 1, so three entries are removed. If every
                // slot is null, i reaches 0 and the list itself is dropped.
                i = DLocalEmbeddedLinks.Count;
                while ((i > 0) && (DLocalEmbeddedLinks[i - 1] == null))
                    --i;
                if (i == 0)
                    Locator.EmbeddedSingleLinks = null;
                else if (i != DLocalEmbeddedLinks.Count)
                {
                    DLocalEmbeddedLinks.RemoveRange(i, DLocalEmbeddedLinks.Count - i);
                    // Shrinks the capacity to the trimmed count, so a cleared list does not keep
                    // its former size.
                    DLocalEmbeddedLinks.Capacity = DLocalEmbeddedLinks.Count;
                }
            }
		}

		public static bool GetObjectIsPersistent(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator)
        {
			// A locator with no object attached counts as persistent; only a loaded object is
			// asked.
			return ((GetBoldObject(Locator) == null) || GetBoldObject(Locator).BoldPersistent);
        }
		
		public static TBoldClassTypeInfo GetExactBoldType(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator)
        {
            // The id's ClassId is used as an index into the system's top-sorted class list.
            // CreateWithClassId stores its TopSortedIndex in that position.
            return GetBoldSystem(Locator).BoldSystemTypeInfo.TopSortedClasses[GetBoldObjectId(Locator).ClassId];
        }

        public static TBoldSystem GetBoldSystem(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator)
        {
			// The cast throws if the locator's system is not a TBoldSystem.
			return (TBoldSystem)Locator.System;
        }
		
		public static Eco.DataRepresentation.ObjectId GetBoldObjectId(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator)
		{
            Eco.DataRepresentation.ObjectId Result;
#pragma warning disable IDE0004
            Result = (Eco.DataRepresentation.ObjectId)Locator.ObjectId;
#pragma warning restore IDE0004

            return Result;
		}
		
		public static TBoldObject GetBoldObject(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator)
        {
#pragma warning disable IDE0004
            TBoldObject Result = (TBoldObject)Locator.Object_;
#pragma warning restore IDE0004

            return Result;
        }

        public static void UnloadBoldObject(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator)
        {
            TBoldObject Obj = GetBoldObject(Locator);
            if (Obj != null)
            {
                int i;
                TBoldClassTypeInfo TypeInfo = GetExactBoldType(Locator);
                // The dirty check comes before any member is touched, so a refused unload leaves
                // every member state unchanged.
                if (!Obj.CanUnload())
                    throw new InvalidOperationException(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sObjectIsDirty"));
                // Every member is reset to psInvalid so that it is treated as not loaded and is
                // read again on next access.
                for (i = 0; i <= TypeInfo.AllMembers.Count - 1; i++)
                    Obj.get_BoldMembers(i).SetBoldPersistenceState(Obj, PersistenceState.psInvalid);
            }
        }
		
		/// <summary>
		/// Reuses the attached object when there is one. Otherwise it rebuilds one from the exact
		/// class type given by the locator's id.
		/// </summary>
		public static TBoldObject GetEnsuredBoldObjectWithoutFetching(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator)
        {
			TBoldObject Result;
            if (GetBoldObject(Locator) != null)
                Result = GetBoldObject(Locator);
            else
            {
                Result = TBoldObject.ReCreateByTypeInfo(GetExactBoldType(Locator), Locator);
            }
            return Result;
        }
		
		public static Eco.Internal.CoreGate.IDefaultCacheLocatorInternal AtTime(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator, int Time)
		{
            Eco.DataRepresentation.ObjectId DId;
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal RTLocator;

			// A matching timestamp returns the same locator. For example, with id timestamp 5,
			// Time 5 gives back Locator, while Time 7 looks up a clone of the id stamped 7 in the
			// system. Ids that are not DefaultId give null.
			if (Time == GetBoldObjectId(Locator).Timestamp)
                RTLocator = Locator;
            else if (GetBoldObjectId(Locator) is Eco.DataRepresentation.DefaultId)
            {
                DId = ((Eco.DataRepresentation.DefaultId)GetBoldObjectId(Locator)).CloneWithTimestamp(Time);
                // The system's indexer resolves the timestamped id to a locator.
                RTLocator = GetBoldSystem(Locator)[DId];
            }
            else
                RTLocator = null;
            return RTLocator;
            
		}

        
        public static void FreeEmbeddedSingleLinksOfOtherEnd(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator)
		{
            int i, j;
            TBoldObject Obj = GetBoldObject(Locator);
            TBoldObjectReference SingleLink;
            TBoldObjectList Multilink;
            // Visits role members of normal association-end kind whose Obj[i] flag is set and
            // whose state is transient; other members are skipped.
            for (i = 0; i <= ((TBoldMetaElementList)Obj.BoldClassTypeInfo.AllMembers).Count - 1; i++)
            {
                if (Obj.BoldClassTypeInfo.AllMembers[i].IsRole && ((TBoldRoleRTInfo)(Obj.BoldClassTypeInfo.AllMembers[i])).AssociationEndKind == AssociationEndKind.Normal && (Obj[i] && Obj.get_BoldMembers(i).GetBoldPersistenceState(Obj) == PersistenceState.psTransient))
                {
                    if (Obj.get_BoldMembers(i) is TBoldObjectReference)
                    {
                        SingleLink = Obj.get_BoldMembers(i) as TBoldObjectReference;
                        // The linked object may hold an embedded link back to this object at the
                        // other end's EmbeddedLinkIndex. That slot is cleared through
                        // SetEmbeddedSingleLinks, so its list is trimmed or dropped.
                        if ((SingleLink.GetLocator(Obj) != null) && (SingleLink.GetLocator(Obj).EmbeddedSingleLinks != null))
                            TLocatorHelper.SetEmbeddedSingleLinks(SingleLink.GetLocator(Obj), SingleLink.BoldRoleRTInfo.RoleRTInfoOfOtherEnd.EmbeddedLinkIndex, null);
                    }
                    else
                    {
                        Multilink = (TBoldObjectList)Obj.get_BoldMembers(i);
                        // For a multi link, each element's locator gets its back-pointing slot
                        // cleared. Elements without a list are skipped.
                        for (j = 0; j <= Multilink.GetCount(Obj) - 1; j++)
                        {
                            if (Multilink.GetLocator(Obj, j).EmbeddedSingleLinks != null)
                                TLocatorHelper.SetEmbeddedSingleLinks(Multilink.GetLocator(Obj, j), Multilink.BoldRoleRTInfo.RoleRTInfoOfOtherEnd.EmbeddedLinkIndex, null);
                        }
                    }
                }
            }
        }
		
		public static void EmbeddedSingleLinksFromObject(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator)
		{
            int i, EmbeddedIndex;
            TBoldRoleRTInfo RoleRTInfo;
            TBoldObjectReference ObjectReference;
            TBoldObject Obj = GetBoldObject(Locator);
            for (i = 0; i <= ((TBoldMetaElementList)Obj.BoldClassTypeInfo.AllMembers).Count - 1; i++)
            {
                RoleRTInfo = (Obj.BoldClassTypeInfo.AllMembers[i] as TBoldRoleRTInfo);
                // Only single-multiplicity roles stored in the object, with their Obj[i] flag set,
                // are candidates for embedding.
                if ((RoleRTInfo != null) && ((IStructuralFeature)RoleRTInfo).Multiplicity.IsSingle)
					if (((TBoldMemberRTInfo)RoleRTInfo).IsStoredInObject && Obj[i])
					{// embedded link
						EmbeddedIndex = RoleRTInfo.EmbeddedLinkIndex;
						ObjectReference = (Obj.get_BoldMembers(i) as TBoldObjectReference);
						// The link is copied only when it is transient, the role has another end
						// (IndexOfOtherEnd is not -1), the target locator has a loaded object, and
						// that object has its other-end flag set.
						if ((ObjectReference.GetBoldPersistenceState(Obj) == PersistenceState.psTransient) && (RoleRTInfo.IndexOfOtherEnd != -1) && (ObjectReference.GetLocator(Obj) != null) && (TLocatorHelper.GetBoldObject(ObjectReference.GetLocator(Obj)) != null) && (TLocatorHelper.GetBoldObject(ObjectReference.GetLocator(Obj))[RoleRTInfo.IndexOfOtherEnd]))
								// OBS! Otherwise if we don't store that end, it's taken from db store.
                            TLocatorHelper.SetEmbeddedSingleLinks(Locator, EmbeddedIndex, ObjectReference.GetLocator(Obj));
					}
            }
        }
		
		public static void EmbeddedSingleLinksToObject(Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Locator)
		{
            if (Locator.EmbeddedSingleLinks != null)
            {
                int i, EmbeddedIndex;
                TBoldRoleRTInfo RoleRTInfo;
                TBoldObjectReference ObjectReference;
                TBoldObject Obj = GetBoldObject(Locator);

                for (i = 0; i <= ((TBoldMetaElementList)Obj.BoldClassTypeInfo.AllMembers).Count - 1; i++)
                {
                    RoleRTInfo = (Obj.BoldClassTypeInfo.AllMembers[i] as TBoldRoleRTInfo);
                    // Handles each single, stored-in-object role that has a non-null embedded
                    // slot. Roles without a slot keep their current member value.
                    if (((RoleRTInfo != null) && ((IStructuralFeature)RoleRTInfo).Multiplicity.IsSingle) && ((TBoldMemberRTInfo)RoleRTInfo).IsStoredInObject && (TLocatorHelper.GetEmbeddedSingleLinks(Locator, RoleRTInfo.EmbeddedLinkIndex) != null))
                    {
                        EmbeddedIndex = RoleRTInfo.EmbeddedLinkIndex;
                        ObjectReference = (Obj.get_BoldMembers(i) as TBoldObjectReference);
                        // The member's boxed content is set, in internal-initialize proxy mode, to
                        // a SingleAssociationEnd built from the linked locator's object id and -1.
                        Obj.get_BoldMemberIValue(i, TBoldDomainElementProxyMode.bdepInternalInitialize).BoxedContent = new SingleAssociationEnd(TLocatorHelper.GetBoldObjectId(TLocatorHelper.GetEmbeddedSingleLinks(Locator, EmbeddedIndex)), -1);
                        // Marks the reference as holding old values after its content has been
                        // replaced.
                        ObjectReference.HasOldValues = true;
                    }
                }
                // The list is dropped once written back, so a second call finds nothing and does
                // nothing.
                Locator.EmbeddedSingleLinks = null;
            }
        }
		
		public static Eco.Internal.CoreGate.IDefaultCacheLocatorInternal CreateWithClassId(TBoldSystem BoldSystem, int TopSortedIndex)
		{
            // The new locator is wired to the system and an internal id before it is added to the
            // system's locator collection.
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Result = BoldSystem.LocatorFactory.CreateLocator();

            Result.System = BoldSystem;
            // Uses the current counter before incrementing it. With NextInternalId 10, the id is
            // (10, TopSortedIndex) and the counter becomes 11, so locators created here get
            // distinct internal numbers.
            Result.ObjectId = new Eco.DataRepresentation.InternalObjectId(BoldSystem.NextInternalId, TopSortedIndex);

            BoldSystem.NextInternalId++;
            BoldSystem.Locators.Add(Result);

			return Result;
        }
		
        public static Eco.Internal.CoreGate.IDefaultCacheLocatorInternal CreateWithObjectId(TBoldSystem BoldSystem, Eco.DataRepresentation.ObjectId BoldObjectID)
		{
            // Unlike CreateWithClassId, this uses the caller's id as given and leaves
            // NextInternalId unchanged.
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Result = BoldSystem.LocatorFactory.CreateLocator();

            Result.System = BoldSystem;
            Result.ObjectId = BoldObjectID;

            BoldSystem.Locators.Add(Result);

			return Result;
        }

				//* Auto generated part of TLocatorHelper follows */
		
		/// <summary>
		/// Auto generated method call to TObject.Free
		/// </summary>
		public void Free()
		{
			// Instance wrappers pass this to TObjectHelper.
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// Auto generated method call to TObject.ClassType
		/// </summary>
		public DelphiClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Auto generated method static call to TObject.ClassName
		/// </summary>
		public static string ClassName(LocatorHelperClass Self)
		{
			// Static wrappers cast the class reference to DelphiClassRef before delegating to
			// TObjectHelper.
			return TObjectHelper.ClassName((DelphiClassRef)Self);
		}
		
		/// <summary>
		/// Auto generated method static call to TObject.ClassNameIs
		/// </summary>
		public static bool ClassNameIs(LocatorHelperClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((DelphiClassRef)Self, Name);
		}
		
		/// <summary>
		/// Auto generated method static call to TObject.ClassParent
		/// </summary>
		public static DelphiClassRef ClassParent(LocatorHelperClass Self)
		{
			return TObjectHelper.ClassParent((DelphiClassRef)Self);
		}
		
		/// <summary>
		/// Auto generated method static call to TObject.ClassInfo
		/// </summary>
		public static Type ClassInfo(LocatorHelperClass Self)
		{
			return TObjectHelper.ClassInfo((DelphiClassRef)Self);
		}
		
		/// <summary>
		/// Auto generated method static call to TObject.InheritsFrom
		/// </summary>
		public static bool InheritsFrom(LocatorHelperClass Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((DelphiClassRef)Self, AClass);
		}
		
		/// <summary>
		/// Auto generated method static call to TObject.MethodAddress
		/// </summary>
		public static MemberInfo MethodAddress(LocatorHelperClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((DelphiClassRef)Self, AName);
		}
		
		/// <summary>
		/// Auto generated method static call to TObject.MethodName
		/// </summary>
		public static string MethodName(LocatorHelperClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((DelphiClassRef)Self, ACode);
		}
		
		/// <summary>
		/// Auto generated method call to TObject.FieldAddress
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Auto generated method call to TObject.Dispatch
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TLocatorHelper()
		{
			// Forces the BoldSystem unit's class constructor to run before any member of this
			// class is used.
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
		}
	}
}
