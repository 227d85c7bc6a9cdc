using com.quavavio.starteam;
using System;
using Type = com.quavavio.starteam.Type;

namespace com.elrevia.starteam.gui.model
{
/// <summary>
/// Value holder describing what ItemsManager should load: folder, item type, filter, scope and view
/// mode.
/// </summary>
public class ItemsManagerContext
{
	public ItemsManagerContext()
	{
		m_fullScope = false;
		m_folder = null;
		m_filter = null;
		m_viewType = LIST_VIEW;
		m_type = null;
	} //ctor


	/**
	 * Convenience copy ctor.
	**/
	public ItemsManagerContext(ItemsManagerContext source)
	{
		// Defaults are set first, then overwritten from the source; the folder, filter and type
		// references are shared, not cloned.
		m_fullScope = false;
		m_folder = null;
		m_filter = null;
		m_viewType = LIST_VIEW;
		m_type = null;
		
		m_fullScope = source.m_fullScope;
		m_folder = source.m_folder;
		m_filter = source.m_filter;
		m_viewType = source.m_viewType;
		m_type = source.m_type;
	}

	/**
	 * Gets the full scope flag. If true, more stuff is in play.
	 **/
	public virtual bool getFullScope()
	{
		return m_fullScope;
	} //getFullScope

	/**
	 * Sets the full scope flag. If true, more stuff is in play.
	 **/
	public virtual void setFullScope(bool value)
	{
		m_fullScope = value;
	} //setFullScope

	/**
	**/
	public virtual bool isTreeView()
	{
		// View type is compared by Equals against TREE_VIEW; any other value, including null,
		// counts as a list view.
		return TREE_VIEW.Equals(m_viewType);
	} //isTreeView

	/**
	**/
	public virtual object getViewType()
	{
		return m_viewType;
	} //getViewType

	/**
	**/
	public virtual void setViewType(object value)
	{
		m_viewType = value;
	} //setViewType

	/**
	**/
	public virtual Type getType()
	{
		return m_type;
	} //getType

	/**
	**/
	public virtual void setType(Type type)
	{
		m_type = type;
	} //setType

	/**
	 * Gets the View that this context is bound to. May return null.
	**/
	public virtual View getView()
	{
		return (m_folder != null) ? m_folder.getView() : null;
	} //getView

	/**
	**/
	public virtual Folder getFolder()
	{
		return m_folder;
	} //getFolder

	/**
	**/
	public virtual void setFolder(Folder folder)
	{
		m_folder = folder;
	} //setFolder


	/**
	 * Gets the filter.
	**/
	public virtual com.quavavio.starteam.Filter getFilter()
	{
		return m_filter;
	} //getFilter

	/**
	 * Sets the filter.
	**/
	public virtual void setFilter(com.quavavio.starteam.Filter filter)
	{
		m_filter = filter;
	} //setFilter


	public static readonly object LIST_VIEW = "LIST_VIEW";
	public static readonly object TREE_VIEW = "TREE_VIEW";

	private bool m_fullScope;
	private Folder m_folder;
	private com.quavavio.starteam.Filter m_filter;
	private object m_viewType;
	private Type m_type;

} // class ItemsManagerContext


} // namespace 

/** END OF FILE **/
