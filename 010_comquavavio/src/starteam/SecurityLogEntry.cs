/*
 * Represents one security log record that the server sends inside a command reply.
 * SecurityLog.readSecurityEntries calls readEntry once per record. readEntry reads the fixed
 * fields, then reads the extra IDs that the event type calls for, builds an entry and appends it
 * to the shared vector. The internal m_workstation field stays null until
 * SecurityLog.getSecurityLog looks up each entry's workstation ID and fills it in. The getters
 * return the stored values, and ToString builds a one-line description from them.
 */
#region Imports


using com.quavavio.util;
using com.quavavio.starteam.vts.comm;

#endregion Imports
namespace com.quavavio.starteam
{
	public class SecurityLogEntry
	{
		#region Public static interface declaration
		/// <summary>
		/// The switch in readEntry uses these numbers as literals, not these names. A new event
		/// type that carries IDs therefore needs its own case there, because the default case reads
		/// no fields after the display text.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterface]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public class SecurityEventType
		{
			///
			/// <summary>* /* 0 (P13427) */	
			public const int eUnknownEvent = 0;
	
			///
			/// <summary>* /* 0x00000001 (P12640) */	
			public const int eLogon = 1;
			///
			/// <summary>* /* 0x00000002 (P12640) */	
			public const int eLogout = 2;
			///
			/// <summary>* /* 0x00000003 (P12640) */	
			public const int eSuspendedAccount = 3;
			///
			/// <summary>* /* 0x00000004 (P12640) */	
			public const int eAccessTimeRestricted = 4;
			///
			/// <summary>* /* 0x00000005 (P12640) */	
			public const int eNoSuchLoginName = 5;
			///
			/// <summary>* /* 0x00000006 (P12640) */	
			public const int eLoginFailure = 6;
			///
			/// <summary>* /* 0x00000007 (P12640) */	
			public const int ePasswordExpired = 7;
			public const int eLockout = 8;
	
			///
			/// <summary>* /* 0x00000010 (P12640) */	
			public const int ePolicyChange = 16;
	
			///
			/// <summary>* /* 0x00000100 (P12640) */	
			public const int eUserGroupAdd = 256;
			///
			/// <summary>* /* 0x00000101 (P12640) */	
			public const int eUserGroupDrop = 257;
			///
			/// <summary>* /* 0x00000102 (P12640) */	
			public const int eUserGroupEdit = 258;
			///
			/// <summary>* /* 0x00000103 (P12640) */	
			public const int eUserGroupStatusChange = 259;
			///
			/// <summary>* /* 0x00000104 (P12640) */	
			public const int eUserGroupForceLogout = 260;
			///
			/// <summary>* /* 0x00000105 (P12640) */	
			public const int eUserChange = 261;		//  uses UserGroupSecLogID
	
			///
			/// <summary>* /* 0x00001000 (P12640) */	
			public const int eObjectACLAddEdit = 4096;
			///
			/// <summary>* /* 0x00001001 (P12640) */	
			public const int eObjectACLDelete = 4097;
			///
			/// <summary>* /* 0x00001002 (P12640) */	
			public const int eObjectACLAddOwner = 4098;
			///
			/// <summary>* /* 0x00001003 (P12640) */	
			public const int eObjectACLDropOwner = 4099;
			///
			/// <summary>* /* 0x00001004 (P12640) */	
			public const int eObjectACLAcquireOwnership = 4100;
	
			///
			/// <summary>* /* 0x00010000 (P12640) */	
			public const int eContainerACLAddEdit = 65536;
			///
			/// <summary>* /* 0x00010001 (P12640) */	
			public const int eContainerACLDelete = 65537;
	
			///
			/// <summary>* /* 0x00100000 (P13427) */	
			public const int eObjectAccessCheck = 1048576;  //  uses AccessCheckSecLogID
		}
		#endregion Public static interface declaration

		#region Private variables
		/// <summary>
		/// getUser uses this server to turn m_userID into a User object.
		/// </summary>
		private Server m_server;
		
		/// <summary>
		/// Holds the raw event type read from the stream; it is 0 (eUnknownEvent) after initFields.
		/// </summary>
		private int m_eSecEventType;
		private int m_userID;
		/// <summary>
		/// SecurityLog.getSecurityLog uses this ID as the key into its workstation table when it
		/// sets m_workstation; it defaults to -1.
		/// </summary>
		private int m_workstationID;
		private OLEDate m_timestamp;
		private bool m_bFailure;
		private string m_objectDisplayText;
		
		// NOT PART OF THE P12640 SERVER! THIS IS A CLIENT-SIDE OPTIMIZATION.
		internal Workstation m_workstation = null;		
		
