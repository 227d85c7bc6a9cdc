/*
 * A connect request that sends a workstation GUID, a host name and an API revision string. A
 * locale and a client description may follow, depending on revision checks made at push time. The
 * reply is a single GUID, which getClientID returns once pop has stored it, and null before that.
 * Retries are refused, and the route is resolved once for the class.
 */
using System.ComponentModel;

namespace com.quavavio.starteam.vts.comm
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
    internal class CmdServerConnect:CommandMacro
    {
		
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		
		private com.quavavio.util.GUID m_WorkstationID;
		
		private string m_hostName;
		
		private string m_apiRevision;
		
		private com.quavavio.util.GUID m_ClientID;
		
        public virtual com.quavavio.util.GUID getClientID()
        {
            return m_ClientID;
        }
		
        public CmdServerConnect(com.quavavio.util.GUID workstationID, string hostName, string apiRevision)
        {
            this.initFields();
			m_WorkstationID = workstationID;
			m_hostName = hostName;
			m_apiRevision = apiRevision;
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {
            return false;
        }
		
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void push(com.quavavio.starteam.vts.comm.Command aCmd)
        {
            aCmd.writeGUID(m_WorkstationID);
			aCmd.writeString(m_hostName);
			aCmd.writeString(m_apiRevision);
			// Each optional field is appended after the fixed three only when
			// SystemRevisionNumbers.equalOrGreater accepts the command's revision level and
			// m_apiRevision against the 100 / "1.9" threshold. The record therefore grows with the
			// revision.
			if (SystemRevisionNumbers.equalOrGreater(aCmd.getRevisionLevel(), m_apiRevision, 100, "1.9"))
			{
				// The locale written is the JVM-style default at push time, not one stored in the
				// command.
				aCmd.writeLocale(java.util.Locale.getDefault());
			}
			// This check is separate from the one above, with the threshold "1.13". When both
			// pass, the locale is written before the client description.
			if (SystemRevisionNumbers.equalOrGreater(aCmd.getRevisionLevel(), m_apiRevision, 100, "1.13"))
			{
				aCmd.writeString(ClientApplication.getDescription());
			}
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(com.quavavio.starteam.vts.comm.Command aCmd)
        {
            // The reply holds only the client GUID.
            m_ClientID = aCmd.readGUID();
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
        {
            return m_route;
        }
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        private void  initFields()
		{
			// The GUID fields are not touched here and keep their default null.
			m_hostName = null;
			m_apiRevision = null;
		}
		static CmdServerConnect()
		{
			m_route = CommandRouting.getCommandRoute(12741664191558231580L);
		}
    }
}
