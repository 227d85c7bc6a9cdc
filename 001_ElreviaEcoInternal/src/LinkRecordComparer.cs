/*
 * Orders link records by owner ObjectId, then order value, then remote id, then closest id, so
 * each owner's links sit together in stored order.
 */
using Eco.DataRepresentation;
namespace Eco.Internal;

internal class LinkRecordComparer : System.Collections.IComparer
{
    public int Compare(object Item1, object Item2)
    {
        int result;
        var first = Item1 as LinkRecord;
        var second = Item2 as LinkRecord;
        result = 0;
        // An id comparison is skipped when either side is null, which leaves that key tied at
        // zero.
        if (first.ObjectId is not null && second.ObjectId is not null)
        {
            result = first.ObjectId.Compare(second.ObjectId);
        }
        if (Equals(result, 0))
        {
            result = first.Ordervalue - second.Ordervalue;
        }
        if (Equals(result, 0) && first.RemoteId is not null && second.RemoteId is not null)
        {
            result = first.RemoteId.Compare(second.RemoteId);
        }
        if (Equals(result, 0) && first.ClosestId is not null && second.ClosestId is not null)
        {
            result = first.ClosestId.Compare(second.ClosestId);
        }
        return result;
    }
}
