/*
 * Keeps object contents in memory in a Hashtable keyed by ObjectId, creating entries on demand
 * through GetEnsuredFSObjectContentsByObjectId, which also stamps each entry's ownerId. Contents
 * flow in from another value space by id: ApplyValueSpace adds missing entries, while
 * UpdateOwnValuesFrom only refreshes existing ones. ApplytranslationList re-keys entries and
 * rewrites ids inside their association-end values. Lookups return null for unknown ids rather
 * than throwing.
 */
using Eco.DataRepresentation;
namespace Eco.Internal {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// Represents a value space with locally stored contents.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldFreeStandingValues")]
    public class TBoldFreeStandingValueSpace : IBoldValueSpace {
        
        private Hashtable contentsById;
        
        /// <summary>
        /// Returns null for an unknown id, since a missing Hashtable key yields null and the as
        /// cast keeps it.
        /// </summary>
        IBoldObjectContents IBoldValueSpace.get_ObjectContentsByObjectId(Eco.DataRepresentation.ObjectId ObjectId) {
            return GetFSObjectContentsByObjectId(ObjectId);
        }
        
        public TBoldFreeStandingValueSpace() {
            contentsById = new Hashtable();
        }
        
        public TBoldFreeStandingObjectContents GetFSObjectContentsByObjectId(Eco.DataRepresentation.ObjectId ObjectId) {
            return (contentsById[ObjectId] as TBoldFreeStandingObjectContents);
        }
        
        public void RemoveFSObjectContentsByObjectId(Eco.DataRepresentation.ObjectId ObjectId) {
            contentsById.Remove(ObjectId);
        }
        
        public void ApplyValueSpace(IBoldValueSpace ValueSpace, bool IgnorePersistenceState) {
            Eco.DataRepresentation.ObjectId oId;
            TBoldFreeStandingObjectContents lContents;
            int limit;
            int i;
            Eco.DataRepresentation.ObjectIdList idList = new Eco.DataRepresentation.ObjectIdList();
            // For each id the source lists, a local entry is created if absent, then receives the
            // source's states and all of its values.
            ValueSpace.AllObjectIds(idList, true);
            i = 0;
            limit = (idList.Count - 1);
            if ((i <= limit)) {
                limit = (limit + 1);
                do {
                    oId = idList[i];
                    lContents = GetFSObjectContentsByObjectId(oId);
                    if ((lContents == null)) {
                        // EnsureObjectContents stores the new entry in contentsById, so the lookup
                        // that follows finds it.
                        EnsureObjectContents(oId);
                        lContents = GetFSObjectContentsByObjectId(oId);
                    }

                    lContents.ApplyObjectContents(ValueSpace.get_ObjectContentsByObjectId(oId), true, IgnorePersistenceState);
                    i = (i + 1);
                } while ((i != limit));
            }

        }
        
        /// <summary>
        /// OnlyLoaded is not used: every stored id is appended in Hashtable order, and resultList
        /// is not cleared first.
        /// </summary>
        public void AllObjectIds(Eco.DataRepresentation.ObjectIdList resultList, bool OnlyLoaded) {
            IDictionaryEnumerator i;
            Eco.DataRepresentation.ObjectId oId;
            i = contentsById.GetEnumerator();
            {
                while (i.MoveNext()) {
                    oId = (i.Key as Eco.DataRepresentation.ObjectId);
                    resultList.Add(oId);
                }
            }

        }
        
        public void UpdateOwnValuesFrom(IBoldValueSpace ValueSpace) {
            Eco.DataRepresentation.ObjectId lId;
            int limit;
            int i;
            Eco.DataRepresentation.ObjectIdList vObjList = new Eco.DataRepresentation.ObjectIdList();
            try  {
                // Works on a snapshot of the local ids, so ids known only to ValueSpace are never
                // added, and ids it has no contents for are left unchanged.
                AllObjectIds(vObjList, true);
                i = 0;
                limit = (vObjList.Count - 1);
                if ((i <= limit)) {
                    limit = (limit + 1);
                    do {
                        lId = vObjList[i];
                        {
                            TBoldFreeStandingObjectContents lCurrent = GetFSObjectContentsByObjectId(lId);
                            IBoldObjectContents lNew = ValueSpace.get_ObjectContentsByObjectId(lId);
                            if ((lNew != null)) {
                                lCurrent.UpdateObjectContentsFrom(lNew);
                            }

                        }
                        i = (i + 1);
                    } while ((i != limit));
                }

            }
            finally {
                Elrevia.Delphi.TObjectHelper.Free(vObjList);
            }
        }
        
        public void ApplytranslationList(Eco.DataRepresentation.IdTranslationList IdTranslationList) {
            Eco.DataRepresentation.ObjectId oId;
            Eco.DataRepresentation.ObjectId newOID;
            TBoldFreeStandingObjectContents contents;
            // The ids are copied out first because the loop removes and re-adds Hashtable entries,
            // which would break a live enumeration of contentsById.
            Eco.DataRepresentation.ObjectIdList ids = new Eco.DataRepresentation.ObjectIdList();
            AllObjectIds(ids, true);
            foreach (object item in ((IEnumerable)ids)) {
                oId = (item as Eco.DataRepresentation.ObjectId);
                contents = GetFSObjectContentsByObjectId(oId);
                newOID = IdTranslationList.TranslateToNewId(oId);
                // A null or equal translation keeps the entry under its old key; otherwise the
                // entry and its ownerId move, so an entry under id A translated to B is found
                // afterwards only under B.
                if (((newOID != null) 
                            && !newOID.Equals(oId))) {
                    contentsById.Remove(oId);
                    contents.ownerId = newOID;
                    contentsById[newOID] = contents;
                }

                // Runs for every entry, re-keyed or not, so association ends inside it point at
                // translated ids too.
                contents.ApplyTranslationList(IdTranslationList);
            }

        }
        
        public void ExactifyIDs(Eco.DataRepresentation.IdTranslationList TranslationList) {
        }
        
        public bool get_HasContentsForId(Eco.DataRepresentation.ObjectId ObjectId) {
            // True exactly when an entry is stored for the id.
            return (((IBoldValueSpace)this).get_ObjectContentsByObjectId(ObjectId) != null);
        }
        
        public void EnsureObjectContents(Eco.DataRepresentation.ObjectId ObjectId) {
            GetEnsuredFSObjectContentsByObjectId(ObjectId);
        }
        
        public IBoldObjectContents get_EnsuredObjectContentsByObjectId(Eco.DataRepresentation.ObjectId ObjectId) {
            return GetEnsuredFSObjectContentsByObjectId(ObjectId);
        }
        
        public TBoldFreeStandingObjectContents GetEnsuredFSObjectContentsByObjectId(Eco.DataRepresentation.ObjectId ObjectId) {
            TBoldFreeStandingObjectContents result = GetFSObjectContentsByObjectId(ObjectId);
            // Only the first call for an id creates the entry; later calls return the same
            // instance.
            if ((result == null)) {
                result = new TBoldFreeStandingObjectContents();
                result.ownerId = ObjectId;
                contentsById[ObjectId] = result;
            }

            return result;
        }
        
        public IBoldValue GetValueForIdAndMemberIndex(Eco.DataRepresentation.ObjectId Id, int MemberIndex) {
            TBoldFreeStandingObjectContents cnts = GetFSObjectContentsByObjectId(Id);
            IBoldValue result = default(IBoldValue);
            // Stays null when the id has no entry or MemberIndex is beyond its allocated slots.
            if ((cnts != null)) {
                result = cnts.get_ValueByIndex(MemberIndex);
            }

            return result;
        }
    }
}
