// Fields and members of the partial classes in Item_Cache.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class Item_Cache
	{
		internal ItemType_CacheManager m_mgr;
		internal PropertyNames m_propertyNames;
		internal int m_nCacheableProperties;
		internal java.util.Hashtable m_PidToIsRevisionIndependent;
		internal java.util.Hashtable m_PropertyNamesToBitSets;
		internal java.util.Hashtable m_ObjectIDsToItemIDs;
		internal java.util.Vector m_MPXItemEventMarshalers;
		// Name of the revision number property, and the cache slots of the object ID, revision
		// number and configuration time; -1 until refreshTypeInfo has run.
		internal string REVISION_NUMBER;
		internal int OBJECT_ID_INDEX;
		internal int REVISION_NUMBER_INDEX;
		internal int CONFIGURATION_TIME_INDEX;

		/// <summary>
		/// The properties of an object changed in place: every cached item showing that object
		/// takes the new values (only the revision-independent ones in a read-only configuration).
		/// </summary>
		protected internal virtual void OnObjectChanged(MPXObjectEvent @event)
		{
			int[] itemIDs = getItemIDsForObjectID(@event.getObjectID());
			if (itemIDs != null)
			{
				bool bRevisionIndependentOnly = this.getViewConfigCacheManager().isReadOnly();
				for (int i = 0; i < itemIDs.Length; i++)
				{
					if (getCached(itemIDs[i]) != null)
					{
						updateCachedProperties(itemIDs[i], @event, bRevisionIndependentOnly);
					}
				}
			}
		}

		/// <summary>
		/// An object got a new revision. A read-only configuration keeps showing the old revision
		/// and takes only the revision-independent values; otherwise the items now show a revision
		/// whose values are not all in the event, so they are dirtied and fetched again.
		/// </summary>
		protected internal virtual void OnObjectRevisionChanged(MPXObjectEvent @event)
		{
			if (this.getViewConfigCacheManager().isReadOnly())
			{
				OnObjectChanged(@event);
			}
			else
			{
				setAllItemsDirty(@event.getObjectID());
			}
		}

		internal partial class Repository
		{
			internal Item_Cache __Parent_Shadow;
			internal View m_view;
			internal java.util.BitSet m_bits;
			internal bool m_bRefresh;
		}

		internal partial class ItemEventTask
		{
			internal Item_Cache __Parent;
			internal MPXEventQueue _Qi_local;
			internal int _itemID_local;
			internal Item_Data _data_local;
		}
	}

}
