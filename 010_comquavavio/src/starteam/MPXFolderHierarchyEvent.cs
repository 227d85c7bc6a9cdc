/*
 * Represents a folder hierarchy change, built either from raw broker message bytes or locally from
 * just a folder ID. The message-based constructor reads the required ItemID and Time. The local
 * constructor passes fixed Folder, Hierarchy and Modify names to the base and leaves the time
 * null. The create-view and delete-view flags are never read from a message; other code in the
 * package sets them after construction.
 */
namespace com.quavavio.starteam
{
	using com.ms.vjsharp.lang;
	
	using com.quavavio.util;
	
	
	using System;
	
	
	using System.ComponentModel;
	
	using IDispatch = com.ms.com.IDispatch;
	
	[com.ms.vjsharp.cor.JavaFlags(0x20)]
	public class MPXFolderHierarchyEvent:MPXEvent
	{
		public virtual int getFolderID()
		{
			return m_nItemID;
		}
		public virtual com.quavavio.util.OLEDate getTime()
		{
			return m_time;
		}
		/// <summary>
		/// One-way: nothing in this class clears the flag once it is set.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		internal virtual void  setIsCreateViewEvent()
		{
			m_bIsCreateViewEvent = true;
		}
		public virtual bool isCreateViewEvent()
		{
			return m_bIsCreateViewEvent;
		}
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		internal virtual void  setIsDeleteViewEvent()
		{
			m_bIsDeleteViewEvent = true;
		}
		public virtual bool isDeleteViewEvent()
		{
			return m_bIsDeleteViewEvent;
		}
		private int m_nItemID;
		private com.quavavio.util.OLEDate m_time;
		private bool m_bIsCreateViewEvent;
		private bool m_bIsDeleteViewEvent;
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		internal MPXFolderHierarchyEvent(sbyte[] msg):base(msg)
		{
			InitBlock();
			m_nItemID = getRequiredInteger(m_eventData, "ItemID");
			m_time = getRequiredTime(m_eventData, "Time");
			dump();
		}
		
		/// <summary>
		/// Builds a synthetic Modify event with no message behind it, so getTime returns null for
		/// events made this way.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		internal MPXFolderHierarchyEvent(int nFolderID):base("Folder", "Hierarchy", "Modify")
		{
			InitBlock();
			m_nItemID = nFolderID;
		}

		[com.ms.vjsharp.cor.JavaFlags(0x8002)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_nItemID = - 1;
			m_time = null;
			m_bIsCreateViewEvent = false;
			m_bIsDeleteViewEvent = false;
		}
		
		/// <summary>
		/// Appends only the folder ID, e.g. " (12)".
		/// </summary>
		public override System.String ToString()
		{
			return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(base.ToString()).Append(" (").ToString()).Append(getFolderID()).ToString()).Append(")").ToString();
		}
	}
}
