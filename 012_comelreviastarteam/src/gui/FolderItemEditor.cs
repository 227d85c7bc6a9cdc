using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Edits one Folder: a tab with the Folder properties.
    /// </summary>
    public class FolderItemEditor : AbstractItemEditor
    {
        public FolderItemEditor()
        {
            this.Name = "FolderItemEditor";
            this.Size = new System.Drawing.Size(600, 500);
        }

        public override void InitializeComponent()
        {
            PropertyNames names = m_itemModel.getItem().getServer().getPropertyNames();
            addPropertiesTab("Folder", new string[] { names.FOLDER_NAME, names.FOLDER_DESCRIPTION, names.FOLDER_WORKING_FOLDER, names.FOLDER_PATH });
        }
    }
}
