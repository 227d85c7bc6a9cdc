/*
 * Wraps a library filter object and forwards each member to m_impl. Each member does its work
 * inside a try block that catches java.lang.Throwable and rethrows it through Wrapper.Wrap, so
 * callers see .NET exceptions only. Values cross the boundary through conversions: library objects
 * and arrays are wrapped on the way out, and wrappers are converted back to library types on the
 * way in. The class keeps no state other than m_impl, so every property read goes to the library
 * afresh.
 */
using System;
using global::com.quavavio.starteam;
using Elrevia.StarTeam.Util.JSharp;


namespace Elrevia.StarTeam
{
public class Filter : ISecurable
{
	public Filter(global::com.quavavio.starteam.Filter impl)
	{
		this.m_impl = impl;
	}

	/// <summary>
	/// Returns null for a null library filter, so optional results stay null instead of becoming an
	/// empty wrapper.
	/// </summary>
	public static Filter Wrap(global::com.quavavio.starteam.Filter impl)
	{
		if (impl != null)
			return new Filter(impl);
		return null;
	}
	
	/// <summary>
	/// Lets a Filter be passed wherever the library filter is expected; null converts to null.
	/// </summary>
	public static implicit operator global::com.quavavio.starteam.Filter(Filter arg)
	{
		if (arg != null)
			return arg.m_impl;
		else return null;
	}


