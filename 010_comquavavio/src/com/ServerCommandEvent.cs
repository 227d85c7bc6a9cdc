/*
 * Describes one command tracked by a NetMonitor, as the monitor stood when the event was built.
 * The constructor copies the session ID, command number, command ID and name into fields;
 * listeners read those copies through the getters, so later changes in the monitor do not alter
 * the event.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;

namespace com
{
	namespace quavavio
	{
		namespace starteam
		{
			namespace vts
			{
				namespace comm
				{
					public class ServerCommandEvent:java.util.EventObject
					{
						public virtual int getSessionID()
						{
							return m_ID;
						}
						
						public virtual int getCommandCount()
						{
							return m_nCommand;
						}
						
						public virtual int getCommandID()
						{
							return m_commandID;
						}
						
						public virtual System.String getCommandName()
						{
							return m_commandName;
						}
						
						/// <summary>
						/// Stored as an int and widened to long on return; getBytesReceived works
						/// the same way.
						/// </summary>
						public virtual long getBytesSent()
						{
							return m_sent;
						}
						
						public virtual long getBytesReceived()
						{
							return m_received;
						}
						
						public virtual long getCommandTime()
						{
							return m_time;
						}
						
						public virtual bool isCommandFinished()
						{
							return m_bFinished;
						}
						
						/// <summary>
						/// Success means only that no Throwable was passed to the constructor. An
						/// unfinished command with no error also reports success.
						/// </summary>
						public virtual bool isSuccessful()
						{
							return m_error != null?false:true;
						}
						
						public virtual java.lang.Throwable getError()
						{
							return m_error;
						}
						
						public virtual int getPendingCommandCount()
						{
							return m_nPending;
						}
						
						private int m_ID;
						private int m_nCommand;
						private int m_commandID;
						private System.String m_commandName;
						private bool m_bFinished;
						private java.lang.Throwable m_error;
						private int m_sent;
						private int m_received;
						
						private long m_time;
						private int m_nPending;
						
						[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8000 | 0x2)] private void  initializeFields()
						{
							m_ID = 0;
							m_nCommand = 0;
							m_commandID = 0;
							m_commandName = null;
							m_bFinished = false;
							m_error = null;
							m_sent = 0;
							m_received = 0;
							m_time = 0;
							m_nPending = 0;
						}
						[JavaFlags(0)] internal ServerCommandEvent(NetMonitor nm, bool bFinished, java.lang.Throwable e):base(nm)
						{
							initializeFields();
							m_ID = nm.getSessionID();
							m_nCommand = nm.getCommandNumber();
							m_commandID = nm.getCommandID();
							m_commandName = nm.getCommandName();
							m_bFinished = bFinished;
							// Byte counts and command time are read only for a finished command.
							// For a command still running, they stay 0 from initializeFields.
							if (m_bFinished)
							{
								m_sent = nm.getBytesSent();
								m_received = nm.getBytesReceived();
								m_time = nm.getCommandTime();
							}
							m_error = e;
							// Read from the static NetMonitor count at construction time, not from
							// nm.
							m_nPending = NetMonitor.getRunningCommandCount();
						}
					}
				}
			}
		}
	}
}
