/*
 * Carries the outcome of an item operation to listeners: which items succeeded, failed or were
 * skipped, and which operation ran. MultiItemsOperation hands an instance to actionEnded.
 * OperationListenerManager passes instances to postHook and postSubHook.
 */
using vjsharp = System;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
using com.elrevia.starteam.gui.model.action;
namespace com.elrevia.starteam.gui.model.action
{
	using starteam = com.quavavio.starteam;
	public class PostItemsOpEvent:java.util.EventObject
	{
		public virtual starteam.Items getSuccess()
		{
			return m_success;
		}
		
		public virtual starteam.Items getFailed()
		{
			return m_failed;
		}
		
		public virtual starteam.Items getSkipped()
		{
			return m_skipped;
		}
		
		public virtual ItemsOperation getOperation()
		{
			return m_operation;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public new System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		private starteam.Items m_success;
		private starteam.Items m_failed;
		private starteam.Items m_skipped;
		private ItemsOperation m_operation;
		
		/// <summary>
		/// The null assignments are overwritten at once, so each field ends up holding exactly the
		/// argument passed, null included. Listeners that read the lists should allow for null.
		/// </summary>
		public PostItemsOpEvent(System.Object source, starteam.Items success, starteam.Items failed, starteam.Items skipped, ItemsOperation op):base(source)
		{
			m_success = null;
			m_failed = null;
			m_skipped = null;
			m_success = success;
			m_failed = failed;
			m_skipped = skipped;
			m_operation = op;
		}
	}
}
