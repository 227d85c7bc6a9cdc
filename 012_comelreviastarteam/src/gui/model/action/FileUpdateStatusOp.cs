/*
 * Updates the status of selected, non-new File items under a progress dialog. actionStarted reads
 * the client check-in end-of-line setting once into m_convertEOL. Each performSingleItemAction
 * then passes that value to File.updateStatus, together with a fixed true for CRLF-to-LF
 * conversion, so per-item calls rely on actionStarted having run first. Skipped items return 2 and
 * handled files return 0. IOExceptions are rethrown wrapped in NestedException.
 */
using System;
using System.IO;

using com.quavavio.util;
using com.quavavio.starteam;
using com.elrevia.starteam;

namespace com.elrevia.starteam.gui.model.action
{
	public class FileUpdateStatusOp : MultiItemsOperation
	{
		private const System.String EMPTY_STRING = "";

		/// <summary>
		/// Filled from the client check-in EOL setting in actionStarted; it stays false from the
		/// constructor until that runs.
		/// </summary>
		private bool m_convertEOL;
		
		public FileUpdateStatusOp()
		{
			m_convertEOL = false;
		}
		
		public override System.String getID()
		{
			return "starteam.file.updatestatus";
		}
		
		public override System.String getSkippedMessage()
		{
			return Res.getString(ResIDs.UPDATE_STATUS_SKIPPED_MSG);
		}
		
		public override System.String getOperationDisplayName()
		{
			return Res.getString(ResIDs.UPDATE_STATUS_OPERATION);
		}
		
		public override System.String getItemDisplayName(com.quavavio.starteam.Item item)
		{
			return((com.quavavio.starteam.File)item).getName();
		}
		
		public override bool isEnabledForROView()
		{
			return true;
		}
		
		public override bool isItemEnabled(com.quavavio.starteam.Item item)
		{
			// New items and anything that is not a File are not offered for this action.
			if (item.isNew())
				return false;
			
			if (! (item is com.quavavio.starteam.File))
				return false;
			
			return true;
		}

		public override bool useProgressDialog()
		{
			return true;
		}
		
		public override bool actionStarted(ItemContainer c, ErrorHandler h)
		{
            try
            {
	            m_convertEOL = FileUtils.getClientCheckinEOL();
            }
            catch(java.io.IOException e)
            {
                throw new NestedException(e);
            }
			return true;
		}
		
		public override void actionEnded(ItemContainer c, PostItemsOpEvent event_Renamed, ErrorHandler h)
		{
			c.refreshProperties(event_Renamed.getSuccess());
		}
		
		public override int performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
            try
            {
			    // Null, new and non-File items each return 2 without the item being touched.
			    if (item == null)
				    return 2;
			    if (item.isNew())
				    return 2;
			    if (!(item is com.quavavio.starteam.File))
				    return 2;
			
			    com.quavavio.starteam.File file = (com.quavavio.starteam.File) item;

                // A file whose getStatus() returns 2 is left as it is and still counts as 0.
                if (file.getStatus() == 2)
                    return 0;

                bool convertCRLFToLF = true;
				file.updateStatus(m_convertEOL, convertCRLFToLF);
    					
			    return 0;
            }
            catch(java.io.IOException e)
            {
                throw new NestedException(e);
            }
		}
	}
}