		/// <summary>
		/// When readEntry builds the entry, at most one of these four is non-null, chosen by the
		/// event type; for events in the default case all four stay null.
		/// </summary>
		private AccessCheckSecLogID m_accessCheckSecLogID = null;
		private ContainerACLSecLogID m_containerACLSecLogID = null;
		private ObjectACLSecLogID m_objectACLSecLogID = null;
		private UserGroupSecLogID m_userGroupSecLogID = null;
		#endregion Private variables
		#region SecurityLogEntry methods
		/// <summary>
		/// The private constructor only applies the defaults in initFields.
		/// </summary>
		private SecurityLogEntry()
		{
			SecurityLogEntry _this = this;
			_this.initFields();
		}
		
		/// <summary>
		/// initFields runs first and the arguments then overwrite each field. m_workstation is not
		/// a parameter, so it stays null after construction.
		/// </summary>
		internal SecurityLogEntry(Server server, int eSecEventType, int userID, int workstationID, OLEDate timestamp, bool bFailure, string objectDisplayText, UserGroupSecLogID userGroupSecLogID, ContainerACLSecLogID containerACLSecLogID, ObjectACLSecLogID objectACLSecLogID, AccessCheckSecLogID accessCheckSecLogID)
		{
			SecurityLogEntry _this = this;
			_this.initFields();
			m_server = server;
			m_eSecEventType = eSecEventType;
			m_userID = userID;
			m_workstationID = workstationID;
			m_timestamp = timestamp;
			m_bFailure = bFailure;
			m_objectDisplayText = objectDisplayText;
			m_userGroupSecLogID = userGroupSecLogID;
			m_containerACLSecLogID = containerACLSecLogID;
			m_objectACLSecLogID = objectACLSecLogID;
			m_accessCheckSecLogID = accessCheckSecLogID;
		}

		public virtual int getUserID()
		{
			return m_userID;
		}

		public virtual User getUser()
		{
			// Each call asks the server again for the user with this ID; nothing is cached on the
			// entry.
			return m_server.getUser(m_userID);
		}

		public virtual int getWorkstationID()
		{
			return m_workstationID;
		}

		/// <summary>
		/// Returns null until getSecurityLog has linked the entry. It also stays null if that batch
		/// held no workstation record with a matching ID.
		/// </summary>
		public virtual Workstation getWorkstation()
		{
			return m_workstation;
		}
		
		public virtual OLEDate getTimestamp()
		{
			return m_timestamp;
		}
		
		public virtual bool isFailure()
		{
			return m_bFailure;
		}

		public virtual string getObjectDisplayText()
		{
			return m_objectDisplayText;
		}

		public virtual UserGroupSecLogID getUserGroupSecLogID()
		{
			return m_userGroupSecLogID;
		}
		
		public virtual ContainerACLSecLogID getContainerACLSecLogID()
		{
			return m_containerACLSecLogID;
		}

		public virtual ObjectACLSecLogID getObjectACLSecLogID()
		{
			return m_objectACLSecLogID;
		}

		public virtual AccessCheckSecLogID getAccessCheckSecLogID()
		{
			return m_accessCheckSecLogID;
		}

		/// <summary>
		/// Example result: a tab, then "User: &lt;user&gt; Workstation: null Timestamp: &lt;ISO
		/// 8601&gt; Failure: false Display: &lt;text&gt;". Each non-null ID object is appended
		/// after that between "&gt;&gt;&gt;" and "&lt;&lt;&lt; ".
		/// </summary>
		public override string ToString()
		{
			java.lang.StringBuffer strb = new java.lang.StringBuffer();
			strb.append("\t");
			strb.append("User: ").append(getUser().ToString());
			Workstation workstation = getWorkstation();
			if (workstation == null)
			{
				strb.append(" Workstation: null");
			}
			else
			{
				strb.append(" Workstation: ").append(workstation.ToString());
			}
			strb.append(" Timestamp: ").append(m_timestamp.toISO8601String());
			strb.append(" Failure: ").append(m_bFailure);
			strb.append(" Display: ").append(m_objectDisplayText);
			if (m_userGroupSecLogID != null)
			{
				strb.append(" UserGroupSecLogID: >>>").append(m_userGroupSecLogID.ToString()).append("<<< ");
			}
			if (m_containerACLSecLogID != null)
			{
				strb.append(" ContainerACLSecLogID: >>>").append(m_containerACLSecLogID.ToString()).append("<<< ");
			}
			if (m_objectACLSecLogID != null)
			{
				strb.append(" ObjectACLSecLogID: >>>").append(m_objectACLSecLogID.ToString()).append("<<< ");
			}
			if (m_accessCheckSecLogID != null)
			{
				strb.append(" AccessCheckSecLogID: >>>").append(m_accessCheckSecLogID.ToString()).append("<<< ");
			}
			return strb.ToString();
		}
		
