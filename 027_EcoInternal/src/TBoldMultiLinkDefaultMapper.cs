/*
 * Adds orderedness to non-embedded many-link mappers: it is read once from the association end's
 * Ordering at construction and then reported by GetIsOrdered.
 */
namespace Eco.Internal
{
    using System.Runtime.InteropServices;
    using Eco.UmlRt;

    public abstract class TBoldMultiLinkDefaultMapper : TBoldNonEmbeddedLinkDefaultMapper
    {
        private bool FOrdered;

        public override bool GetIsOrdered()
        {
            bool Result = FOrdered;

            return Result;
        }

        public TBoldMultiLinkDefaultMapper(IClass umlClass, TBoldObjectPersistenceMapper Owner, [In] int MemberIndex, IAssociationEnd associationEnd)
                : base(umlClass, Owner, MemberIndex, associationEnd)
        {

            FOrdered = (associationEnd.Ordering == OrderingKind.Ordered);

        }
    }
}
