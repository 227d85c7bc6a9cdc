using System;
using System.ComponentModel;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using java.util;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Describes a change to the items of one type within a folder.
	/// </summary>
	public partial class ItemListEvent : EventObject
	{
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
		private void InitBlock()
		{
			m_type = null;
		}

		/// <summary>
		/// Get the folder in which the change occurred.
		/// </summary>
		public virtual Folder getFolder()
		{
			// The cast holds because the constructor always passes the folder as the source.
			return (Folder) getSource();
		}
		
		/// <summary>
		/// Get the Type of the item(s) that were changed.
		/// </summary>
		public virtual Type getType()
		{
			return m_type;
		}
		
		/// <summary>
		/// Convert the event to a string that can be displayed for debug
		/// purposes.
		/// </summary>
		public override System.String ToString()
		{
			Folder folder = getFolder();
			Type type = getType();
			// The folder and the type are both expected to be non-null here.
			return new java.lang.StringBuffer().append("ItemListEvent(\"").append(folder.getName()).append("\", ").append(type.getName()).append(")").ToString();
		}
		
		internal ItemListEvent(Folder folder, Type type) : base(folder)
		{
			InitBlock();
			m_type = type;
		}
	}
}