	/// <summary>
	/// Each CONTEXT value is read from the library class on every access rather than being copied
	/// into a field here.
	/// </summary>
	public static int CONTEXT_SERVER
	{
		get
		{
			try
			{
				return global::com.quavavio.starteam.Filter.CONTEXT_SERVER;
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public static int CONTEXT_LOCAL
	{
		get
		{
			try
			{
				return global::com.quavavio.starteam.Filter.CONTEXT_LOCAL;
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public static int CONTEXT_LOCAL_AND_SERVER
	{
		get
		{
			try
			{
				return global::com.quavavio.starteam.Filter.CONTEXT_LOCAL_AND_SERVER;
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}


	/// <summary>
	/// Builds a new library filter. The type argument reaches the library through an implicit
	/// conversion to its library form; name, context and publicFilter are passed as given.
	/// </summary>
	public Filter(global::Elrevia.StarTeam.Type type, string name, int context, bool publicFilter)
	{
		this.m_impl = new global::com.quavavio.starteam.Filter(type, name, context, publicFilter);
	}


	/// <summary>
	/// Clones the library object through ICloneable and hands the clone to the general
	/// Wrapper.Wrap, whereas Copy calls the library copy and always wraps the result as a Filter.
	/// </summary>
	public virtual object Clone()
	{
		try
		{
			return Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(((System.ICloneable)this.m_impl).Clone());
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}

	public virtual bool HasPermission(int permissions)
	{
		try
		{
			// The answer comes from the library filter alone, since this wrapper keeps no
			// permission state.
			return this.m_impl.hasPermission(permissions);
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}

	public virtual void Delete()
	{
		try
		{
			// Acts on the library filter only; this wrapper keeps its m_impl afterwards, so
			// IsDeleted and the other properties can still be read through it.
			this.m_impl.delete();
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}

	public virtual void Update()
	{
		try
		{
			this.m_impl.update();
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}

	public virtual void AppendGroupSortInfo(bool group, string propertyName, bool ascending)
	{
		try
		{
			// The three arguments pass straight to the library; GroupSortInfo reads the library's
			// current list back.
			this.m_impl.appendGroupSortInfo(group, propertyName, ascending);
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}

	public virtual void ClearGroupSortInfo()
	{
		try
		{
			this.m_impl.clearGroupSortInfo();
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}

	public virtual void ClearColumns()
	{
		try
		{
			this.m_impl.clearColumns();
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}

	public virtual void AppendColumn(string propertyName, int pixelWidth)
	{
		try
		{
			this.m_impl.appendColumn(propertyName, pixelWidth);
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}

	public virtual void MakePublic()
	{
		try
		{
			this.m_impl.makePublic();
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}

	public virtual bool IsEqualTo(Filter filter)
	{
		try
		{
			// The argument converts to the library filter first, so a null Filter reaches the
			// library as null.
			return this.m_impl.isEqualTo((global::com.quavavio.starteam.Filter)filter);
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}

	public virtual Filter Copy()
	{
		try
		{
			return Wrap(this.m_impl.copy());
		}
		catch(java.lang.Throwable e)
		{
			throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
		}
	}


	public GroupSortInfoCollection GroupSortInfo
	{
		get
		{
			try
			{
				// Each read wraps the library's current array in a new collection. The setter
				// hands the library an array converted from the collection it is given.
				return GroupSortInfoCollection.Wrap(this.m_impl.getGroupSortInfo());
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}

		set
		{
			try
			{
				this.m_impl.setGroupSortInfo((global::com.quavavio.starteam.GroupSortInfo[])value);
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public bool IsDirty
	{
		get
		{
			try
			{
				return this.m_impl.isDirty();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public ColumnInfoCollection ColumnInfo
	{
		get
		{
			try
			{
				// Like GroupSortInfo, each read builds a new collection around the library array,
				// and the setter converts the collection back.
				return ColumnInfoCollection.Wrap(this.m_impl.getColumnInfo());
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}

		set
		{
			try
			{
				this.m_impl.setColumnInfo((global::com.quavavio.starteam.ColumnInfo[])value);
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public ISecurableContainer ParentContainer
	{
		get
		{
			try
			{
				// Builds a new ISecurableContainerAdapter around whatever the library returns, on
				// every read.
				return new ISecurableContainerAdapter(this.m_impl.getParentContainer());
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public bool IsNew
	{
		get
		{
			try
			{
				return this.m_impl.isNew();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public PropertyCollection Properties
	{
		get
		{
			try
			{
				return PropertyCollection.Wrap(this.m_impl.getProperties());
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public Type Type
	{
		get
		{
			try
			{
				// Wraps the library type through Type.Wrap on each read.
				return Elrevia.StarTeam.Type.Wrap(this.m_impl.getType());
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public int UserID
	{
		get
		{
			try
			{
				return this.m_impl.getUserID();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public int GroupingDepth
	{
		get
		{
			try
			{
				return this.m_impl.getGroupingDepth();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public bool IsDeleted
	{
		get
		{
			try
			{
				return this.m_impl.isDeleted();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public string Name
	{
		get
		{
			try
			{
				return this.m_impl.getName();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}

		set
		{
			try
			{
				this.m_impl.setName(value);
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public int ID
	{
		get
		{
			try
			{
				return this.m_impl.getID();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public bool IsPublic
	{
		get
		{
			try
			{
				return this.m_impl.isPublic();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public int QueryID
	{
		get
		{
			try
			{
				return this.m_impl.getQueryID();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}

		set
		{
			try
			{
				this.m_impl.setQueryID(value);
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public string DebugString
	{
		get
		{
			try
			{
				return this.m_impl.toDebugString();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}


	public ACL ACL
	{
		get
		{
			try
			{
				// Each read wraps the library entries through ACL.Wrap; the setter converts the
				// ACL to a library AclEntry array.
				return Elrevia.StarTeam.ACL.Wrap(this.m_impl.getACL());
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}

		set
		{
			try
			{
				this.m_impl.setACL((global::com.quavavio.starteam.AclEntry[])value);
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}

	public int Context
	{
		get
		{
			try
			{
				// Context is the int held by the library; the same kind of int is passed to the
				// four-argument constructor.
				return this.m_impl.getContext();
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}

		set
		{
			try
			{
				this.m_impl.setContext(value);
			}
			catch(java.lang.Throwable e)
			{
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
			}
		}
	}


	//
	// Private data
	//
	private global::com.quavavio.starteam.Filter m_impl = null;
}
}
