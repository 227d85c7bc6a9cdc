/*
 * Computes optimistic-locking data for a save. For each object being written, it records in the
 * precondition's datablock the old or current member values, timestamps and referenced objects
 * that the store must still match. When the system has a region factory, it also gathers the
 * regions touched by the objects and their changed references, expands them, and locks the members
 * of every region element. EnsureEnclosure uses the same region collection and expansion to check,
 * or add to, a list of objects that must be saved together. Loops use a count-minus-one check,
 * raise the limit by one, then run a do-while, so empty lists and memberless objects skip their
 * bodies.
 */
using System;
using System.Collections;
using Eco.Internal.CoreGate;
using Eco.Internal.Units;
using Eco.ObjectRepresentation;
using Elrevia.Delphi;

using IDataDefaultCacheLocatorInternal = Eco.Internal.CoreGate.IDefaultCacheLocatorInternal;

namespace Eco.Internal
{
    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldOptimisticLockingSupport")]
    public class TBoldOptimisticLockHandler : TBoldAbstractOptimisticLockHandler {
        /// <summary>
        /// Picks the single referenced id from an old association-end value: Id for a direct single
        /// end, Id2 for an indirect single end, and null for any other kind. AddOppositeRegions
        /// then treats null as nothing to add.
        /// </summary>
        internal global::Eco.DataRepresentation.ObjectId GetOldAssociationEndId(global::Eco.DataRepresentation.AssociationEnd associationEnd)
        {
            global::Eco.DataRepresentation.ObjectId id = null;
            if (associationEnd is global::Eco.DataRepresentation.SingleAssociationEnd)
            {
                id = ((global::Eco.DataRepresentation.SingleAssociationEnd)associationEnd).Id;
            }
            else if (associationEnd is global::Eco.DataRepresentation.IndirectSingleAssociationEnd)
            {
                id = ((global::Eco.DataRepresentation.IndirectSingleAssociationEnd)associationEnd).Id2;
            }
            return id;
        }
        
