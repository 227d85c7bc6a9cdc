/*
 * Names a revision by repository ID, root and object IDs, revision number, dotted notation and
 * content revision. Every part except the repository ID can be set.
 */
namespace com.quavavio.starteam
{
    public interface RevisionIdentifier
    {
        string getRepositoryID();
        int getRootObjectID();
        void setRootObjectID(int id);
        int getObjectID();
        void setObjectID(int id);
        int getRevisionNumber();
        void setRevisionNumber(int n);
        string getDotNotation();
        void setDotNotation(string dot);
        int getContentRevision();
        void setContentRevision(int rev);
    }
}
