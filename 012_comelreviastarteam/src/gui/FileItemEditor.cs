using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Edits one File: a tab with the File properties.
    /// </summary>
    public class FileItemEditor : AbstractItemEditor
    {
        public FileItemEditor()
        {
            this.Name = "FileItemEditor";
            this.Size = new System.Drawing.Size(600, 500);
        }

        public override void InitializeComponent()
        {
            PropertyNames names = m_itemModel.getItem().getServer().getPropertyNames();
            addPropertiesTab("File", new string[] { names.FILE_NAME, names.FILE_DESCRIPTION, names.FILE_EXECUTABLE, names.FILE_EOL_CHARACTER, names.FILE_ENCODING, names.FILE_SIZE, names.FILE_STATUS });
        }
    }
}
