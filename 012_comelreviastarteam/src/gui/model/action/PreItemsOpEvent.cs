/*
 * Carries the items about to be worked on and the operation that will act on them.
 * MultiItemsOperation builds one from the selection and passes it to preHookItems before
 * actionStarted runs.
 */
using vjsharp = System;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
using com.elrevia.starteam.gui.model.action;
namespace com.elrevia.starteam.gui.model.action
{
	using starteam = com.quavavio.starteam;
	public class PreItemsOpEvent:java.util.EventObject
	{
		public virtual starteam.Items getItems()
		{
			return m_items;
		}
		
		public virtual ItemsOperation getOperation()
		{
			return m_operation;
		}
		
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		private starteam.Items m_items;
		private ItemsOperation m_operation;
		/// <summary>
		/// The items field is set straight from the argument, so a null selection reaches listeners
		/// as null.
		/// </summary>
		public PreItemsOpEvent(System.Object source, starteam.Items items, ItemsOperation op):base(source)
		{
			m_items = null;
			m_items = items;
			m_operation = op;
		}
	}
}
