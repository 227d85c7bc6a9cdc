namespace com.elrevia.starteam.gui.model.action
{
	using com.quavavio.starteam;

	/// <summary>
	/// Base for link actions that run once over a whole set of links, with hooks before and after
	/// the batch.
	/// </summary>
	public abstract class BulkLinkOperation : LinkOperation
	{
		public abstract bool actionStarted(ILinkContainer container, Link[] links, ErrorHandler h);

		public abstract void actionEnded(ILinkContainer container, PostItemsOpEvent @event, ErrorHandler h);

		public abstract int doLinksAction(ILinkContainer container, Link[] links, ErrorHandler h);

		public abstract override string getID();

		public BulkLinkOperation()
		{
		}

		public override bool isEnabled(ILinkContainer container, ErrorHandler h)
		{
			return true;
		}

		/// <summary>
		/// Gathers both ends of every link; ends that resolve to null are skipped, so the result
		/// can be shorter than twice the link count.
		/// </summary>
		/// <summary>
		/// Runs the action on the selected links once actionStarted agrees; the listeners hear
		/// of the items at both ends of the links, which succeeded when doLinksAction returns 0.
		/// </summary>
		public override void performLinksAction(ILinkContainer container, ErrorHandler h)
		{
			Link[] links = container.getSelectedLinks();
			Items items = getSelectedLinkItems(links);
			OperationListenerManager manager = OperationListenerManager.getManager();
			manager.preHookItems(new PreItemsOpEvent(container, items, this));
			if (!actionStarted(container, links, h))
				return;
			int result = doLinksAction(container, links, h);
			PostItemsOpEvent ev = result == 0 ? new PostItemsOpEvent(container, items, null, null, this) : new PostItemsOpEvent(container, null, items, null, this);
			actionEnded(container, ev, h);
			manager.postHookItems(ev);
		}

		private Items getSelectedLinkItems(Link[] selected)
		{
			ItemCollection items = new ItemCollection();
			for (int idx = 0; idx < selected.Length; idx++)
			{
				Item child = selected[idx].resolveChild();
				Item parent = selected[idx].resolveParent();
				if (child != null)
				{
					items.add(child);
				}
				if (parent != null)
				{
					items.add(parent);
				}
			}
			return items;
		}
	}
}
