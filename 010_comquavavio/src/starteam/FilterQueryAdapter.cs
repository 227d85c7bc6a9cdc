/*
 * Gives empty implementations of every filter and query listener callback, so a subclass overrides
 * only the events it needs. The class is abstract and is used only through such subclasses.
 * MemberwiseClone calls ObjectImpl.clone before the base copy, and ToString takes its text from
 * ObjectImpl.jloToString.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavavio.starteam;

namespace com.quavavio.starteam
{
	
	[JavaInterfaces("2;com/quavavio/starteam/FilterListener;com/quavavio/starteam/QueryListener;")]
	public abstract class FilterQueryAdapter : FilterListener, QueryListener
	{
		public virtual void  filterAdded(FilterEvent e)
		{
		}
		public virtual void  filterChanged(FilterEvent e)
		{
		}
		public virtual void  filterDeleted(FilterEvent e)
		{
		}
		public virtual void  queryAdded(QueryEvent e)
		{
		}
		public virtual void  queryChanged(QueryEvent e)
		{
		}
		public virtual void  queryDeleted(QueryEvent e)
		{
		}
		
		public FilterQueryAdapter()
		{
		}
		
		[JavaFlags(32772)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);

			return base.MemberwiseClone();
		}
		
		[JavaFlags(32769)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
