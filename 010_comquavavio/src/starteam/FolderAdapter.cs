/*
 * Gives FolderListener implementers empty handlers for folder added, moved, changed and removed
 * events, so a subclass overrides only the events it needs. Cloning and ToString go through the J#
 * object helpers, as in the other adapters.
 */
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	[JavaInterfaces("1;com/quavavio/starteam/FolderListener;")]
	public abstract class FolderAdapter : FolderListener
	{
		virtual public void  folderAdded(FolderEvent e)
		{
		}
		virtual public void  folderMoved(FolderEvent e)
		{
		}
		virtual public void  folderChanged(FolderEvent e)
		{
		}
		virtual public void  folderRemoved(FolderEvent e)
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
		public FolderAdapter()
		{
		}
	}
}
