/*
 * Lets the user edit the comment of one selected history revision. performSingleItemAction shows
 * the current comment in a dialog. When OK is pressed with different text, it sends the new
 * comment for that item and tells a history container that its data changed. isEnabled requires
 * exactly one selected item.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using System.Windows.Forms;
	
	public class HistoryEditCommentOp:MultiItemsOperation
	{
		public HistoryEditCommentOp()
		{
		}
		
		public override System.String getID()
		{
			return "starteam.history.editcomment";
		}
		
		public override System.String getSkippedMessage()
		{
			return null;
		}
		
		public override System.String getOperationDisplayName()
		{
			return "";
		}
		
		public override System.String getItemDisplayName(com.quavavio.starteam.Item item)
		{
			return item.ToString();
		}
		
		public override bool actionStarted(ItemContainer c, ErrorHandler h)
		{
			return true;
		}
		
		public override void actionEnded(ItemContainer c, PostItemsOpEvent event_Renamed, ErrorHandler h)
		{
		}
		
		public override bool isEnabledForROView()
		{
			return true;
		}
		
		public override bool isItemEnabled(com.quavavio.starteam.Item item)
		{
			if (item.isNew())
				return false;
			return true;
		}
		
		public override bool isEnabled(ItemContainer c, ErrorHandler h)
		{
			// The container and its selection are assumed non-null; either being null would throw
			// here.
			com.quavavio.starteam.Items items = c.getSelectedItems();
			
			return (items.size() == 1);
		}
		
		/// <summary> Use this to avoid the exception alert popup of the usual
		/// OperationalBase.doOperation(). Return a non-zero value to see a pop-up.
		/// </summary>
		public override int performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
			// Null and new items are skipped before any dialog appears.
			if (item == null || item.isNew())
				return Results.SKIPPED;
			
			System.String comment = item.getComment();
			
			CommentComponent panel = new CommentComponent();
			panel.setText(comment);
			System.String title = Res.getString(ResIDs.EDIT_COMMENT_TITLE);
			
			if (DialogUtils.showOKCancel(panel, container, title))
			{
				// Bug 138583: send a comment change to the server for only the item
				// that is selected
				System.String newComment = panel.getText();
				// Unchanged text sends nothing and returns OK; a null old comment counts as
				// changed.
				if (!newComment.Equals(comment))
				{
					item.updateRevisionComment(newComment);
					// for debugging
					System.Object newComment2 = item.getComment();
					
					IItemHistory iItemHistory = null;
					// Only history containers are notified; other containers still get the 2
					// result below.
					if ((container is IItemHistory))
						iItemHistory = (IItemHistory) container;
					
					if (iItemHistory != null)
						iItemHistory.dataChanged();
					
					return 2; // HACK TO FORCE REFRESH...
				}
				return Results.OK; // success
			}
			return 2; // cancel
		}
		
		public override bool useProgressDialog()
		{
			return false;
		}
	}
}
