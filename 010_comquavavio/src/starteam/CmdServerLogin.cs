/*
 * Builds the login request and captures the server's reply. The constructor stores the login ID,
 * workstation GUID, host, user name and mangled password. push writes them in a layout that varies
 * with the command's revision level. pop then fills in the server GUID, client ID, user ID, login
 * info and product codes that the getters return. Until pop has run, the getters return null or
 * zero.
 */
using com.ms.vjsharp.cor;
using com.quavavio.util;
using java.lang;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdServerLogin : com.quavavio.starteam.vts.comm.CommandMacro
	{
		public virtual GUID getServerGuid()
		{
			return m_ServerGuid;
		}
		public virtual GUID getClientID()
		{
			return m_ClientID;
		}
		public virtual int getUserID()
		{
			return m_nUserID;
		}
		internal virtual vts.pickle.LoginInfo getLoginInfo()
		{
			return m_loginInfo;
		}
		public virtual int[] getProductCodes()
		{
			return m_productCodes;
		}
		public CmdServerLogin(int nLoginID, GUID workstationID, string hostName, string userName, sbyte[] mangledPassword)
		{
			CmdServerLogin instance = this;
			instance.initFields();
			this.m_nLoginID = nLoginID;
			this.m_WorkstationID = workstationID;
			this.m_hostName = hostName;
			this.m_UserName = userName;
			this.m_mangledPassword = mangledPassword;
		}

		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(com.quavavio.starteam.vts.comm.Command aCmd)
		{
			aCmd.writeInt(this.m_nLoginID);
			aCmd.writeGUID(this.m_WorkstationID);
			aCmd.writeString(this.m_hostName);
			// The user name is always sent in lower case, so "Admin" and "admin" produce the same
			// request.
			aCmd.writeString(com.ms.vjsharp.lang.StringImpl.toLowerCase(this.m_UserName));
			// From revision 67 on, the password is sent as its raw bytes; older revisions get the
			// string form from UserAccount_Data.mangledPasswordAsString.
			if (aCmd.getRevisionLevel() >= 67)
			{
				aCmd.writePassword(this.m_mangledPassword);
			}
			else
			{
				aCmd.writePassword(UserAccount_Data.mangledPasswordAsString(this.m_mangledPassword));
			}
			// Revisions below 51 get one extra fixed string after the password; revision 50
			// receives it and revision 51 does not.
			if (aCmd.getRevisionLevel() < 51)
			{
				aCmd.writeString("NO CLIENT ACTIVATION KEY ASSIGNED");
			}
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(com.quavavio.starteam.vts.comm.Command aCmd)
		{
			this.m_ServerGuid = aCmd.readGUID();
			this.m_ClientID = aCmd.readGUID();
			this.m_nUserID = aCmd.readInt();
			this.m_loginInfo = new vts.pickle.LoginInfo();
			this.m_loginInfo.read(aCmd);
			// Product codes are read only from revision 46 on; below that, m_productCodes keeps
			// the null set by initFields.
			if (aCmd.getRevisionLevel() >= 46)
			{
				sbyte[] arrayLocal;
				arrayLocal = aCmd.readRaw();
				int iLocal;
				this.m_productCodes = new int[arrayLocal.Length];
				for (iLocal = 0; iLocal < arrayLocal.Length; iLocal++)
				{
					// Masking with 255 turns each signed byte into a value from 0 to 255, so a
					// byte of -1 becomes 255.
					this.m_productCodes[iLocal] = arrayLocal[iLocal] & 255;
				}
			}
		}

		[JavaFlags(4)]
		internal override vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			this.m_UserName = null;
			this.m_hostName = null;
			this.m_mangledPassword = null;
			this.m_loginInfo = null;
			this.m_productCodes = null;
		}

		[JavaFlags(26)]
		private static vts.comm.CommandRoute m_route;

		private int m_nLoginID;

		private GUID m_WorkstationID;

		private string m_UserName;

		private string m_hostName;

		private sbyte[] m_mangledPassword;

		private GUID m_ServerGuid;

		private GUID m_ClientID;

		private int m_nUserID;

		private vts.pickle.LoginInfo m_loginInfo;

		private int[] m_productCodes;
	}
}
