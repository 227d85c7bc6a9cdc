/*
 * Persists a many-valued association end that is reached through an association class. Loading
 * stores two parallel id lists as an IndirectMultiAssociationEnd: the link objects nearest this
 * end, and the objects at the remote end. Comparison checks a stored end against freshly read
 * lists after translating stored ids to new ones. The constructor points the inherited indices at
 * the association class and its two ends, and the link class mapper is later found through those
 * indices.
 */
namespace Eco.Internal
{
    using System.Runtime.InteropServices;
    using Eco.DataRepresentation;
    using Eco.UmlRt;

    public class TBoldIndirectMultiLinkDefaultMapper : TBoldMultiLinkDefaultMapper
    {
        protected override void StuffValuesFromLists(ObjectContents ObjContents, int MemberIndex, ObjectIdList ListOfClosestEnd, ObjectIdList ListOfRemoteEnd)
        {
            ObjContents.SetMember(MemberIndex, new Eco.DataRepresentation.IndirectMultiAssociationEnd(ListOfClosestEnd, ListOfRemoteEnd));
        }

        protected override bool CompareValuesToLists(ObjectId OwningId, AssociationEnd MemberInterface, ObjectIdList ListOfClosestEnd, ObjectIdList ListOfRemoteEnd, IdTranslationList TranslationList)
        {
            int i;

            ObjectIdList Templist;
            ObjectIdList LocalArray;
            bool Result;

            Templist = ((IndirectMultiAssociationEnd)MemberInterface).List1;
            LocalArray = ((IndirectMultiAssociationEnd)MemberInterface).List2;
            // Only the closest-end list lengths are compared before the per-item checks run.
            Result = Templist.Count == ListOfClosestEnd.Count;
            if (Result)
            {
                for (i = 0; i <= Templist.Count - 1; ++i)
                {
                    // Ordered ends need equality position by position; unordered ends only need
                    // each translated id to appear somewhere in the new list. For example, stored
                    // [a, b] against new [b, a] passes only when the end is unordered.
                    if (Ordered)
                    {
                        // Stored ids go through TranslateToNewId first, so that they are matched
                        // against their current ids.
                        Result = (Result && ListOfClosestEnd[i].Equals(TranslationList.TranslateToNewId(Templist[i])) && ListOfRemoteEnd[i].Equals(TranslationList.TranslateToNewId(LocalArray[i])));
                    }
                    else
                    {
                        Result = (Result && ListOfClosestEnd.Contains(TranslationList.TranslateToNewId(Templist[i])) && ListOfRemoteEnd.Contains(TranslationList.TranslateToNewId(LocalArray[i])));
                    }
                }
            }

            return Result;
        }

        public TBoldIndirectMultiLinkDefaultMapper(IClass umlClass, TBoldObjectPersistenceMapper Owner, [In] int MemberIndex, IAssociationEnd associationEnd)
                : base(umlClass, Owner, MemberIndex, associationEnd)
        {
            // The closest-end indices refer to the association class and to its end pointing back
            // here. The remote indices refer to associationEnd's class and to the association
            // class end pointing away.
            fIsIndirect = true;
            IClass associationClass = associationEnd.AssociationClass;
            fClosestOtherEndObjectMapperIndex = associationClass.InternalIndex;
            fClosestOtherEndMemberIndex = ((IStructuralFeature)associationEnd.AssociationClassEndPointingHere).IndexInAllStructuralFeatures;
            fRemoteOtherEndObjectMapperIndex = associationEnd.Class_.InternalIndex;
            fRemoteInnerLinkMemberIndex = ((IStructuralFeature)associationEnd.AssociationClassEndPointingAway).IndexInAllStructuralFeatures;
        }
        
        public override TBoldObjectPersistenceMapper GetLinkClassObjectMapper()
        {
            TBoldObjectPersistenceMapper Result;

            // The closest other end was set to the association class in the constructor, so this
            // returns that class's mapper.
            Result = this[ClosestOtherEndObjectMapperIndex];

            return Result;
        }
    }
}
