namespace com.elrevia.starteam.gui.model
{
	public partial class EmailItemsModel
	{
		/// <summary>
		/// Deletes the temporary attachment files (java.io.File) made for a mail.
		/// </summary>
		private static void destroyAttachments(java.util.Vector files)
		{
			for (int i = 0; i < files.size(); i++)
				((java.io.File) files.elementAt(i)).delete();
		}
	}
}
