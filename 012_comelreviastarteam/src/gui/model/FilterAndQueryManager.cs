/*
 * Keeps a sorted working copy of the filters and queries of one StarTeam Type, so that local edits
 * to them can survive a reload from the server. setType picks the Type and calls resetAll, which
 * fetches everything again and keeps only the results of copy(). refresh, resetFilter and
 * resetQueryInfo merge a fresh fetch with the current arrays: entries with unsaved (dirty) changes
 * are kept unless their ID is the one being reset. Every reload sorts both arrays by name before
 * calling fireChanged.
 */
namespace com.elrevia.starteam.gui.model {
	using System;
	using com.ms.vjsharp.lang;
	using com.quavavio.starteam;
	using java.util;
	
	public partial class FilterAndQueryManager {
		/// <summary>
		/// Source of the lists; while it is null, resetAll and refresh return without touching
		/// either array.
		/// </summary>
		private com.quavavio.starteam.Type m_type;
		/// <summary>
		/// Never null: it starts empty and is replaced by a new array on each reload, sorted by
		/// filter name, and it may hold dirty entries that the Type no longer returns.
		/// </summary>
		private com.quavavio.starteam.Filter[] m_filters;
		private com.quavavio.starteam.QueryInfo[] m_queries;
		/// <summary>
		/// Registered listeners, with no duplicates because add checks contains first.
		/// </summary>
		private java.util.ArrayList m_listeners;
		
		public FilterAndQueryManager() {
			m_type = null;
			m_filters = new com.quavavio.starteam.Filter[0];
			m_queries = new com.quavavio.starteam.QueryInfo[0];
			m_listeners = new java.util.ArrayList();
		}
		
		/// <summary>
		/// Passing the same reference again does nothing, so no reload happens. Passing null clears
		/// the Type, but the arrays keep what was last loaded because resetAll skips the null case.
		/// </summary>
		public virtual void setType(com.quavavio.starteam.Type type) {
			if (type != m_type) {
				m_type = type;
				this.resetAll();
			}
		}
		
		public virtual void addFilterAndQueryManagerListener(com.elrevia.starteam.gui.model.FilterAndQueryManagerListener l) {
			if (!m_listeners.contains(l))
				m_listeners.add(l);
		}
		
		public virtual void removeFilterAndQueryManagerListener(com.elrevia.starteam.gui.model.FilterAndQueryManagerListener l) {
			if (m_listeners.contains(l))
				m_listeners.remove(l);
		}
		
		/// <summary>
		/// Returns the internal array itself, not a copy, so a caller that writes to it changes the
		/// manager's list until the next reload.
		/// </summary>
		public virtual com.quavavio.starteam.Filter[] getFilters() {
			return m_filters;
		}
		
		public virtual com.quavavio.starteam.QueryInfo[] getQueries() {
			return m_queries;
		}
		
		/// <summary>
		/// Unlike refresh, this throws away every local edit: each entry is replaced by copy() of
		/// what the Type returns after refreshFiltersAndQueries.
		/// </summary>
		public virtual void resetAll() {
			if (m_type != null) {
				m_type.refreshFiltersAndQueries();
				com.quavavio.starteam.Filter[] filters = m_type.getFilters();
				com.quavavio.starteam.QueryInfo[] queries = m_type.getQueries();
				int i;
				m_filters = new com.quavavio.starteam.Filter[filters.Length];
				m_queries = new com.quavavio.starteam.QueryInfo[queries.Length];
				for (i = 0; i < filters.Length; i++)
					m_filters[i] = (com.quavavio.starteam.Filter) filters[i].copy();
				for (i = 0; i < queries.Length; i++)
					m_queries[i] = (com.quavavio.starteam.QueryInfo) queries[i].copy();
				// Sorting comes before fireChanged so the arrays are already in name order when it
				// runs.
				this.sortLists();
				this.fireChanged();
			}
		}
		
		public virtual void refresh() {
			this.refresh(null, null);
		}
		
		/// <summary>
		/// A null argument means nothing is reset. A non-null one forces the entry with the same ID
		/// to be taken from the server, even if the local entry is dirty.
		/// </summary>
		private void  refresh(com.quavavio.starteam.Filter resetFilter, com.quavavio.starteam.QueryInfo resetQueryInfo) {
			if (m_type != null) {
				m_type.refreshFiltersAndQueries();
				com.quavavio.starteam.Filter[] filters = m_type.getFilters();
				com.quavavio.starteam.QueryInfo[] queries = m_type.getQueries();
				com.quavavio.starteam.Filter[] newFilters = this.refreshFilters(filters, m_filters, resetFilter);
				com.quavavio.starteam.QueryInfo[] newQueries = this.refreshQueryInfo(queries, m_queries, resetQueryInfo);
				m_filters = newFilters;
				m_queries = newQueries;
				this.sortLists();
				this.fireChanged();
			}
		}
		
		public virtual void resetFilter(com.quavavio.starteam.Filter filter) {
			this.refresh(filter, null);
		}
		
		public virtual void resetQueryInfo(com.quavavio.starteam.QueryInfo query) {
			this.refresh(null, query);
		}
		
		/// <summary>
		/// Calls update and reloads only when the filter is dirty, and a clean filter is left
		/// alone. The return value is false on both paths.
		/// </summary>
		public virtual bool save(com.quavavio.starteam.Filter filter) {
			if (filter.isDirty()) {
				filter.update();
				this.refresh();
			}
			return false;
		}
		
		public virtual com.quavavio.starteam.Filter getFilter(int id) {
			return this.findFilter(id, m_filters);
		}
		
		public virtual com.quavavio.starteam.QueryInfo getQueryInfo(int id) {
			return this.findQueryInfo(id, m_queries);
		}
		
