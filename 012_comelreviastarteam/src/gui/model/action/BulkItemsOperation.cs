using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
namespace com.elrevia.starteam.gui.model.action
{
	using Item = com.quavavio.starteam.Item;
	using Items = com.quavavio.starteam.Items;
	using Type = com.quavavio.starteam.Type;
	using View = com.quavavio.starteam.View;

	/// <summary>
	/// An abstract item operation that is specified to perform its
	/// work in discrete chunks, rather than per individual item.
	/// </summary>
	
	public abstract class BulkItemsOperation : ItemOperation
	{
		/// <summary>
		/// Validates a list of items to see what subset are valid
		/// to run this operation on; returns the filtered list; the
		/// filtered list will contain as much as possible: any non-validated
		/// items will be added to the ItemCollection that is provided;
		/// The list filtered from the <code>list</code> argument can be
		/// empty though.
		/// </summary>
		
		public abstract Items getValidItems(Items list, ItemCollection skipped);
		
		/// <summary>
		/// Performs the bulk operation; returns a boolean registering
		/// success or failure.
		/// </summary>
		
		public abstract bool doBulkOperation(ItemContainer container, Items validItems, ErrorHandler h);
		
		//
		// Class Functions
		//
		
		/// <summary>
		/// Override to segregate all selected items into a number of
		/// Items arrays, where each element in the array is to be
		/// processed as a batch.
		/// Note that the list returned MUST be filtered
		/// and include only the items that can actually do the
		/// operation. It is still up to the client code to verify
		/// that the items in the list are actually 'able' to do
		/// the whole operation.
		/// </summary>
		
		public abstract Items[] segregate(Items selection);

		/// <summary> Whether the operation can act on one segregated group of items.</summary>
		public abstract bool isEnabled(Items list);
		
		public abstract override System.String getID();

		/// <summary>
		/// Default constructor.
		/// </summary>
		
		public BulkItemsOperation() : base()
		{
		}
		
		public override void  cleanup()
		{
		}
		
		/// <summary>
		/// Enabled when at least one group is enabled; an empty selection gives no groups and so
		/// false.
		/// </summary>
		public override bool isEnabled(ItemContainer container, ErrorHandler h)
		{
			// since we're segregated, we must segregate all of them and check each
			// to see if they're enabled or not
			
			Items[] itemsArray = segregate(container.getSelectedItems());
			for (int i = 0; i < itemsArray.Length; i++)
			{
				if (isEnabled(itemsArray[i]))
					return true;
			}
			
			return false;
		}
		
		public override void  performItemsAction(ItemContainer container, ErrorHandler h)
		{
			// although we are implemented to do each level of a bulk operation
			// in one chunk, we override the whole graph here so we can call
			// the overall pre and post hooks here; we really want these hooks
			// called _only_ on a "action type/container context" event.
			// its pretty much an issue of how the whole system was defined.
			// we really want the "logical" is performed over the entire operation
			// and not so much on how long the actual operation runs.
			
			Items allItems = container.getSelectedItems();
			
			OperationListenerManager mgr = OperationListenerManager.getManager();
			// The outer hooks wrap every chunk, so listeners see one event pair per user action
			// however many groups there are.
			mgr.preHookItems(new PreItemsOpEvent(container, allItems, this));
			
			// here, we keep track of all events that occur in the separate
			// segregated calls to our doChunk method, and cache them in the containers
			// provided here; hopefully this will work

			ItemCollection success = new ItemCollection();
			ItemCollection failed = new ItemCollection();
			ItemCollection skipped = new ItemCollection();
			
			// The three collections gather results from all chunks for the single post hook.
			Items[] itemsArray = segregate(allItems);
			for (int i = 0; i < itemsArray.Length; i++)
				doChunk(container, itemsArray[i], success, failed, skipped, h);
			
			mgr.postHookItems(new PostItemsOpEvent(container, success, skipped, failed, this));
		}
		
		/// <summary>
		/// Processes one "chunk" or subset of the overall operation
		/// <p>
		/// This method is protected and should thus not be called from application
		/// code.
	    /// </summary>
		
