namespace com.quavavio.starteam
{
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Vector = java.util.Vector;

/// <summary>
/// Class MPXNotifyEvent.
/// </summary>
[JavaFlags(32)] 
public class MPXNotifyEvent : MPXEvent
{
	private int m_classID;
	private int m_objectID;
	private int[] m_userIDs;
	private int m_state;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXNotifyEvent"/> class.
	/// </summary>
	/// <param name="msg">An arrray of signed bytes.</param>
	[JavaThrownExceptions("1;com/quavavio/starteam/MPXException;"), JavaFlags(0)] 
	internal MPXNotifyEvent(sbyte[] msg) : base(msg)
	{
		initFields();
		// Each of these fields is required, so a message without them fails the constructor with
		// an MPXException.
		m_classID = getRequiredInteger(m_eventData, "ClassID");
		m_objectID = getRequiredInteger(m_eventData, "ObjectID");
		// The user IDs are kept as parsed and handed out without copying.
		m_userIDs = getRequiredIntArray(m_eventData, "UserIDs");
		
		dump();
	}
	
	/// <summary>
	/// Gets the class ID.
	/// </summary>
	public virtual int getClassID()
	{
		return m_classID;
	}
	
	/// <summary>
	/// Gets the object ID.
	/// </summary>
	public virtual int getObjectID()
	{
		return m_objectID;
	}
	
	/// <summary>
	/// Gets the user IDs.
	/// </summary>
	public virtual int[] getUserIDs()
	{
		return m_userIDs;
	}
	
	public  override String ToString()
	{
		// The class ID is not included in this text.
		return (((base.ToString() + " (") + getObjectID()) + ", ") + toString(getUserIDs()) + ")";
	}
	
	[EditorBrowsableAttribute(EditorBrowsableState.Advanced), JavaFlags(32770)] 
	private void  initFields()
	{
		// -1 marks a field as not yet read from the message.
		m_classID = - 1;
		m_objectID = - 1;
		m_userIDs = null;
		m_state = 0;
	}
}
}
