namespace Elrevia.Eco.Internal;

/// <summary>
/// One fetched link row: owner, order position, the link-class object and, for indirect links, the
/// remote object.
/// </summary>
internal class LinkRecord
{
    public Elrevia.Eco.DataRepresentation.ObjectId ObjectId;

    public int Ordervalue;

    public Elrevia.Eco.DataRepresentation.ObjectId ClosestId;

    public int ClosestClassid;

    public Elrevia.Eco.DataRepresentation.ObjectId RemoteId;
}
