/*
 * Lets the user edit the branch and configuration behavior of one selected folder, then applies
 * the result to that folder alone or to its whole subtree. modifyFolderBehavior shows the behavior
 * panel and asks for confirmation of unchanged settings when a subtree is targeted. It then hands
 * the panel's values to applyToFolders. For a subtree, the work runs through a BehaviorRunner
 * started by a progress meter whose total comes from countFolders; otherwise it runs directly with
 * no meter.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using System;
	using System.Windows.Forms;
	
	using IOException = System.IO.IOException;
	using com.ms.vjsharp.lang;
	
	public partial class FolderBehaviorOp:ItemOperation
	{
		public FolderBehaviorOp()
		{
		}
		
		private const System.String BEHAVIOR_KEY = "BEHAVIOR";
		
		public override void  cleanup()
		{
		}
		
		/// <summary>
		/// Enabled only when the container has exactly one selected item and that item is a folder;
		/// a null container or a null selection disables it.
		/// </summary>
		public override bool isEnabled(ItemContainer container, ErrorHandler h)
		{
			if (container == null)
				return false;
			
			com.quavavio.starteam.Items items = container.getSelectedItems();
			
			if (items == null)
				return false;
			
			int n = items.size();
			if (n != 1)
				return false;
			
			com.quavavio.starteam.Item item = items.getAt(0);
			
			return item is com.quavavio.starteam.Folder;
		}
		
		public override System.String getID()
		{
			return "starteam.folder.behavior";
		}
		
		public virtual void  modifyFolderBehavior(System.Object container, ErrorHandler handler, com.quavavio.starteam.Folder folder)
		{
			BehaviorComponent panel = new BehaviorComponent();
			
			ItemCollection list = new ItemCollection();
			list.add(folder);
			panel.setItems(list);
			
			bool showOkCancel = DialogUtils.showOKCancel(panel, container, Res.getString(ResIDs.FOLDER_BEHAVIOR_TITLE));
			
			if (!showOkCancel)
				return ;
			
			// Both flags stay true unless a subtree is targeted and the user answers No to a
			// warning, so a single-folder apply always sends both settings.
			bool okBranch = true;
			
			bool okConfig = true;
			
			if (panel.getApplyFolderTree())
			{
				if (!panel.isBranchChanged())
				{
					System.String warn = Res.getString(ResIDs.BRANCH_BEHAVIOR_NOT_CHANGED_WARNING_MSG);
					object result = UserInput.yesNoCancel(handler, warn, 0);
					// Cancel abandons the whole operation, while No only drops the branch setting
					// from what gets applied.
					if (result == ErrorHandlerOption.CANCEL)
						return ;
					okBranch = (result == ErrorHandlerOption.YES);
				}
				if (!panel.isConfigurationChanged())
				{
					System.String warn = Res.getString(ResIDs.CONFIGURATION_BEHAVIOR_NOT_CHANGED_CONFIRM_MSG);
					object result = UserInput.yesNoCancel(handler, warn, 0);
					if (result == ErrorHandlerOption.CANCEL)
						return ;
					okConfig = (result == ErrorHandlerOption.YES);
				}
			}
			
			bool panelChangeBranch = okBranch;
			
			bool panelChangeConfig = okConfig;
			
			// With both settings declined there is nothing to apply, so no meter is created.
			if (!panelChangeBranch && !panelChangeConfig)
				return ;
			
			OperationControl progress = null;
			if (panel.getApplyFolderTree())
			{
				// The count becomes the progress total; for example, a folder with two subfolders,
				// one of which has one child, gives 4.
				int count = countFolders(folder);
				
				progress = DialogUtils.createProgressMeter(container);
				OperationControl fProgress = progress;
				
				System.Object fContainer = container;
				com.quavavio.starteam.Folder fFolder = folder;
				BehaviorComponent fPanel = panel;
				bool fOkConfig = panelChangeConfig;
				bool fOkBranch = panelChangeBranch;
				ErrorHandler fHandler = handler;
				// The runner's constructor takes the config flag before the branch flag, matching
				// applyToFolders, so swapping these arguments would apply the wrong setting.
				java.lang.Runnable runner = new BehaviorRunner(this, fProgress, fContainer, fFolder, fPanel, fOkConfig, fOkBranch, fHandler);
				
				fProgress.start(Res.getString(ResIDs.FOLDER_BEHAVIOR_TITLE), count, runner);
			}
			else
				applyToFolders(container, folder, panel.getBranchEnabled(), panel.getBranchOnChange(), panel.getViewConfiguration(), panel.getApplyFolderTree(), progress, panelChangeConfig, panelChangeBranch, handler);
			
			// Only the subtree path creates a meter, and it is closed here only while it is still
			// visible.
			if (progress != null && progress.isVisible())
				progress.done();
		}
		
		private int countFolders(com.quavavio.starteam.Folder f)
		{
			int count = 1;
			com.quavavio.starteam.Folder[] subs = f.getSubFolders();
			for (int i = 0; i < subs.Length; i++)
				count += countFolders(subs[i]);
			return count;
		}
		
		/// <summary>
		/// Carries the choices captured in modifyFolderBehavior so the progress meter can run the
		/// apply later; run waits for the meter to show, applies to the tree, then closes the
		/// meter.
		/// </summary>
		public class BehaviorRunner:java.lang.Runnable
		{
			private FolderBehaviorOp owner;
			public readonly BehaviorComponent panel;
			public readonly System.Object container;
			public readonly OperationControl progress;
			public readonly com.quavavio.starteam.Folder folder;
			public readonly ErrorHandler handler;
			public readonly bool changeBranch;
			public readonly bool changeConfig;
			
			public BehaviorRunner(FolderBehaviorOp owner, OperationControl progress, System.Object container, com.quavavio.starteam.Folder folder, BehaviorComponent panel, bool changeConfig, bool changeBranch, ErrorHandler handler)
			{
				this.owner = owner;
				this.progress = progress;
				this.container = container;
				this.folder = folder;
				this.panel = panel;
				this.changeConfig = changeConfig;
				this.changeBranch = changeBranch;
				this.handler = handler;
			}
			
			public virtual void run()
			{
				progress.waitForVisible();
				owner.applyToFolders(container, folder, panel.getBranchEnabled(), panel.getBranchOnChange(), panel.getViewConfiguration(), panel.getApplyFolderTree(), progress, changeConfig, changeBranch, handler);
				progress.done();
			}
		}
	}
}
