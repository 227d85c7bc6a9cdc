namespace com.quavavio.starteam
{
    /// <summary>
    /// Counts sync records, maps an index to an ID and looks records up by that ID.
    /// </summary>
    internal interface SyncInfoCollection
    {
        int size();
        int getUniqueID(int index);
        SyncInfo getSyncInfo(int id);
    }
}