		public virtual void  doChunk(ItemContainer container, Items chunk, ItemCollection success, ItemCollection failed, ItemCollection skipped, ErrorHandler h)
		{
			// filter the list to get bulk-performable items
			
			ItemCollection temp = new ItemCollection();
			// temp gets the items getValidItems rejected; they are added to skipped here and not
			// left to the subclass.
			Items valid = getValidItems(chunk, temp);

			// add all skipped items to the stack that was passed; the assumption that
			// the getValidItems method does this is too weak, the whole system needs
			// to be dependent upon strong assumptions that this works because of the
			// way this base class operation was written.
			
			skipped.addAll(temp);
			
			// we can still get an empty list
			
			OperationListenerManager mgr = OperationListenerManager.getManager();
			// Sub hooks fire even when valid is empty.
			mgr.preSubHookItems(new PreItemsOpEvent(container, valid, this));
			
			bool successAction = doBulkOperation(container, valid, h);
			if (successAction)
			{
				success.addAll(valid);
				mgr.postSubHookItems(new PostItemsOpEvent(container, valid, null, temp, this));
			}
			else
			{
				// On failure the chunk's valid items count as failed overall and are reported to
				// the sub-hook with the rejected items in its failed argument.
				failed.addAll(valid);
				temp.addAll(valid);
				mgr.postSubHookItems(new PostItemsOpEvent(container, null, null, temp, this));
			}
		}
		
		/// <summary>
		/// Returns the IDs of those items that are not new,
		/// filtering those that are new from the <code>items</code> argument.
	    /// </summary>
		
		public static int[] getValidItemIDs(Items items)
		{
			java.util.ArrayList id = new java.util.ArrayList();
			int n = items.size();
			for (int i = 0; i < n; i++)
			{
				Item item = items.getAt(i);
				if (!item.isNew())
					id.add(item);
			}
			int[] itemIDArray = new int[id.size()];
			java.util.Iterator it = id.iterator();
			int j = 0;
			while (it.hasNext())
			{
				Item item = (Item) it.next();
				itemIDArray[j++] = item.getItemID();
			}
			return itemIDArray;
		}
		
		/// <summary>
		/// Returns one ID per item, new items included, in the same order.
		/// </summary>
		public static int[] getItemIDs(Items items)
		{
			int size = items.size();
			int[] retVal = new int[size];
			for (int x = 0; x < size; x++)
			{
				Item item = items.getAt(x);
				retVal[x] = item.getItemID();
			}
			return retVal;
		}
		
		/// <summary>
		/// Segregates the given items into groups, one for each
		/// distinct combination of view and type.
		/// </summary>
		
		public static Items[] segregateByViewAndType(Items all)
		{
			// Groups are keyed by view and type with reference equality; group order follows
			// HashMap iteration and is not fixed.
			java.util.HashMap groups = new java.util.HashMap();
			int size = all.size();
			for (int x = 0; x < size; x++)
			{
				Item item = all.getAt(x);
				ViewTypePair pair = new ViewTypePair(item.getView(), item.getType());
				java.util.ArrayList group = (java.util.ArrayList) groups.get(pair);
				if (group == null)
				{
					group = new java.util.ArrayList();
					groups.put(pair, group);
				}
				group.add(item);
			}
			
			Items[] retVal = new Items[groups.size()];
			java.util.Iterator it = groups.keySet().iterator();
			int j = 0;
			while (it.hasNext())
			{
				System.Object key = it.next();
				java.util.ArrayList members = (java.util.ArrayList) groups.get(key);
				// Items keep their input order within a group.
				retVal[j++] = new ItemCollection(members);
			}
			return retVal;
		}
		
		/// <summary>
		/// Internal class used to "segregate" items based on
		/// the views and types that they belong to.
		/// </summary>

		private class ViewTypePair
		{
			private View m_view = null;
			private Type m_type = null;
			
			public ViewTypePair(View v, Type t) : base()
			{
				m_type = t;
				m_view = v;
			}
			
			public override bool Equals(System.Object o)
			{
				if (o == null)
					return false;
				if (!(o is ViewTypePair))
					return false;
				
				ViewTypePair vtp2 = (ViewTypePair) o;
				// Uses reference identity, so two equal but separate View or Type objects make
				// different groups.
				if ((object) m_view != (object) vtp2.m_view || (object) m_type != (object) vtp2.m_type)
					return false;
				
				return true;
			}
			
			public override int GetHashCode()
			{
				// Sum of both hashes; equal pairs share the same objects, so their hashes match.
				object type = (object) m_type;
				return (type is string ? 
					((string)type).GetHashCode() : type.GetHashCode()) + m_view.GetHashCode();
			}
		} // ViewTypePair
	} // BulkItemsOperation
} // com.elrevia.starteam.gui.model.action
