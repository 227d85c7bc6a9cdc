/*
 * Read-only view of one file's sync record, with its tip object, revision, content revision and
 * modified time, filled from a status-data record by setData.
 */
namespace com.quavavio.starteam
{
    internal interface SyncInfo
    {
        int getRecordID();
        bool getSyncAndTipDiffer();
        string getFileName();
        int getTipObjectID();
        int getTipRevision();
        int getTipContentRevision();
        double getModifiedTime();
        int getDestID();
        void setData(com.quavavio.starteam.vts.pickle.StStatusData data);
    }
}
