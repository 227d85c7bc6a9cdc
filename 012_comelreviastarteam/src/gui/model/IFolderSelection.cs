/*
 * Returns a single Folder object through its one method, getFolder.
 */
namespace com.elrevia.starteam.gui.model {
	using Folder = com.quavavio.starteam.Folder;
	public interface IFolderSelection {
		Folder getFolder();
	}
}
