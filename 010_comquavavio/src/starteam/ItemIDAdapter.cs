/*
 * Gives the three ItemIDListener callbacks (added, changed, removed) empty bodies, so a subclass
 * overrides only the ID events it needs. MemberwiseClone and ToString are routed through
 * ObjectImpl.
 */
using com.ms.vjsharp.@lang;
using java.lang;
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/ItemIDListener;")]
	public abstract class ItemIDAdapter : ItemIDListener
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

		public virtual void itemAdded(ItemIDEvent e)
		{
		}

		public virtual void itemChanged(ItemIDEvent e)
		{
		}

		public virtual void itemRemoved(ItemIDEvent e)
		{
		}

		public ItemIDAdapter()
		{
		}
	}
}
