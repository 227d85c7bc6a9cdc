/*
 * Runs a two-step linking operation: a start selection of items is recorded, and a later selection
 * is linked to each recorded item. setStartLinks keeps only items that are not new. canComplete
 * checks whether any start and selection pair can be linked. completeLinks creates and saves a
 * Link for each linkable pair and then clears the start set. The start collection is replaced, not
 * modified, while the instance is locked, and listeners are told of each start, cancel or
 * completion through the fire methods.
 */
using System;

namespace com.elrevia.starteam.gui.model
{
	using JavaFlags = com.ms.vjsharp.cor.JavaFlags;
	using ArrayList = java.util.ArrayList;
	using Item = com.quavavio.starteam.Item;
	using Link = com.quavavio.starteam.Link;
	using Items = com.quavavio.starteam.Items;

	public partial class LinkSupport
	{
		/// <summary>
		/// Shared instance returned by getDefaultLinkSupport.
		/// </summary>
		private static LinkSupport m_singleton;

		private ItemCollection m_linkStarts;
		private ArrayList m_listeners;

		public LinkSupport()
		{
			m_linkStarts = new ItemCollection();
			m_listeners = new ArrayList();
		}

		public static LinkSupport getDefaultLinkSupport()
		{
			return m_singleton;
		}

		/// <summary>
		/// A listener already registered is not added twice.
		/// </summary>
		public virtual void addLinkSupportListener(LinkSupportListener l)
		{
			if (!m_listeners.contains(l))
				m_listeners.add(l);
		}

		public virtual void removeLinkSupportListener(LinkSupportListener l)
		{
			if (m_listeners.contains(l))
				m_listeners.remove(l);
		}

		public virtual void setStartLinks(Items selection)
		{
			startLinks(selection);
		}

		public virtual Items getStartLinks()
		{
			lock(this)
			{
				return m_linkStarts;
			}
		}

		private void startLinks(Items selection)
		{
			lock (this)
			{
				// A null selection behaves as a cancel.
				if (selection == null)
					cancelLinks();
				else
				{
					ItemCollection oldStarts = m_linkStarts;
					m_linkStarts = new ItemCollection();

					int count = selection.size();

					for (int i = 0; i < count; i++)
					{
						Item item = selection.getAt(i);

						// New items are left out here, since canLink would reject them anyway.
						if (!item.isNew())
							m_linkStarts.add(item);
					}

					// Listeners receive both the replaced start collection and the new one.
					fireStarted(oldStarts, m_linkStarts);
				}
			}
		}

		public virtual bool isLinkStarted()
		{
			// A selection made only of new items leaves this false.
			return m_linkStarts.size() != 0;
		}

		public virtual void cancelLinks()
		{
			lock (this)
			{
				ItemCollection oldStarts = m_linkStarts;
				m_linkStarts = new ItemCollection();

				fireCanceled();
			}
		}

		public virtual bool canComplete(Items selection)
		{
			lock (this)
			{
				if (!isLinkStarted())
					return false;

				int selectionSize = selection.size();
				if (selectionSize == 0)
					return false;

				int startSize = m_linkStarts.size();

				bool returnValue = false;
				// The loops do not stop at the first match; the result is true if any one pair can
				// be linked.
				for (int start = 0; start < startSize; start++)
				{
					Item linkStart = m_linkStarts.getAt(start);

					for (int select = 0; select < selectionSize; select++)
					{
						Item linkeeItem = selection.getAt(select);

						if (canLink(linkStart, linkeeItem))
							returnValue = true;
					}
				}

				return returnValue;
			}
		}

		public virtual void completeLinks(Items selection, ErrorHandler handler)
		{
			lock (this)
			{
				int selectionSize = selection.size();
				int startSize = m_linkStarts.size();

				bool shouldBreak = false;
				for (int start = 0; start < startSize; start++)
				{
					Item linkStart = m_linkStarts.getAt(start);

					for (int select = 0; select < selectionSize; select++)
					{
						Item linkeeItem = selection.getAt(select);

						// With 2 starts and 3 selected items, up to 6 links are created. The
						// same-item case (same repository ID and item ID) asks the user instead.
						// Cancelling stops both loops, but links already created stay.
						if (canLink(linkStart, linkeeItem))
						{
							Link link = new Link(linkStart, linkeeItem);
							link.update();
						}
						// Must check this to see if we should throw up a warning
						else if (linkStart.getServer().getRepositoryID().Equals(linkeeItem.getServer().getRepositoryID()) && linkStart.getItemID() == linkeeItem.getItemID() && !UserInput.okCancelWarn(handler, Res.getString(ResIDs.LINK_TO_SAME_ITEM_WARNING_MSG)))
						{
							// Since the user cancelled, we should bail out.
							shouldBreak = true;
							break;
						}
					}
					if (shouldBreak)
					{
						break;
					}
				}

				// The start set is cleared and completion is fired even when the user cancelled
				// part way.
				ItemCollection oldStarts = m_linkStarts;
				m_linkStarts = new ItemCollection();

				fireCompleted();
			}
		}

		// Predicate used in a couple of methods
		private bool canLink(Item a, Item b)
		{
			if (a.isNew() || b.isNew())
				return false;
			// A pair is linkable when both items are saved, share a repository ID and have
			// different item IDs.
			return ((a.getServer().getRepositoryID().Equals(b.getServer().getRepositoryID())) && (a.getItemID() != b.getItemID()));
		}
	}
}
