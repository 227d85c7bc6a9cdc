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
