/*
 * Gives FolderTreeListener implementers an empty folderTreeChanged handler, so a subclass
 * overrides only what it needs. Cloning and ToString go through the J# object helpers.
 */
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	[JavaInterfaces("1;com/quavavio/starteam/FolderTreeListener;")]
	public abstract class FolderTreeAdapter : FolderTreeListener
	{
		virtual public void  folderTreeChanged(FolderTreeEvent e)
		{
		}
		[JavaFlags(32772)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		new virtual protected internal object  MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone((System.Object) this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString((System.Object) this);
		}
		public FolderTreeAdapter()
		{
		}
	}
}
