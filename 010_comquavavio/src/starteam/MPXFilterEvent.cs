/*
 * Reads a filter event from raw broker message bytes. Its object ID and user ID come from required
 * data values after InitBlock sets both to -1. A user ID of -1 marks the event as public.
 */
namespace com.quavavio.starteam
{
	
	[com.ms.vjsharp.cor.JavaFlags(0x20)]
	public class MPXFilterEvent:MPXEvent
	{
		public virtual int getObjectID()
		{
			return m_nObjectID;
		}
		public virtual int getUserID()
		{
			return m_nUserID;
		}
		/// <summary>
		/// True only when the user ID is -1; a constructed event takes that value only from the
		/// message, because the required read either assigns the field or throws.
		/// </summary>
		public virtual bool isPublic()
		{
			return m_nUserID == - 1;
		}
		private int m_nObjectID;
		private int m_nUserID;
		
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal MPXFilterEvent(sbyte[] msg):base(msg)
		{
			InitBlock();
			m_nObjectID = getRequiredInteger(m_eventData, "ObjectID");
			m_nUserID = getRequiredInteger(m_eventData, "UserID");
			dump();
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(0x8002)]
		private void  InitBlock()
		{
			m_nObjectID = - 1;
			m_nUserID = - 1;
		}
		
		/// <summary>
		/// Appends the object ID and then the user ID, e.g. " (12, 4)".
		/// </summary>
		public override System.String ToString()
		{
			return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(base.ToString()).Append(" (").ToString()).Append(getObjectID()).ToString()).Append(", ").ToString()).Append(getUserID()).ToString()).Append(")").ToString();
		}
	}
}
