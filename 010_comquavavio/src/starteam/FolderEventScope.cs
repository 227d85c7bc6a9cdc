/*
 * Compares scopes with each other and decides whether a folder's event applies.
 */
namespace com.quavavio.starteam
{
    internal interface FolderEventScope
    {
        bool isEqualTo(FolderEventScope scope);
        bool isMyEvent(Folder f);
    }
}
