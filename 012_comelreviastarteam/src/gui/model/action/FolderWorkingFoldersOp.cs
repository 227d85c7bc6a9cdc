/*
 * Creates the local working directories for one selected folder and every subfolder beneath it.
 * performSingleItemAction accepts only folders and calls createWorkingFolders, which walks the
 * tree depth-first and makes each folder's path with mkdirs. It warns when mkdirs fails or when
 * the path is already a non-directory. Answering Cancel to any warning stops the walk, and the
 * false result travels back up every level.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using System;
	using System.IO;
	
	using com.ms.vjsharp.lang;
	
	public class FolderWorkingFoldersOp:MultiItemsOperation
	{
		public FolderWorkingFoldersOp()
		{
		}
		
		private const System.String EMPTY_STRING = "";
		
		public override System.String getID()
		{
			return "starteam.folder.working";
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
		
		public override int performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
			if (item == null || !(item is com.quavavio.starteam.Folder))
				return Results.SKIPPED;
			
			try
			{
				bool ok = createWorkingFolders((com.quavavio.starteam.Folder) item, h);
				// A completed walk gives OK and a cancelled one gives 2; an I/O exception is
				// rethrown wrapped in NestedException.
				return ok?Results.OK:2;
			}
			catch (java.io.IOException ex)
			{
				throw new NestedException(ex);
			}
		}
		
		private static bool createWorkingFolders(com.quavavio.starteam.Folder folder, ErrorHandler handler)
		{
			if (folder == null)
				return false;
			com.quavavio.starteam.Folder f = folder;
			
			java.io.File wf = new java.io.File(f.getPath());
			// A missing path is created along with its parents; if that fails, choosing OK on the
			// warning carries on to the subfolders.
			if (!wf.exists())
			{
				if (!wf.mkdirs())
				{
					System.String msg = ResIDs.WORKING_FOLDER_TOO_LONG_ERROR_MSG;
					System.String warn = Res.formatKey(msg, new System.Object[]{f.getPath()});
					if (!UserInput.okCancelWarn(handler, warn))
						return false;
				}
			}
			else
			{
				// An existing directory needs nothing, while an existing plain file at the path
				// triggers the other warning.
				if (!wf.isDirectory())
				{
					System.String msg = ResIDs.WORKING_FOLDER_EXISTS_ERROR_MSG;
					System.String warn = Res.formatKey(msg, new System.Object[]{f.getPath()});
					if (!UserInput.okCancelWarn(handler, warn))
						return false;
				}
			}
			
			com.quavavio.starteam.Folder[] subs = folder.getSubFolders();
			// The first false from a subfolder returns at once, leaving later siblings unvisited.
			for (int i = 0; i < subs.Length; i++)
				if (!createWorkingFolders(subs[i], handler))
					return false;
			return true;
		}
	}
}
