using System;
using com.quavavio.util;
using java.lang;
using java.util;
using com.quavavio.starteam;
namespace com.quavavio.starteam
{
	/// <summary>
	/// Catalog of cached property data for objects of one type on a server. Every override here
	/// delegates to CatalogBase.
	/// </summary>
	public class Catalog:CatalogBase
	{
		/// <summary>
		/// viewScopeID is ignored and the catalog is built from server and type alone.
		/// </summary>
		[Obsolete()]
		public Catalog(Server server, Type type, int viewScopeID):this(server, type)
		{
		}
		
		/// <summary> Constructor.
		/// </summary>
		internal Catalog(Server server, Type type):base(server, type)
		{
		}
		
		protected internal override void  populate()
		{
			base.populate();
		}
		
		/// <summary> Implements CatalogBase.refreshIDs() to update certain Catalog properties.
		/// If cache is already populated, then update the information as needed.
		/// </summary>
		protected internal override void  refreshIDs(int[] objectIDs)
		{
			base.refreshIDs(objectIDs);
		}
		
		/// <summary> Get rid of all information that's cached.
		/// </summary>
		protected internal override void  discard()
		{
			base.discard();
		}
		
		/// <summary> Refresh any generally cached information.
		/// </summary>
		protected internal override void  refresh()
		{
			base.refresh();
		}
		
		protected internal override int[] getPropertyIDs()
		{
			return base.getPropertyIDs();
		}
		
		/// <summary>
		/// Returns whatever CatalogBase has for this object and property; see the base for
		/// behaviour when the cache is not populated.
		/// </summary>
		protected internal override System.Object get(int objectID, int propertyID)
		{
			return base.get(objectID, propertyID);
		}
		
		protected internal override System.Object getPrimaryDescriptor(int objectID)
		{
			return base.getPrimaryDescriptor(objectID);
		}
		
		protected internal override bool hasID(int id)
		{
			return base.hasID(id);
		}
		
		protected internal override int[] getAllIDs()
		{
			return base.getAllIDs();
		}
		
		protected internal override bool isRefreshRequired()
		{
			return base.isRefreshRequired();
		}
		
		/// <summary>
		/// Delegates to CatalogBase to decide whether the given IDs need refreshIDs before use.
		/// </summary>
		protected internal override bool isRefreshIDsRequired(int[] objIDs)
		{
			return base.isRefreshIDsRequired(objIDs);
		}
	}
}
