/*
 * Reads a folder content event from raw broker message bytes. Its class ID, item ID and time are
 * required values from m_eventData. InitBlock sets them to -1 or null first, and the constructor
 * then overwrites each one or throws MPXException.
 */
namespace com.quavavio.starteam
{
	using com.ms.vjsharp.lang;
	
	using com.quavavio.util;
	
	
	using System;
	
	
	using System.ComponentModel;
	
	using IDispatch = com.ms.com.IDispatch;
	
	[com.ms.vjsharp.cor.JavaFlags(0x20)]
	public class MPXFolderContentEvent:MPXEvent
	{
		public virtual int getClassID()
		{
			return m_nClassID;
		}
		/// <summary>
		/// The folder ID is the message's ItemID value; no separate folder field exists.
		/// </summary>
		public virtual int getFolderID()
		{
			return m_nItemID;
		}
		public virtual com.quavavio.util.OLEDate getTime()
		{
			return m_time;
		}
		private int m_nClassID;
		private int m_nItemID;
		private com.quavavio.util.OLEDate m_time;
		
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal MPXFolderContentEvent(sbyte[] msg):base(msg)
		{
			InitBlock();
			m_nClassID = getRequiredInteger(m_eventData, "ClassID");
			m_nItemID = getRequiredInteger(m_eventData, "ItemID");
			m_time = getRequiredTime(m_eventData, "Time");
			dump();
		}

		[com.ms.vjsharp.cor.JavaFlags(0x8002)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_nClassID = - 1;
			m_nItemID = - 1;
			m_time = null;
		}
		
		/// <summary>
		/// Puts the folder ID before the class ID, the reverse of the field order, e.g. folder 12
		/// and class 3 give " (12, 3)".
		/// </summary>
		public override System.String ToString()
		{
			return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(base.ToString()).Append(" (").ToString()).Append(getFolderID()).ToString()).Append(", ").ToString()).Append(getClassID()).ToString()).Append(")").ToString();
		}
	}
}
