/*
 * Shows the labels of one selected folder in an OK-only dialog, then asks the container to refresh
 * its properties. performSingleItemAction opens the dialog for a folder, and actionEnded passes
 * the event's success flag to refreshProperties; the action allows at most one item, works in
 * read-only views and uses no progress dialog.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using com.ms.vjsharp.lang;
	
	public class FolderLabelsOp:MultiItemsOperation
	{
		public FolderLabelsOp()
		{
		}
		private const System.String EMPTY_STRING = "";
		
		public override System.String getID()
		{
			return "starteam.folder.label";
		}
		
		public override System.String getSkippedMessage()
		{
			return null;
		}
		
		public override int getMaxSelection()
		{
			return 1;
		}
		
		public override System.String getOperationDisplayName()
		{
			return EMPTY_STRING;
		}
		
		/// <summary>
		/// The cast relies on isItemEnabled having admitted only folders; a non-folder here would
		/// throw.
		/// </summary>
		public override System.String getItemDisplayName(com.quavavio.starteam.Item item)
		{
			return ((com.quavavio.starteam.Folder) item).getName();
		}
		
		public override bool isEnabledForROView()
		{
			return true;
		}
		
		public override bool isItemEnabled(com.quavavio.starteam.Item item)
		{
			if (item == null || !(item is com.quavavio.starteam.Folder))
				return false;
			return true;
		}
		
		public override bool useProgressDialog()
		{
			return false;
		}
		
		public override bool actionStarted(ItemContainer c, ErrorHandler h)
		{
			return true;
		}
		
		public override void actionEnded(ItemContainer c, PostItemsOpEvent event_Renamed, ErrorHandler h)
		{
			c.refreshProperties(event_Renamed.getSuccess());
		}
		
		/// <summary>
		/// Non-folders are skipped; the dialog's outcome is ignored, so a folder always yields OK.
		/// </summary>
		public override int performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
			if (item == null || !(item is com.quavavio.starteam.Folder))
				return Results.SKIPPED;
			
			com.quavavio.starteam.Folder folder = (com.quavavio.starteam.Folder) item;
			
			FolderLabelsComponent panel = new FolderLabelsComponent();
			panel.setFolder(folder);
			
			DialogUtils.showOK(panel, container, Res.getString(ResIDs.FOLDER_LABELS_DIALOG_TITLE));
			
			return Results.OK;
		}
	}
}
