namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when a folder is added, moved, changed or removed.
    /// </summary>
    public interface FolderListener : IFolderListener
    {
        void folderAdded(FolderEvent e);
        void folderMoved(FolderEvent e);
        void folderChanged(FolderEvent e);
        void folderRemoved(FolderEvent e);
    }
}
