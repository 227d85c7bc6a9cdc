/*
 * Pairs a revision identifier with a file digest.
 */
namespace com.quavavio.starteam
{
    public interface FileSyncInfo
    {
        RevisionIdentifier getRevisionIdentifier();
        FileDigest getFileDigest();
    }
}
