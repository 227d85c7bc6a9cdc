/*
 * Parses an MPX class event from a raw message: the base constructor reads the message, then the
 * required ClassID and Time entries are taken from its event data.
 */
using com.ms.vjsharp.cor;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	public class MPXClassEvent : MPXEvent
	{
		private int m_nClassID = -1;
		private OLEDate m_time = null;

		[JavaFlags(0), JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal MPXClassEvent(sbyte[] msg)
			: base(msg)
		{
			m_nClassID = getRequiredInteger(m_eventData, "ClassID");
			m_time = getRequiredTime(m_eventData, "Time");
			dump();
		}
		
		public virtual int getClassID()
		{
			return m_nClassID;
		}
		
		public virtual OLEDate getTime() 
		{
			return m_time;
		}
		
		public override string ToString()
		{
			return base.ToString() + " (" + getClassID() + ")";
		}
	}
}