		// Support methods
		internal static void readEntry(Command cmd, java.util.Vector v, Server server)
		{
			// The fields are read in the order the server writes them, so reordering these reads
			// would misalign every later value in the stream. The handheld ID is read only to move
			// past it.
			int handHeldID = cmd.readInt(); //	hhID
			int eventType = cmd.readInt(); //	uEventType
			int userID = cmd.readInt(); //	uUserID
			int workstationID = cmd.readInt(); //	uWorkstationID
			OLEDate timestamp = new OLEDate(cmd.readTime()); //	dtTimestamp
			bool bFailure = cmd.readBoolean();   //	bFailure
			string displayText = cmd.readString();   //	szDisplayText
			// Any ID that the event type does not carry stays at -1, because the matching read
			// never happens.
			int parentID = -1;
			int rootID = -1;
			int secondaryID = -1;
			int tertiaryID = -1;  	
			SecurityLogEntry objSECLOGENTRY = null;
			UserGroupSecLogID objUGSecLogID;
			ContainerACLSecLogID objCASecLogID;
			ObjectACLSecLogID objOASecLogID;
			AccessCheckSecLogID objACSecLogID;
			// The event type decides how many more ints follow: two for object ACL events, three
			// for container ACL events, two for an access check, one for user and group events,
			// and none otherwise. For example, 65537 reads parent, root and secondary into a
			// ContainerACLSecLogID, and the entry's other three ID fields stay null.
			switch (eventType)
			{
				case 4096: //	eObjectACLAddEdit
				case 4097: //	eObjectACLDelete
				case 4098: //	eObjectACLAddOwner
				case 4099: //	eObjectACLDropOwner
				case 4100: //	eObjectACLAcquireOwnership
			{
				rootID = cmd.readInt();
				secondaryID = cmd.readInt();
				objOASecLogID = new ObjectACLSecLogID(rootID, secondaryID);
				objSECLOGENTRY = new SecurityLogEntry(server, eventType, userID, workstationID, timestamp, bFailure, displayText, null, null, objOASecLogID, null);
			}
					break;
				case 65536: //	eContainerACLAddEdit
				case 65537: //	eContainerACLDelete
			{
				parentID = cmd.readInt();
				rootID = cmd.readInt();
				secondaryID = cmd.readInt();
				objCASecLogID = new ContainerACLSecLogID(parentID, rootID, secondaryID);
				objSECLOGENTRY = new SecurityLogEntry(server, eventType, userID, workstationID, timestamp, bFailure, displayText, null, objCASecLogID, null, null);
			}
					break;
				case 1048576: //	eObjectAccessCheck
			{
				rootID = cmd.readInt();
				secondaryID = cmd.readInt();
				objACSecLogID = new AccessCheckSecLogID(rootID, secondaryID);
				objSECLOGENTRY = new SecurityLogEntry(server, eventType, userID, workstationID, timestamp, bFailure, displayText, null, null, null, objACSecLogID);
			}
					break;
				case 256: //	eUserGroupAdd
				case 257: //	eUserGroupDrop
				case 258: //	eUserGroupEdit
				case 259: //	eUserGroupStatusChange
				case 260: //	eUserGroupForceLogout
				case 261: //	eUserChange
			{
				parentID = cmd.readInt();
				objUGSecLogID = new UserGroupSecLogID(parentID);
				objSECLOGENTRY = new SecurityLogEntry(server, eventType, userID, workstationID, timestamp, bFailure, displayText, objUGSecLogID, null, null, null);
			}
					break;
				default: //	All other events do not use IDS's.
			{
				objSECLOGENTRY = new SecurityLogEntry(server, eventType, userID, workstationID, timestamp, bFailure, displayText, null, null, null, null);
			}
					break;
			}
			// Entries are appended in stream order, and getSecurityLog copies the vector into its
			// result array in that same order.
			v.addElement(objSECLOGENTRY);			
		}
	
	
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void initFields()
		{
			// The user and workstation IDs default to -1, the display text to an empty string and
			// every reference to null; m_timestamp is not reset here.
			m_server = null;
			m_eSecEventType = 0;
			m_userID = -1;
			m_workstationID = -1;
			m_bFailure = false;
			m_objectDisplayText = "";
			m_workstation = null;
			m_accessCheckSecLogID = null;
			m_containerACLSecLogID = null;
			m_objectACLSecLogID = null;
			m_userGroupSecLogID = null;
		}
		#endregion SecurityLogEntry methods
	}	// End of class
}	// End of package
