namespace com.quavavio.starteam
{
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/// <summary>
/// Class MPXQueryEvent.
/// </summary>
[JavaFlags(32)] 
public class MPXQueryEvent : MPXEvent
{
	private int m_nObjectID;
	private int m_nUserID;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXQueryEvent"/> class.
	/// </summary>
	/// <param name="msg">An arrray of signed bytes.</param>
	[JavaThrownExceptions("1;com/quavavio/starteam/MPXException;"), JavaFlags(0)] 
	internal MPXQueryEvent(sbyte[] msg) : base(msg)
	{
		initFields();
		m_nObjectID = getRequiredInteger(m_eventData, "ObjectID");
		m_nUserID = getRequiredInteger(m_eventData, "UserID");
		
		dump();
	}
	
	/// <summary>
	/// Gets the object ID.
	/// </summary>
	public virtual int getObjectID()
	{
		return m_nObjectID;
	}
	
	/// <summary>
	/// Gets the user ID.
	/// </summary>
	public virtual int getUserID()
	{
		return m_nUserID;
	}
	
	/// <summary>
	/// Determines whether this instance is public.
	/// </summary>
	/// <returns>
	/// 	<c>true</c> if this instance is public; otherwise, <c>false</c>.
	/// </returns>
	public virtual bool isPublic()
	{
		// A user ID of -1 means the query is public. The same value is used when the field is
		// unset.
		return (m_nUserID == - 1);
	}
	
	public  override String ToString()
	{
		return (((((base.ToString() + " (") + getObjectID()) + ", ") + getUserID()) + ")");
	}
	
	[EditorBrowsableAttribute(EditorBrowsableState.Advanced), JavaFlags(32770)] 
	private void  initFields()
	{
		m_nObjectID = - 1;
		m_nUserID = - 1;
	}
}
}
