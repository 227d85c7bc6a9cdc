/*
 * Flips whether an IScopable source shows its full scope and tells operation listeners before and
 * after the change. Any other source, null included, reports the toggle as off and the operation
 * as disabled.
 */
namespace com.elrevia.starteam.gui.model.action
{
	public class ChangeScopeOp : ToggleOperation
	{
		public override bool isToggleOn(object source, ErrorHandler h)
		{
			if (source != null && source is IScopable)
			{
				return ((IScopable)source).isFullScope();
			}
			return false;
		}

		public override string getID()
		{
			return "starteam.itemlist.changescope";
		}

		public override void performAction(object source, ErrorHandler handler)
		{
			// XOR with true always inverts fullScope: true becomes false, and false becomes true.
			bool newValue = true;
			if (source != null && source is IScopable)
			{
				IScopable scopable = (IScopable)source;
				bool fullScope = scopable.isFullScope();
				// An empty collection goes to the listeners, because the change concerns the scope
				// setting rather than particular items.
				ItemCollection items = new ItemCollection();
				OperationListenerManager manager = OperationListenerManager.getManager();
				manager
					.preHookItems(new PreItemsOpEvent(source,
					items, this));
				scopable
					.setFullScope(fullScope ^ newValue);
				// That same empty collection fills all three item slots of the post event.
				manager.postHookItems(new PostItemsOpEvent(source, items, items, items,
					this));
			}
		}

		public override bool isEnabled(object source, ErrorHandler handler)
		{
			return source != null && source is IScopable;
		}
	}
}