		private void  sortLists() {
			L10N.sort(m_filters, new FilterAndQueryManager.FilterNameView(this));
			L10N.sort(m_queries, new FilterAndQueryManager.QueryNameView(this));
		}
		
		/// <summary>
		/// Merges by ID. Each new entry with no old match, or matching the reset ID, or whose old
		/// match is clean, becomes copy() of the new entry, and a dirty old match is kept as it is.
		/// For example, with old [1 dirty, 2 clean, 3 dirty], new [1, 4] and no reset, the result
		/// is [old 1, copy of 4, old 3], and 2 is dropped.
		/// </summary>
		private com.quavavio.starteam.Filter[] refreshFilters(com.quavavio.starteam.Filter[] newlist, com.quavavio.starteam.Filter[] oldlist, com.quavavio.starteam.Filter reset) {
			java.util.ArrayList thelist = new java.util.ArrayList();
			int i;
			for (i = 0; i < newlist.Length; i++) {
				com.quavavio.starteam.Filter newFilter = newlist[i];
				com.quavavio.starteam.Filter oldFilter = this.findFilter(newFilter.getID(), oldlist);
				if (oldFilter == null)
					thelist.add(newFilter.copy());
				else if (reset != null && oldFilter.getID() == reset.getID())
					thelist.add(newFilter.copy());
				else if (oldFilter.isDirty())
					thelist.add(oldFilter);
				else
					thelist.add(newFilter.copy());
			}
			
			// Dirty entries whose ID the server no longer returns are appended after the server's
			// entries, so unsaved work is not lost. Clean ones with no match are simply dropped.
			for (i = 0; i < oldlist.Length; i++) {
				com.quavavio.starteam.Filter oldFilter = oldlist[i];
				if (oldFilter.isDirty()) {
					if (this.findFilter(oldFilter.getID(), newlist) == null)
						thelist.add(oldFilter);
				}
			}
			
			int size = thelist.size();
			com.quavavio.starteam.Filter[] returnlist = new com.quavavio.starteam.Filter[(int) size];
			for (i = 0; i < size; i++)
				returnlist[i] = ((com.quavavio.starteam.Filter) thelist.get(i));
			return returnlist;
		}
		
		/// <summary>
		/// Follows the same merge rules as refreshFilters, applied to queries and matched by ID.
		/// </summary>
		private com.quavavio.starteam.QueryInfo[] refreshQueryInfo(com.quavavio.starteam.QueryInfo[] newlist, com.quavavio.starteam.QueryInfo[] oldlist, com.quavavio.starteam.QueryInfo reset) {
			java.util.ArrayList thelist = new java.util.ArrayList();
			int i;
			for (i = 0; i < newlist.Length; i++) {
				com.quavavio.starteam.QueryInfo newQuery = newlist[i];
				com.quavavio.starteam.QueryInfo oldQuery = this.findQueryInfo(newQuery.getID(), oldlist);
				if (oldQuery == null)
					thelist.add(newQuery.copy());
				else if (reset != null && reset.getID() == oldQuery.getID())
					thelist.add(newQuery.copy());
				else if (oldQuery.isDirty())
					thelist.add(oldQuery);
				else
					thelist.add(newQuery.copy());
			}
			
			for (i = 0; i < oldlist.Length; i++) {
				com.quavavio.starteam.QueryInfo oldQuery = oldlist[i];
				if (oldQuery.isDirty()) {
					if (this.findQueryInfo(oldQuery.getID(), newlist) == null)
						thelist.add(oldQuery);
				}
			}
			
			int size = thelist.size();
			com.quavavio.starteam.QueryInfo[] returnlist = new com.quavavio.starteam.QueryInfo[(int) size];
			for (i = 0; i < size; i++)
				returnlist[i] = ((com.quavavio.starteam.QueryInfo) thelist.get(i));
			return returnlist;
		}
		
		/// <summary>
		/// Linear search that returns the first entry with the ID, or null. If IDs repeat, later
		/// duplicates are never found.
		/// </summary>
		private com.quavavio.starteam.Filter findFilter(int id, com.quavavio.starteam.Filter[] list) {
			for (int i = 0; i < list.Length; i++) {
				if (list[i].getID() == id)
					return list[i];
			}
			return null;
		}
		
		private com.quavavio.starteam.QueryInfo findQueryInfo(int id, com.quavavio.starteam.QueryInfo[] list) {
			for (int i = 0; i < list.Length; i++) {
				if (list[i].getID() == id)
					return list[i];
			}
			return null;
		}
		
		/// <summary>
		/// Gives L10N.sort a filter's name as its sort text. getText casts without checking, so
		/// only Filter objects may be passed in.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/starteam/gui/model/StringView;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class FilterNameView : StringView {
			private FilterAndQueryManager m_manager;
			
			public  FilterNameView(FilterAndQueryManager enclInst) {
				m_manager = enclInst;
				com.ms.vjsharp.lang.ObjectImpl.getClass(enclInst);
			}
			
			public virtual System.String getText(System.Object o) {
				return ((com.quavavio.starteam.Filter) o).getName();
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			public virtual System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Gives the query's name as its sort text. The cast in getText accepts only QueryInfo
		/// objects.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/starteam/gui/model/StringView;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class QueryNameView : StringView {
			private FilterAndQueryManager m_manager;
			
			public  QueryNameView(FilterAndQueryManager enclInst) {
				m_manager = enclInst;
				com.ms.vjsharp.lang.ObjectImpl.getClass(enclInst);
			}
			
			public virtual System.String getText(System.Object o) {
				return ((com.quavavio.starteam.QueryInfo) o).getName();
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			public virtual System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
