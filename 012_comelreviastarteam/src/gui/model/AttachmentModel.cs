/*
 * Keeps an editable list of an item's attachments and records each edit so it can be applied to
 * the item later. setItem loads the item's current attachments into the visible list.
 * addNewAttachment and removeAttachment change that list and log the change as a pending addition
 * or removal. updateAttachments drops additions that were removed again, reports whether anything
 * is still pending and, when asked, sends the additions and removals to the item.
 */
namespace com.elrevia.starteam.gui.model
{
	using System;
	public class AttachmentModel
	{
		private com.quavavio.starteam.Item m_item;
		/// <summary>
		/// Pending additions; each entry is also in m_data until it is removed.
		/// </summary>
		private java.util.Vector m_new;
		/// <summary>
		/// Pending removals, which can hold both loaded attachments and ones added since setItem.
		/// </summary>
		private java.util.Vector m_remove;
		private java.util.Vector m_data;
		
		public AttachmentModel()
		{
			m_item = null;
			m_new = new java.util.Vector();
			m_remove = new java.util.Vector();
			m_data = new java.util.Vector();
		}
		
		public virtual void  setItem(com.quavavio.starteam.Item item)
		{
			clearAll();
			m_item = item;
			System.String[] names = item.getAttachmentNames();
			int[] ids = item.getAttachmentIDs();
			// Names and IDs are paired by index, so entry i of each array describes the same
			// attachment.
			for (int i = 0; i < ids.Length; i++)
				addAttachment(names[i], ids[i]);
		}
		
		private void  addAttachment(System.String name, int id)
		{
			m_data.addElement(new Attachment(this, name, id));
		}
		
		public virtual void  addNewAttachment(System.String name, int id)
		{
			Attachment attachment = new Attachment(this, name, id);
			m_new.addElement(attachment);
			m_data.addElement(attachment);
		}
		
		public virtual void  removeAttachment(System.Object remove)
		{
			m_remove.addElement(remove);
			m_data.removeElement(remove);
		}
		
		public virtual java.util.Vector getAttachmentData()
		{
			return m_data;
		}
		
		public virtual System.Object[] getAttachmentArray()
		{
			System.Object[] attachments = new System.Object[m_data.size()];
			m_data.copyInto(attachments);
			return attachments;
		}
		
		public static System.String getAttachmentName(System.Object att)
		{
			if (att is Attachment)
				return ((Attachment) att).getName();
			return null;
		}
		
		public static int getAttachmentID(System.Object att)
		{
			if (att is Attachment)
				return ((Attachment) att).getID();
			return - 1;
		}
		
		public virtual void  clearAll()
		{
			m_data.removeAllElements();
			m_new.removeAllElements();
			m_remove.removeAllElements();
		}
		
		public virtual bool updateAttachments(bool doChange)
		{
			// Walking backwards keeps indexes valid while pairs are removed. For example, new [A,
			// B] with remove [B] leaves new [A] and remove empty, so the method returns true and,
			// with doChange, only A is added. With doChange false the lists are still pruned, but
			// the item is not touched.
			for (int i = m_new.size() - 1; i >= 0; i--)
			{
				System.Object o = m_new.elementAt(i);
				if (m_remove.contains(o))
				{
					m_remove.removeElement(o);
					m_new.removeElement(o);
				}
			}
			
			if ((m_new.size() == 0) && (m_remove.size() == 0))
				return false;
			
			for (int i = 0; i < m_new.size(); i++)
				if (doChange)
				{
					Attachment a = (Attachment) m_new.elementAt(i);
					m_item.addAttachment(a.getName(), a.getID());
				}
			for (int i = 0; i < m_remove.size(); i++)
				if (doChange)
				{
					Attachment a = (Attachment) m_remove.elementAt(i);
					m_item.removeAttachment(a.getID());
				}
			return true;
		}
		
		private class Attachment
		{
			public Attachment(AttachmentModel enclosingInstance, System.String name, int id)
			{
				InitBlock(enclosingInstance);
				m_name = name;
				m_id = id;
			}
			public virtual System.String getName()
			{
				return m_name;
			}
			public virtual int getID()
			{
				return m_id;
			}
			public override System.String ToString()
			{
				return m_name;
			}
			/// <summary>
			/// Two attachments match when both name and ID are equal, which lets updateAttachments
			/// find an added attachment in the removal list.
			/// </summary>
			public  override bool Equals(System.Object obj)
			{
				if (obj is Attachment)
				{
					Attachment other = (Attachment) obj;
					if (other.getName().Equals(m_name) && other.getID() == m_id)
						return true;
				}
				return false;
			}
			
			private void  InitBlock(AttachmentModel enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private AttachmentModel enclosingInstance;
			
			private int m_id;
			private System.String m_name;
		}
	}
}
