/*
 * Treats folders as their own item type, whose items are a folder's subfolders. populate,
 * isRefreshRequired and refresh flatten the folder's tree to the given depth and pass that vector
 * to the view's Folder_Cache. refresh reloads the subtree only when isRefreshRequired reports that
 * it is needed.
 */
using System;
using java.util;

namespace com.quavavio.starteam
{
	
	
	internal class Folder_Type:Type
	{
		
		internal Folder_Type(Server server, Type_Data data):base(server, data)
		{
		}
		
		internal override Item[] getItems(Folder folder)
		{
			return folder.getSubFolders();
		}
		
		internal override void  populate(Folder folder, string[] propertyNames, int depth)
		{
			Folder_Type _this = this;
			Vector v = _this.getFolders(folder, depth);
			View view = folder.getView();
			Folder_Cache cache = _this.getCache(folder);
			cache.populate(view, v, propertyNames);
		}
		
		internal override bool isRefreshRequired(Folder folder, string[] propertyNames, int depth)
		{
			Folder_Type _this = this;
			Vector v = _this.getFolders(folder, depth);
			Folder_Cache cache = _this.getCache(folder);
			return cache.isRefreshRequired(v, propertyNames);
		}
		
		internal override void  refresh(Folder folder, string[] propertyNames, int depth)
		{
			Folder_Type _this = this;
			if (_this.isRefreshRequired(folder, propertyNames, depth))
			{
				Folder_Cache cache = _this.getCache(folder);
				cache.refreshSubtree(folder, propertyNames, depth);
			}
		}
		
		/// <summary>
		/// Each folder of the flattened subtree discards itself first, and then the view clears its
		/// items of this type by name.
		/// </summary>
		internal override void  discard(Folder folder, int depth)
		{
			Vector v = new Vector();
			Folder.flattenFolderTree(folder, v, depth);
			for (int i = 0; i < v.size(); i++)
			{
				Folder treeFolder = (Folder) v.elementAt(i);
				treeFolder.discard();
			}
			folder.getView().clearItemsForType(this.getName());
		}
		
		/// <summary>
		/// The item type cache manager for this type must hold a Folder_Cache, or the cast throws.
		/// </summary>
		private Folder_Cache getCache(Folder folder)
		{
			View view = folder.getView();
			ViewConfiguration_CacheManager cacheMgr = view.getViewConfigCacheManager();
			ItemType_CacheManager tcm = cacheMgr.getItemTypeCacheManager(this);
			return (Folder_Cache) tcm.getItemCache();
		}
		
		private Vector getFolders(Folder folder, int depth)
		{
			Vector v = new Vector();
			Folder.flattenFolderTree(folder, v, depth);
			return v;
		}
	}
}
