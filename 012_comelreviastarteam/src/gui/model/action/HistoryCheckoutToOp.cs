/*
 * Checks out one historical file revision to a path the user picks. actionStarted builds the
 * CheckoutToComponent, pre-fills it with the selected file's full name and shows it; the dialog's
 * result decides whether to go on. performSingleItemAction later reads the path and EOL from that
 * same component, so actionStarted must run first. cleanup drops the reference afterwards.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using com.ms.vjsharp.lang;
	using com.quavavio.starteam;
	using File = java.io.File;
	
	public class HistoryCheckoutToOp:MultiItemsOperation
	{
		public HistoryCheckoutToOp()
		{
		}
		/// <summary>
		/// Holds the dialog between actionStarted and performSingleItemAction; it is null before
		/// the first start and after cleanup.
		/// </summary>
		public CheckoutToComponent m_checkout;
		
		public override void  cleanup()
		{
			base.cleanup();
			
			m_checkout = null;
		}
		
		public override System.String getID()
		{
			return "starteam.history.checkoutto";
		}
		
		public override bool useProgressDialog()
		{
			return false;
		}
		
		public override System.String getSkippedMessage()
		{
			return null;
		}
		
		public override int getMaxSelection()
		{
			return 1;
		}
		
		public override bool isItemEnabled(com.quavavio.starteam.Item item)
		{
			if (item.isNew())
				return false;
			if (!(item is com.quavavio.starteam.File))
				return false;
			return true;
		}
		
		public override bool isEnabled(ItemContainer c, ErrorHandler h)
		{
			if (!(c is IItemHistory))
				return false;
			return base.isEnabled(c, h);
		}
		
		public override bool isEnabledForROView()
		{
			return true;
		}
		
		public override bool actionStarted(ItemContainer c, ErrorHandler h)
		{
			m_checkout = new CheckoutToComponent();
			
			// Origin needs to come from what is selected.
			com.quavavio.starteam.Items items = c.getSelectedItems();
			// The path is pre-filled only when exactly one file is selected; otherwise it is left
			// unset.
			if ((items != null) && (items.size() == 1))
			{
				com.quavavio.starteam.Item item = items.getAt(0);
				if (item is com.quavavio.starteam.File)
					m_checkout.setPath(((com.quavavio.starteam.File) item).getFullName());
			}
			
			return DialogUtils.showOKCancel(m_checkout, c, Res.getString(ResIDs.HISTORY_CHECK_OUT_TITLE));
		}
		
		public override void actionEnded(ItemContainer c, PostItemsOpEvent event_Renamed, ErrorHandler h)
		{
			if (!(c is IItemHistory))
				return ;
			((IItemHistory) c).dataChanged();
		}
		
		public override System.String getItemDisplayName(com.quavavio.starteam.Item item)
		{
			return item.ToString();
		}
		
		public override System.String getOperationDisplayName()
		{
			return "";
		}
	
		/// <summary>
		/// Writes the chosen revision to the path the dialog names, with the chosen line ends
		/// for a text file.
		/// </summary>
		public override int performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
			if (item == null || !(item is com.quavavio.starteam.File))
				return OperationStatus.FAILED;
			com.quavavio.starteam.File file = (com.quavavio.starteam.File) item;
			try
			{
				java.io.File target = new java.io.File(m_checkout.getPath());
				java.io.File parent = target.getParentFile();
				// Missing parent directories are created first so the file stream can open the
				// target.
				if (parent != null && !parent.exists())
					parent.mkdirs();
				java.io.OutputStream output = new java.io.BufferedOutputStream(new java.io.FileOutputStream(target));
				// Only text files get their line ends rewritten, and only when the dialog names an
				// EOL; binary content passes through unchanged.
				if (!file.isBinary() && m_checkout.getEOL() != null)
					output = new com.elrevia.starteam.cacheagent.EOLOutputStream(output, m_checkout.getEOL());
				try
				{
					file.checkoutToStream(output, 0, false);
				}
				finally
				{
					// Closing in finally releases the file even if checkout throws; the
					// IOException is then rethrown wrapped in NestedException.
					output.close();
				}
			}
			catch (java.io.IOException e)
			{
				throw new NestedException(e);
			}
			return OperationStatus.SUCCEEDED;
		}
}
}
