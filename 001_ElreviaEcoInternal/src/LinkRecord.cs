/*
 * Plain holder for one fetched link row, which the link mapper fills and sorts.
 */
namespace Eco.Internal;

internal class LinkRecord
{
    public Eco.DataRepresentation.ObjectId ObjectId;

    public int Ordervalue;

    public Eco.DataRepresentation.ObjectId ClosestId;

    public int ClosestClassid;

    public Eco.DataRepresentation.ObjectId RemoteId;
}
