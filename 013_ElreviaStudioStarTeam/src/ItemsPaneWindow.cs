/*
 * Provides the single "StarTeam" items pane, registered under that fixed name in
 * EmbeddedWindowHolder, which lists a project folder's items and offers its folder tree as the IDE
 * structure view. Show either creates the pane or retargets and focuses the existing one. Find
 * shows a file's parent folder and selects the file. Refresh updates the list after a saved item.
 * Closed clears the list and drops the cached structure window.
 */
using System.Windows.Forms;
using com.quavavio.starteam;
using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.UI;
using Elrevia.StarTeam.IDE.UI.Controls;

using Elrevia.Studio.Interop;

namespace Elrevia.Studio.StarTeam
{
	public class ItemsPaneWindow : EmbeddedInteropWindow, IInteropStructureViewControl
	{
		private static string m_idName = "StarTeam";
		private ItemListTBControl m_itemListTBControl;
		InteropWindow FolderInteropWindow;

		public ItemsPaneWindow(ItemListTBControl c)
			:base(c, m_idName)
		{
			m_itemListTBControl = c;
		}

		public FolderTreeControl FolderTreeControl
		{
			get { return m_itemListTBControl.FolderTreeControl; }
		}

		public ItemListTBControl ItemListTBControl
		{
			get { return m_itemListTBControl; }
		}

		public override void Intialize()
		{
			this.Title = m_idName;
			this.Modified = false;
		}

		public override void Closed()
		{
			m_itemListTBControl.Clean();
			EmbeddedWindowHolder.Remove(m_idName);
			FolderInteropWindow = null;
		}

		public static void Refresh(Item item)
		{
			if (item.isNew())
				return;
						
			ItemsPaneWindow window = (ItemsPaneWindow)EmbeddedWindowHolder.Find(m_idName);
			if (window == null)
				return;

			window.ItemListTBControl.ItemListControl.UpdateItemsPane();
		}

		public static bool  Show(VcsProject vcsProject, Folder folder)
		{
			ItemsPaneWindow window = (ItemsPaneWindow)EmbeddedWindowHolder.Find(m_idName);

			if (window == null)
			{
				ItemListTBControl c = new ItemListTBControl(vcsProject, false);
				window = new ItemsPaneWindow(c);
				// A new pane is added to the holder only after setProjectAndFolder succeeds, so a
				// failed setup leaves no window registered.
				if (! window.ItemListTBControl.setProjectAndFolder(vcsProject, folder))
					return false;
				EmbeddedWindowHolder.Add(window);
			}
			else
			{
				if (! window.ItemListTBControl.setProjectAndFolder(vcsProject, folder))
					return false;
				window.ItemListTBControl.SetFileTabActive();
				window.FocusWindow();
			}

			return true;
		}

		public static void Find(VcsProject vcsProject, File file)
		{
			if (! ItemsPaneWindow.Show(vcsProject, file.getParentFolder()))
				return;

			ItemsPaneWindow window = (ItemsPaneWindow)EmbeddedWindowHolder.Find(m_idName);
			window.ItemListTBControl.SetSelectedItem(file);
		}

		public IInteropWindow StructureControl
		{
			get
			{
				// The wrapper is created on first request and cached until Closed clears it, so
				// repeated calls return the same wrapper.
				if (FolderInteropWindow == null && FolderTreeControl != null)
				{
					FolderInteropWindow = new InteropWindow(FolderTreeControl, false);
				}

				return FolderInteropWindow;
			}
		}
	}
}
