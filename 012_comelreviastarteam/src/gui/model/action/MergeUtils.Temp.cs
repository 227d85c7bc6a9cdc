namespace com.elrevia.starteam.gui.model.action
{
    public partial class MergeUtils
    {
        /// <summary>
        /// Deletes the temporary files (java.io.File) listed.
        /// </summary>
        private static void deleteTempFiles(java.util.Vector files)
        {
            for (int i = 0; i < files.size(); i++)
                ((java.io.File) files.elementAt(i)).delete();
        }
    }
}