        /// <summary>
        /// Adds the regions of the opposite side of a link. For a main end, the opposite member is
        /// found through the opposite end's main association end index; otherwise it is found
        /// through the opposite end's own index. Regions are added only when the id is non-null,
        /// resolves to an object, and that member's persistence state is not Invalid.
        /// </summary>
        internal void AddOppositeRegions(global::Eco.DataRepresentation.ObjectId id, TBoldRegionLookup lookup, global::Eco.UmlRt.IAssociationEnd associationEnd)
        {
            if (id != null)
            {
                TBoldObject opposite = TLocatorHelper.GetBoldObject(BoldSystem[id]);
                if (opposite != null)
                {
                    TBoldMember member;
                    if (associationEnd.AssociationEndKind == global::Eco.UmlRt.AssociationEndKind.aekMain)
                    {
                        member = opposite.get_BoldMembers(associationEnd.OppositeEnd.EcoAssociationEnd.MainAssociationEnd.EcoAssociationEnd.IndexInAllStructuralFeatures);
                    }
                    else
                    {
                        member = opposite.get_BoldMembers(associationEnd.OppositeEnd.EcoAssociationEnd.IndexInAllStructuralFeatures);
                    }
                    if (member.GetBoldPersistenceState(opposite) != global::Eco.Cache.PersistenceState.Invalid)
                    {
                        AddMemberRegions(opposite, associationEnd.OppositeEnd, lookup);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gathers regions reached through changed single-valued links. For each dirty single
        /// association reference, both the previous target (from its old value) and the current
        /// target contribute the regions of their opposite member. A link moved from A to B
        /// therefore locks regions on both A and B.
        /// </summary>
        internal void CollectReferenceRegions(global::Eco.ObjectRepresentation.IObjectList objects, TBoldRegionLookup lookup)
        {
            int firstObject = 0;
            TBoldObject boldObject;
            int memberIndex;
            int memberLimit;
            TBoldMember member;
            int objectIndex;
            TBoldObjectReference reference;
            global::Eco.DataRepresentation.ObjectId oldId;
            // A Count of 0 gives a limit of -1, which fails the check and skips the loop.
            // Otherwise the limit is raised to Count, so the do-while stops after the last index.
            int objectLimit = ((global::Eco.ObjectRepresentation.IObjectContainer)objects).Count - 1;
            objectIndex = firstObject;
            if (objectLimit >= objectIndex)
            {
                objectLimit++;
                do
                {
                    boldObject = TLocatorHelper.GetBoldObject((IDataDefaultCacheLocatorInternal)BoldSystem.ObjectRepresentationProvider.LocatorForIObject(objects[objectIndex]));
                    {
                        int firstMember = 0;
                        memberLimit = boldObject.BoldMemberCount - 1;
                        memberIndex = firstMember;
                        if (memberLimit >= memberIndex)
                        {
                            memberLimit++;
                            do
                            {
                                // Only indices for which the object's boolean indexer is true are
                                // read through get_BoldMembers.
                                if (boldObject[memberIndex])
                                {
                                    member = boldObject.get_BoldMembers(memberIndex);
                                    // The IsSingle, dirty and TBoldObjectReference tests together
                                    // limit this to changed single-valued association members;
                                    // multi-valued links and attributes are skipped.
                                    if ((member.StructuralFeature).FeatureType == global::Eco.UmlRt.FeatureType.ftAssociation && member.StructuralFeature.Multiplicity.IsSingle && (bool)member.GetBoldDirty(boldObject) && member is TBoldObjectReference)
                                    {
                                        reference = (TBoldObjectReference)member;
                                        // The old target is taken only when an old value was
                                        // recorded, and the current target only when a locator is
                                        // set. Clearing a link therefore still locks the previous
                                        // target's side.
                                        if (reference.GetHasOldValue(boldObject))
                                        {
                                            oldId = GetOldAssociationEndId((global::Eco.DataRepresentation.AssociationEnd)reference.GetOldBoxedValue(boldObject));
                                            AddOppositeRegions(oldId, lookup, reference.AssociationEnd);
                                        }
                                        if (reference.GetLocator(boldObject) != null)
                                        {
                                            AddOppositeRegions(TLocatorHelper.GetBoldObjectId(reference.GetLocator(boldObject)), lookup, reference.AssociationEnd);
                                        }
                                    }
                                }
                                memberIndex++;
                            }
                            while (memberIndex != memberLimit);
                        }
                    }
                    objectIndex++;
                }
                while (objectIndex != objectLimit);
            }
        }
        
        /// <summary>
        /// Writes per-object lock data into the precondition's datablock. New objects get no member
        /// or timestamp entries; only their references to existing objects are recorded. For each
        /// existing object with locking enabled, every feature that can hold an old value may add a
        /// member value. Single main association ends only ensure an entry, stored single links may
        /// record the opposite's old back-reference, and timestamp mode adds the timestamp.
        /// </summary>
        internal void WriteOptimisticLockData(global::Eco.ObjectRepresentation.IObjectList objects, global::Eco.Persistence.OptimisticLockingPrecondition precondition)
        {
            int firstObject = 0;
            TBoldObject boldObject;
            int memberIndex;
            int memberLimit;
            object value;
            int objectIndex;
            global::Eco.DataRepresentation.ObjectContents oppositeContents;
            global::Eco.DataRepresentation.ObjectContents contents;
            global::Eco.DataRepresentation.ObjectContents oldContents;
            global::Eco.DataRepresentation.ObjectId id;
            global::Eco.UmlRt.OptimisticLockingMode lockingMode;
            global::Eco.UmlRt.IStructuralFeature feature;
            global::Eco.UmlRt.IAssociationEnd associationEnd;
            TBoldObject opposite;
            TBoldObjectReference reference;
            int objectLimit = ((global::Eco.ObjectRepresentation.IObjectContainer)objects).Count - 1;
            objectIndex = firstObject;
            if (objectLimit >= objectIndex)
            {
                objectLimit++;
                do
                {
                    boldObject = TLocatorHelper.GetBoldObject((IDataDefaultCacheLocatorInternal)BoldSystem.ObjectRepresentationProvider.LocatorForIObject(objects[objectIndex]));
                    lockingMode = boldObject.BoldClassTypeInfo.OptimisticLocking;
                    // contents is reset for each object and created lazily, so an object gets an
                    // entry only when something is written or ensured for it.
                    contents = (global::Eco.DataRepresentation.ObjectContents)null;
                    id = TLocatorHelper.GetBoldObjectId(boldObject.BoldObjectLocator);
                    // oldContents holds the values recorded before modification for this id. It
                    // may be null when none were recorded, in which case only current values can
                    // be used below.
                    oldContents = OldValues.GetObjectContents(id);
                    {
                        int firstMember = 0;
                        memberLimit = boldObject.BoldMemberCount - 1;
                        memberIndex = firstMember;
                        if (memberLimit >= memberIndex)
                        {
                            memberLimit++;
                            do
                            {
                                feature = boldObject.BoldClassTypeInfo.AllMembers[memberIndex];
                                if (feature is global::Eco.UmlRt.IAssociationEnd)
                                {
                                    associationEnd = (global::Eco.UmlRt.IAssociationEnd)feature;
                                    // This first pass runs even for new objects. A dirty,
                                    // persistent, stored-in-object single link whose current
                                    // target is not new ensures an entry for the target id, making
                                    // the target part of the precondition.
                                    if (associationEnd.Multiplicity.IsSingle && associationEnd.EcoAssociationEnd.Persistent && associationEnd.EcoAssociationEnd.IsStoredInObject && boldObject[memberIndex] && (bool)boldObject.get_BoldMembers(memberIndex).GetBoldDirty(boldObject))
                                    {
                                        reference = (TBoldObjectReference)boldObject.get_BoldMembers(memberIndex);
                                        if (reference.GetLocator(boldObject) != null && !reference.GetBoldObject(boldObject).BoldObjectIsNew)
                                        {
                                            global::Eco.DataRepresentation.ObjectId referencedId = TLocatorHelper.GetBoldObjectId(reference.GetLocator(boldObject));
                                            precondition.Datablock.GetEnsuredObjectContents(referencedId);
                                        }
                                    }
                                }
                                memberIndex++;
                            }
                            while (memberIndex != memberLimit);
                        }}
                    // Only the modified-members, all-members and timestamp modes lock member
                    // values or timestamps; other modes skip this block.
                    if (!boldObject.BoldObjectIsNew && lockingMode != global::Eco.UmlRt.OptimisticLockingMode.Off)
                    {
                        {
                            int firstLockedMember = 0;
                            int lockedMemberLimit = boldObject.BoldMemberCount - 1;
                            memberIndex = firstLockedMember;
                            if (lockedMemberLimit >= memberIndex)
                            {
                                lockedMemberLimit++;
                                do
                                {
                                    feature = boldObject.BoldClassTypeInfo.AllMembers[memberIndex];
                                    // Example for ModifiedMembers on a non-deleted object: a
                                    // changed member with a recorded old value takes that old
                                    // value. An unchanged member has no old value and stays null,
                                    // because the fallback below needs a deleted object in this
                                    // mode, so it is not locked. In AllMembers mode, that
                                    // unchanged member falls back to its current value when its
                                    // state is Current.
                                    if (feature.EcoStructuralFeature.CanHaveOldValue)
                                    {
                                        value = (object)null;
                                        if (oldContents != (global::Eco.DataRepresentation.ObjectContents)null)
                                        {
                                            // The member modes take recorded old values; in timestamp
                                            // mode only features marked for locking on delete use them.
                                            if ((lockingMode == global::Eco.UmlRt.OptimisticLockingMode.ModifiedMembers || lockingMode == global::Eco.UmlRt.OptimisticLockingMode.AllMembers) || (bool)feature.EcoStructuralFeature.EncouragesOptimisticLockingOnDeletedOnly)
                                            {
                                                if (oldContents.IsMemberAssigned(memberIndex))
                                                {
                                                    value = oldContents.GetMember(memberIndex);
                                                }
                                            }
                                        }
                                        if (value == null && boldObject[memberIndex] && boldObject.get_BoldMembers(memberIndex).GetBoldPersistenceState(boldObject) == global::Eco.Cache.PersistenceState.Current)
                                        {
                                            if (lockingMode == global::Eco.UmlRt.OptimisticLockingMode.ModifiedMembers && boldObject.BoldObjectIsDeleted || (lockingMode == global::Eco.UmlRt.OptimisticLockingMode.AllMembers || (bool)feature.EcoStructuralFeature.EncouragesOptimisticLockingOnDeletedOnly))
                                            {
                                                value = boldObject.get_BoldMemberIValue(memberIndex, TBoldDomainElementProxyMode.bdepContents).BoxedContent;
                                            }
                                        }
                                        // Features marked for locking on delete only are dropped
                                        // again when the object is not deleted, whichever branch
                                        // supplied the value.
                                        if (value != null && (bool)feature.EcoStructuralFeature.EncouragesOptimisticLockingOnDeletedOnly && !boldObject.BoldObjectIsDeleted)
                                        {
                                            value = null;
                                        }
                                        // A single main association end contributes no member
                                        // value; only the object's own entry is ensured.
                                        if (value != null && (feature.FeatureType == global::Eco.UmlRt.FeatureType.ftAssociation && feature.Multiplicity.IsSingle && ((global::Eco.UmlRt.IAssociationEnd)feature).AssociationEndKind == global::Eco.UmlRt.AssociationEndKind.aekMain))
                                        {
                                            contents = precondition.Datablock.GetEnsuredObjectContents(id);
                                            value = null;
                                        }
                                        // The first write for an object creates its entry; later
                                        // members reuse contents.
                                        if (!boldObject.BoldObjectIsNew && value != null)
                                        {
                                            if (contents == (global::Eco.DataRepresentation.ObjectContents)null)
                                            {
                                                contents = precondition.Datablock.GetEnsuredObjectContents(id);
                                            }
                                            contents.SetMember(memberIndex, value);
                                        }
                                        // This runs regardless of the value chosen above. A dirty
                                        // Normal single link stored in this object, whose target
                                        // already exists, ensures an entry for the target. If the
                                        // target's opposite end is single, not stored in the
                                        // object and has an old value, that old back-reference is
                                        // written into the target's entry.
                                        if (feature.FeatureType == global::Eco.UmlRt.FeatureType.ftAssociation && feature.Multiplicity.IsSingle && (bool)feature.EcoStructuralFeature.IsStoredInObject)
                                        {
                                            associationEnd = (global::Eco.UmlRt.IAssociationEnd)feature;
                                            if (associationEnd.AssociationEndKind == global::Eco.UmlRt.AssociationEndKind.Normal && boldObject[memberIndex] && (bool)boldObject.get_BoldMembers(memberIndex).GetBoldDirty(boldObject))
                                            {
                                                opposite = ((TBoldObjectReference)boldObject.get_BoldMembers(memberIndex)).GetBoldObject(boldObject);
                                                if (opposite != (TBoldObject)null && !opposite.BoldObjectIsNew)
                                                {
                                                    oppositeContents = precondition.Datablock.GetEnsuredObjectContents(TLocatorHelper.GetBoldObjectId(opposite.BoldObjectLocator));
                                                    if (associationEnd.OppositeEnd.Multiplicity.IsSingle && !associationEnd.OppositeEnd.EcoAssociationEnd.IsStoredInObject && opposite.get_BoldMembers(associationEnd.OppositeEnd.EcoAssociationEnd.IndexInAllStructuralFeatures).GetHasOldValue(opposite))
                                                    {
                                                        value = opposite.get_BoldMembers(associationEnd.OppositeEnd.EcoAssociationEnd.IndexInAllStructuralFeatures).GetOldBoxedValue(opposite);
                                                        oppositeContents.SetMember(associationEnd.OppositeEnd.EcoAssociationEnd.IndexInAllStructuralFeatures, value);
                                                    }
                                                }
                                            }
                                        }}
                                    memberIndex++;
                                }
                                while (memberIndex != lockedMemberLimit);
                            }
                        }
                        // Timestamp mode records the current timestamp for an existing object,
                        // creating the entry if no member was written.
                        if (!boldObject.BoldObjectIsNew && lockingMode == global::Eco.UmlRt.OptimisticLockingMode.Timestamp)
                        {
                            if (contents == (global::Eco.DataRepresentation.ObjectContents)null)
                            {
                                contents = precondition.Datablock.GetEnsuredObjectContents(id);
                            }
                            contents.Timestamp = boldObject.get_AsIBoldObjectContents(TBoldDomainElementProxyMode.bdepContents).TimeStamp;
                        }
                    }
                    objectIndex++;
                }
                while (objectIndex != objectLimit);
            }
        }
        
        /// <summary>
        /// Adds the regions of boldObject to lookup, skipping regions whose AsString is already present so
        /// each region is kept once.
        /// </summary>
        internal void AddObjectRegions(TBoldObject boldObject, TBoldRegionLookup lookup)
        {
            int index;
            int limit;
            System.Collections.ArrayList regions = new System.Collections.ArrayList();
            BoldSystem.RegionFactory.GetRegionsForObject(boldObject, regions);
            int first = 0;
            limit = regions.Count - 1;
            index = first;
            if (limit >= index)
            {
                limit++;
                do
                {
                    TBoldRegion region = regions[index] as TBoldRegion;
                    if (lookup.FindByID(region.AsString) == null)
                    {
                        lookup.Add(regions[index]);
                    }
                    index++;
                }
                while (index != limit);
            }
        }
        
        /// <summary>
        /// Uses the same AsString deduplication as AddObjectRegions, but for the regions the
        /// factory returns for one member.
        /// </summary>
        internal void AddMemberRegions(TBoldObject boldObject, global::Eco.UmlRt.IStructuralFeature feature, TBoldRegionLookup lookup)
        {
            TBoldRegion region;
            int limit;
            int index;
            System.Collections.ArrayList regions = BoldSystem.RegionFactory.GetRegionsForMember(boldObject, feature);
            int first = 0;
            limit = regions.Count - 1;
            index = first;
            if (limit >= index)
            {
                limit++;
                do
                {
                    region = (TBoldRegion)regions[index];
                    if (lookup.FindByID(region.AsString) == null)
                    {
                        lookup.Add(region);
                    }
                    index++;
                }
                while (index != limit);
            }
        }
        
        /// <summary>
        /// Resolves each listed IObject to its TBoldObject through its locator and collects that
        /// object's dirty regions into the shared lookup.
        /// </summary>
        internal void CollectObjectListRegions(global::Eco.ObjectRepresentation.IObjectList objects, TBoldRegionLookup lookup)
        {
            int first = 0;
            int limit = ((global::Eco.ObjectRepresentation.IObjectContainer)objects).Count - 1;
            int index = first;
            if (limit >= index)
            {
                limit++;
                do
                {
                    CollectDirtyRegions(TLocatorHelper.GetBoldObject((IDataDefaultCacheLocatorInternal)BoldSystem.ObjectRepresentationProvider.LocatorForIObject(objects[index])), lookup);
                    index++;
                }
                while (index != limit);
            }
        }
        
        /// <summary>
        /// Modified (new or changed) objects and objects with a modified member contribute their
        /// object regions; the lookup's deduplication keeps repeated adds from duplicating entries.
        /// </summary>
        internal void CollectDirtyRegions(TBoldObject boldObject, TBoldRegionLookup lookup)
        {
            if (boldObject.BoldPersistenceState == global::Eco.Cache.PersistenceState.Modified)
            {
                AddObjectRegions(boldObject, lookup);
            }
            int first = 0;
            int index;
            int limit = boldObject.BoldMemberCount - 1;
            index = first;
            if (limit >= index)
            {
                limit++;
                do
                {
                    // Members are read only where the object's boolean indexer is true. A Modified
                    // member triggers the same object-level region add as a modified object.
                    if (boldObject[index])
                    {
                        TBoldMember member = boldObject.get_BoldMembers(index);
                        if (member.GetBoldPersistenceState(boldObject) == global::Eco.Cache.PersistenceState.Modified)
                        {
                            AddObjectRegions(boldObject, lookup);
                        }
                    }
                    index++;
                }
                while (index != limit);
            }
        }
        
        /// <summary>
        /// Locks each region in the lookup in traversal order, then disconnects the traverser after
        /// the loop.
        /// </summary>
        internal void LockRegions(TBoldRegionLookup lookup, global::Eco.Persistence.OptimisticLockingPrecondition precondition)
        {
            TBoldIndexableListTraverser traverser = lookup.CreateTraverser();
            while (!traverser.EndOfList)
            {
                LockRegionElements((TBoldRegion)traverser.Item, precondition);
                traverser.Next();
            }
            traverser.DisconnectTraverser();
        }
        
        /// <summary>
        /// Each existing element object gets an entry. Each listed member that can hold an old
        /// value and is not Invalid is then locked in one of three ways. A stored-in-object feature
        /// of a timestamp-mode class is locked by timestamp. Otherwise the member's old value is
        /// used, or else its current value if its state is Current. New objects, and null element
        /// or member arrays, add nothing.
        /// </summary>
        internal void LockRegionElements(TBoldRegion region, global::Eco.Persistence.OptimisticLockingPrecondition precondition)
        {
            uint featureIndex;
            TBoldObject boldObject;
            TBoldMember member;
            uint elementIndex;
            TRegionElement element;
            global::Eco.UmlRt.IStructuralFeature feature;
            global::Eco.DataRepresentation.ObjectId id;
            TRegionElement[] elements = region.GetRegionElements();
            for (elementIndex = 0; (int)elementIndex < (elements != null ? elements.Length : 0); elementIndex++)
            {
                element = elements[(int)elementIndex];
                boldObject = element.BoldObject;
                if (!boldObject.BoldObjectIsNew)
                {
                    {
                        precondition.Datablock.GetEnsuredObjectContents(TLocatorHelper.GetBoldObjectId(boldObject.BoldObjectLocator));
                    }
                }
                global::Eco.UmlRt.IStructuralFeature[] features = element.Members;
                for (featureIndex = 0; (int)featureIndex < (features != null ? features.Length : 0); featureIndex++)
                {
                    feature = features[(int)featureIndex];
                    member = boldObject.get_BoldMembers(feature.EcoStructuralFeature.IndexInAllStructuralFeatures);
                    if (!boldObject.BoldObjectIsNew && feature.EcoStructuralFeature.CanHaveOldValue && member.GetBoldPersistenceState(boldObject) != global::Eco.Cache.PersistenceState.Invalid)
                    {
                        id = TLocatorHelper.GetBoldObjectId(boldObject.BoldObjectLocator);
                        if (feature.EcoStructuralFeature.IsStoredInObject && boldObject.BoldClassTypeInfo.OptimisticLocking == global::Eco.UmlRt.OptimisticLockingMode.Timestamp)
                        {
                            precondition.Datablock.GetEnsuredObjectContents(id).Timestamp = boldObject.get_AsIBoldObjectContents(TBoldDomainElementProxyMode.bdepContents).TimeStamp;
                        }
                        else if (member.GetHasOldValue(boldObject))
                        {
                            precondition.Datablock.GetEnsuredObjectContents(id).SetMember(feature.EcoStructuralFeature.IndexInAllStructuralFeatures, member.GetOldBoxedValue(boldObject));
                        }
                        else if (member.GetBoldPersistenceState(boldObject) == global::Eco.Cache.PersistenceState.Current)
                        {
                            precondition.Datablock.GetEnsuredObjectContents(id).SetMember(feature.EcoStructuralFeature.IndexInAllStructuralFeatures, member.GetBoxedContent(boldObject));
                        }
                    }}
                features = null;
            }
            elements = null;
        }
        
        /// <summary>
        /// Order matters: reference regions and dirty regions are collected first, then expanded by
        /// ExpandRegionEnclosure, so regions added by expansion are locked too.
        /// </summary>
        internal void AddRegionLocks(global::Eco.ObjectRepresentation.IObjectList objects, global::Eco.Persistence.OptimisticLockingPrecondition precondition)
        {
            TBoldRegionLookup lookup = new TBoldRegionLookup(BoldSystem.TypeSystem);
            TBoldRegionExpander expander = new TBoldRegionExpander(BoldSystem.TypeSystem);
            CollectReferenceRegions(objects, lookup);
            CollectObjectListRegions(objects, lookup);
            expander.ExpandRegionEnclosure(lookup, BoldSystem);
            LockRegions(lookup, precondition);
        }
        
        /// <summary>
        /// Walks the region's element objects, passing a context so EnsureObjectEnclosed can reach
        /// the region's factory, the enclosure list and the validate flag. listIsEnclosure is only
        /// ever set to false here, never back to true.
        /// </summary>
        internal void EnsureRegionEnclosure(TBoldRegion region, global::Eco.ObjectRepresentation.IObjectList enclosure, bool validateOnly, ref bool listIsEnclosure)
        {
            EnclosureContext context = new EnclosureContext();
            context.ValidateOnly = validateOnly;
            context.Enclosure = enclosure;
            context.Region = region;
            uint index;
            TRegionElement element;
            TRegionElement[] elements = context.Region.GetRegionElements();
            index = 0;
            while ((int)index < (elements != null ? elements.Length : 0))
            {
                element = elements[(int)index];
                EnsureObjectEnclosed(ref listIsEnclosure, ref context, element.BoldObject);
            index++;
            }
            elements = null;
        }
        
        /// <summary>
        /// Applies EnsureRegionEnclosure to each region in the lookup, sharing one listIsEnclosure
        /// flag across all of them.
        /// </summary>
        internal void EnsureRegionsEnclosure(TBoldRegionLookup lookup, global::Eco.ObjectRepresentation.IObjectList enclosure, bool validateOnly, ref bool listIsEnclosure)
        {
            TBoldIndexableListTraverser traverser = lookup.CreateTraverser();
            while (!traverser.EndOfList)
            {
                EnsureRegionEnclosure((TBoldRegion)traverser.Item, enclosure, validateOnly, ref listIsEnclosure);
                traverser.Next();
            }
            traverser.DisconnectTraverser();
        }
        
        /// <summary>
        /// The explicit cast returns null when no factory is set. It throws InvalidCastException
        /// when the factory is some other TBoldAbstractRegionFactory subclass.
        /// </summary>
        internal TBoldRegionFactory GetRegionFactory()
        {
            return (TBoldRegionFactory)BoldSystem.RegionFactory;
        }
        
        /// <summary>
        /// Member and timestamp data are always written; region locks are added only when the
        /// system has a region factory.
        /// </summary>
        public override void AddOptimisticLocks(global::Eco.ObjectRepresentation.IObjectList ObjectList, global::Eco.Persistence.OptimisticLockingPrecondition PreCondition)
        {
            WriteOptimisticLockData(ObjectList, PreCondition);
            if (BoldSystem.RegionFactory != (TBoldAbstractRegionFactory)null)
            {
                AddRegionLocks(ObjectList, PreCondition);
            }
        }
        
        /// <summary>
        /// With a region factory, the dirty regions of Obj are expanded to their parent regions,
        /// and those parents to their subregions. Every dirty object in either resulting set must
        /// be in Enclosure. The check goes through RegionFactory, so the cast in GetRegionFactory
        /// applies.
        /// </summary>
        public override void EnsureEnclosure(TBoldObject Obj, global::Eco.ObjectRepresentation.IObjectList Enclosure, bool ValidateOnly, ref bool ListIsEnclosure)
        {
            if (RegionFactory != (TBoldAbstractRegionFactory)null)
            {
                TBoldRegionExpander expander = new TBoldRegionExpander(BoldSystem.TypeSystem);
                TBoldRegionLookup dirtyRegions = new TBoldRegionLookup(BoldSystem.TypeSystem);
                TBoldRegionLookup knownRegions = new TBoldRegionLookup(BoldSystem.TypeSystem);
                CollectDirtyRegions(Obj, dirtyRegions);
                // The same knownRegions lookup is passed in two parameter positions here and again
                // to ExpandSubregions.
                expander.ExpandParentRegions(dirtyRegions, knownRegions, knownRegions, BoldSystem);
                expander.ExpandSubregions(expander.NewParentRegions, knownRegions, BoldSystem);
                EnsureRegionsEnclosure(expander.NewParentRegions, Enclosure, ValidateOnly, ref ListIsEnclosure);
                EnsureRegionsEnclosure(expander.NewSubRegions, Enclosure, ValidateOnly, ref ListIsEnclosure);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TBoldRegionFactory RegionFactory
        {
            get
            {
                return GetRegionFactory();
            }
        }

        public TBoldOptimisticLockHandler(TBoldSystem System) : base(System)
        {
        }

        /// <summary>
        /// What EnsureObjectEnclosed needs of the region being walked.
        /// </summary>
        private struct EnclosureContext
        {
            public bool ValidateOnly;
            public global::Eco.ObjectRepresentation.IObjectList Enclosure;
            public TBoldRegion Region;
        }

        /// <summary>
        /// Example: a dirty object whose IObject is not in the enclosure is appended unless
        /// ValidateOnly is set, and in both cases listIsEnclosure becomes false. Clean objects, and
        /// objects already listed, leave both unchanged.
        /// </summary>
        private static void EnsureObjectEnclosed(ref bool listIsEnclosure, ref EnclosureContext context, TBoldObject boldObject)
        {
            IObject element = context.Region.Factory.ObjectRepresentationProvider.IObjectForLocator((global::Eco.Cache.Locator)boldObject.BoldObjectLocator);
            if (boldObject.BoldDirty && !context.Enclosure.Contains(element))
            {
                if (!context.ValidateOnly)
                {
                    context.Enclosure.Add(element);
                }
                listIsEnclosure = false;
            }
        }
    }
}
