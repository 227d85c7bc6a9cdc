/*
 * Provides a single-file open action for the item-operation framework. It accepts only File items,
 * allows at most one in the selection, and passes the work to FileUtils.openFile along with the
 * error handler. It runs without a progress dialog and stays enabled for read-only views. After
 * the run it refreshes the container's properties using the run's success flag.
 */
using System;
using System.IO;

using com.quavavio.util;
using com.quavavio.starteam;
using com.elrevia.starteam;

namespace com.elrevia.starteam.gui.model.action
{
	public class FileOpenOp : MultiItemsOperation
	{
		private const System.String EMPTY_STRING = "";
		
		public FileOpenOp()
		{
		}
		
		public override System.String getID()
		{
			return "starteam.file.open";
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
            return ((com.quavavio.starteam.File)item).getName();
		}
		
		public override bool isEnabledForROView()
		{
			//open file should be enable even when view is locked (any way it doesn't change anything in the repository)
			return true;
		}
		
		public override bool isItemEnabled(com.quavavio.starteam.Item item)
		{
			// Null and non-File items are disabled for this action.
			if (item == null || !(item is com.quavavio.starteam.File))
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
			// Passes the run's success flag through so the container refreshes its properties
			// after opening.
			c.refreshProperties(event_Renamed.getSuccess());
		}
		
		public override int performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
			// Checked again here, so a null or non-File item returns 1 instead of failing on the
			// cast.
			if (item == null || !(item is com.quavavio.starteam.File))
				return 1;
			com.quavavio.starteam.File file = (com.quavavio.starteam.File) item;
            try
            {
                FileUtils.openFile(file, h);
			    return 0;
            }
            catch(java.io.IOException e)
            {
                // Any IOException from opening is rethrown to the caller wrapped in
                // NestedException.
                throw new NestedException(e);
            }
		}
	}
}
