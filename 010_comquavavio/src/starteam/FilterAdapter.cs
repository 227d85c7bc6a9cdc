/*
 * Gives FilterListener implementers empty handlers for filter added, changed and deleted events,
 * so a subclass overrides only the events it needs. Cloning and ToString go through the J# object
 * helpers.
 */
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	[JavaInterfaces("1;com/quavavio/starteam/FilterListener;")]
	public abstract class FilterAdapter : FilterListener
	{
		virtual public void  filterAdded(FilterEvent e)
		{
		}
		virtual public void  filterChanged(FilterEvent e)
		{
		}
		virtual public void  filterDeleted(FilterEvent e)
		{
		}
		[JavaFlags(32772)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		new virtual protected internal object  MemberwiseClone()
		{
			// The J# clone helper runs before the shallow copy is made, and its result is
			// discarded.
			com.ms.vjsharp.lang.ObjectImpl.clone((System.Object) this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString((System.Object) this);
		}
		public FilterAdapter()
		{
		}
	}
}
