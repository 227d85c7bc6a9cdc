#region Imports


using com.quavavio.starteam.vts.comm;

#endregion Imports
namespace com.quavavio.starteam
{
	/// <summary>
	/// Static holder for one security-log fetch; the fields below are shared state between
	/// getSecurityLog and the command's callback, so two fetches must not run at the same time.
	/// </summary>
	internal class SecurityLog
	{
		#region Private static variables
		private static java.util.Vector s_SEC_LOG_ENTRIES;
		private static java.util.Hashtable s_WORKSTATIONS = new java.util.Hashtable();    	// iWorkstationID -> Workstation object
		private static Server s_SERVER;
		#endregion

		#region Public static methods
		/// <summary>
		/// Retreives the security log for the given server
		/// </summary>
		/// <param name="server">StarTeam server</param>
		/// <param name="secEventType">a SecurityEventType.eXXXXX value or 0 (zero) for all</param>
		/// <returns>SecurityLogEntry[] or empty array if none.</returns>
		public static SecurityLogEntry[] getSecurityLog(Server server, int secEventType)
		{
			// A new vector on each call keeps entries from an earlier fetch out of this result.
			s_SEC_LOG_ENTRIES = new java.util.Vector();
			// Clears workstations left from the previous fetch so each entry only links to one
			// read in this response.
			s_WORKSTATIONS.clear();
			s_SERVER = server;
    	
			// Executing the command is expected to call readSecurityEntries, which fills the two
			// static collections before the loop below reads them.
			Cmd_GetSecurityLog cmd = new Cmd_GetSecurityLog(server, secEventType);
			cmd.execute();

			// Point each SecurityLogEntry object at its Workstation object from the Workstation hashtable.
			java.util.Enumeration e = s_SEC_LOG_ENTRIES.elements();
			while (e.hasMoreElements())
			{
				SecurityLogEntry objSECLOGENTRY = (SecurityLogEntry)e.nextElement();
				// Workstations arrive after all entries in the stream, so the link can only be
				// made here; an ID with no matching workstation leaves m_workstation null.
				objSECLOGENTRY.m_workstation = (Workstation)s_WORKSTATIONS.get(new java.lang.Integer(objSECLOGENTRY.getWorkstationID()));
			}
			// ... and copy the SecurityLogEntry objects into an array.
			int arraySize = s_SEC_LOG_ENTRIES.size();
			if (arraySize < 0)
			{
				throw new java.lang.NegativeArraySizeException();
			}
			// Zero entries give an empty array, never null.
			SecurityLogEntry[] arySecurityLogEntries = new SecurityLogEntry[arraySize];
			s_SEC_LOG_ENTRIES.copyInto(arySecurityLogEntries);
  
			return arySecurityLogEntries;
		}
		#endregion

		#region Cmd_GetSecurityLog support methods

		// Read SecurityLogEntry, Workstation, and IDS objects.
		internal static void readSecurityEntries(Command cmd)
		{
			// Read the state snapshot of all SecurityLogEntry objects that were modified.
			int entrySize = cmd.readInt();
			for (int i = 0; i < entrySize; ++i)
			{
				// Each call reads one record, including its event-specific IDs, and appends it to
				// the shared vector.
				SecurityLogEntry.readEntry(cmd, s_SEC_LOG_ENTRIES, s_SERVER);
			}
			// Read the state snapshot of all Workstation objects that were modified.
			int workstationSize = cmd.readInt();
			for (int i = 0; i < workstationSize; ++i)
			{
				Workstation.readGuts(cmd, s_WORKSTATIONS);
			}
			// Read the IDs associated with the state snapshot (not currently used).
			int idsSize = cmd.readInt();
			// These pairs are read only to advance past them in the stream; skipping the reads
			// would misalign anything read afterwards.
			for (int i = 0; i < idsSize; i++)
			{
				int parentID = cmd.readInt();  //	uSubTypeID
				string strIDS = cmd.readString();
			}
		}

		#endregion
	}
}
