/*
 * Decides which item events concern an ItemListManager. An event passes only if its folder is in
 * the folder list manager's event scope, is user-visible when the manager wants only such folders,
 * and, when a filter is set, its item satisfies the filter's query. Two scopes are equal when they
 * belong to the same manager.
 */
namespace com.quavavio.starteam
{
	public partial class ItemListManager
	{
		private class MyItemScope:ItemEventScope
		{
			private void InitBlock(ItemListManager enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private ItemListManager enclosingInstance;
			public ItemListManager Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			private FolderEventScope m_scope;
			
			private ItemListManager m_parent;

			internal MyItemScope(ItemListManager enclosingInstance)
			{
				ItemListManager.MyItemScope _ = this;
				InitBlock(enclosingInstance);
				// initFields sets m_scope to null, so the folder scope must be fetched after it
				// runs, or isMyEvent would call through null.
				_.initFields();
				m_scope = enclosingInstance.getFolderListManager().getFolderEventScope();
			}

			public virtual bool isMyEvent(Folder parent, Item item)
			{
				if (parent == null || !m_scope.isMyEvent(parent))
				{
					return false;
				}
				if (Enclosing_Instance.getUserVisibleFoldersOnly() && !parent.resolveUserVisible())
				{
					return false;
				}
				// A null item only asks about the folder, so it passes once the folder checks do.
				if (item == null)
				{
					return true;
				}
				if (Enclosing_Instance.m_filter != null)
				{
					// For file-type lists, a filter whose context is 2 rejects every item.
					if (Enclosing_Instance.m_bIsFileType && Enclosing_Instance.m_filter.getContext() == 2)
					{
						return false;
					}
					
					// A query ID the type doesn't know leaves the item unfiltered.
					if (Enclosing_Instance.m_type.hasQueryForID(Enclosing_Instance.m_filter.getQueryID()))
					{
						QueryInfo query = Enclosing_Instance.m_type.getQueryForID(Enclosing_Instance.m_filter.getQueryID());
						if (!query.evaluate(item))
						{
							return false;
						}
					}
				}
				return true;
			}

			public virtual bool isEqualTo(ItemEventScope scope)
			{
				if (scope != null && scope is ItemListManager.MyItemScope)
				{
					ItemListManager.MyItemScope iscope = (ItemListManager.MyItemScope) scope;
					return m_parent == iscope.m_parent;
				}
				return false;
			}
			
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private void  initFields()
			{
				m_scope = null;
				m_parent = this.Enclosing_Instance;
			}
		}
	}
} 
