/*
 * Holds a single static helper for creating a new item under a parent folder or parent item, plus
 * the runtime's clone and ToString plumbing.
 */
using vjsharp = System;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
namespace com.elrevia.starteam.gui.model.action
{
	using starteam = com.quavavio.starteam;
	public class NewItemUtils
	{
		/// <summary>
		/// Hands the folder, parent item and type to APEUtils.addItem and returns its boolean
		/// result unchanged.
		/// </summary>
		public static bool createNewItem(starteam.Folder parentFolder, starteam.Item parentItem, starteam.Type itemType)
		{
			return APEUtils.addItem(parentFolder, parentItem, itemType);
		}
		public NewItemUtils()
		{
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
