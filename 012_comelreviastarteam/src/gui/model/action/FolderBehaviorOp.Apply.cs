namespace com.elrevia.starteam.gui.model.action
{
	public partial class FolderBehaviorOp
	{
		/// <summary>
		/// Opens the behavior dialog for the selected folder.
		/// </summary>
		public override void  performItemsAction(ItemContainer container, ErrorHandler h)
		{
			com.quavavio.starteam.Items items = container.getSelectedItems();
			if (items != null && items.size() == 1 && items.getAt(0) is com.quavavio.starteam.Folder)
				modifyFolderBehavior(container, h, (com.quavavio.starteam.Folder) items.getAt(0));
		}

		/// <summary>
		/// Gives the folder (and, for the tree, each folder below it) the chosen behavior: the
		/// branch-on-change setting where branching is possible, and the configuration (none
		/// means floating). A folder that refuses is reported and the others go on; a cancel
		/// on the meter stops the walk.
		/// </summary>
		public virtual void  applyToFolders(System.Object container, com.quavavio.starteam.Folder folder, bool branchEnabled, bool branchOnChange, com.quavavio.starteam.ViewConfiguration config, bool applyTree, OperationControl progress, bool changeConfig, bool changeBranch, ErrorHandler handler)
		{
			if (progress != null)
			{
				if (progress.isCanceled())
					return ;
				progress.next(folder.getName());
			}
			try
			{
				if (changeBranch && branchEnabled)
					folder.setBranchOnChange(branchOnChange);
				if (changeConfig)
				{
					if (config == null)
						folder.setFloatingConfig();
					else
						folder.setFixedConfig(config);
				}
			}
			catch (java.lang.Throwable e)
			{
				handler.handleError(null, folder.getName(), e, container, null, 0, 0, ErrorHandler.ERROR);
			}
			if (applyTree)
			{
				com.quavavio.starteam.Folder[] subs = folder.getSubFolders();
				for (int i = 0; i < subs.Length; i++)
					applyToFolders(container, subs[i], branchEnabled, branchOnChange, config, applyTree, progress, changeConfig, changeBranch, handler);
			}
		}
	}
}
