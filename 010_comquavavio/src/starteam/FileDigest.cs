/*
 * Holds a file's time as a double, its size as a long and its MD5 value, each readable and
 * writable.
 */
namespace com.quavavio.starteam
{
    public interface FileDigest
    {
        double getFileTime();
        void setFileTime(double time);
        long getFileSize();
        void setFileSize(long size);
        com.quavavio.util.MD5 getFileMD5();
        void setFileMD5(com.quavavio.util.MD5 md5);
    }
}
