/*
 * Gives the single ItemListListener callback, itemsChanged, an empty body for subclasses to
 * override. MemberwiseClone and ToString are routed through ObjectImpl.
 */
using com.ms.vjsharp.@lang;
using java.lang;
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/ItemListListener;")]
	public abstract class ItemListAdapter : ItemListListener
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][com.ms.vjsharp.cor.JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		public virtual void itemsChanged(ItemListEvent e)
		{
		}

		public ItemListAdapter()
		{
		}
	}
}
