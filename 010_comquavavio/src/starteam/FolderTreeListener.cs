namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when the folder tree of a view changes.
    /// </summary>
    public interface FolderTreeListener : IFolderListener
    {
        void folderTreeChanged(FolderTreeEvent e);
    }
}
