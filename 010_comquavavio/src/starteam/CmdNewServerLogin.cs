/*
 * Logs a user in over the logon route. push sends the login ID, the lower-cased user name and the
 * mangled password as given. pop stores the returned user ID, a LoginInfo and a list of product
 * codes, which the getters return.
 */
using System;

using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal class CmdNewServerLogin : CommandMacro
	{
		private int m_nLoginID;
		private String m_UserName;
		private sbyte[] m_mangledPassword;
		private GUID m_ServerGuid;
		private GUID m_ClientID;
		private int m_nUserID;
		private LoginInfo m_loginInfo;
		private int[] m_productCodes;
		
		public virtual int getUserID()
		{
			return m_nUserID;
		}
		internal virtual LoginInfo getLoginInfo()
		{
			return m_loginInfo;
		}
		public virtual int[] getProductCodes()
		{
			return m_productCodes;
		}
		public CmdNewServerLogin(int nLoginID, String userName, sbyte[] mangledPassword)
		{
			InitBlock();
			m_nLoginID = nLoginID;
			m_UserName = userName;
			m_mangledPassword = mangledPassword;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void  push(Command aCmd)
		{
			aCmd.writeInt(m_nLoginID);
			// The name is lower-cased with String.ToLower, which follows the current culture.
			aCmd.writeString(m_UserName.ToLower());
			aCmd.writePassword(m_mangledPassword);
		}
		protected internal override void  pop(Command aCmd)
		{
			int i;
			sbyte[] nNums;
			
			m_nUserID = aCmd.readInt();
			m_loginInfo = new LoginInfo();
			m_loginInfo.read(aCmd);
			// Product codes arrive as a raw array of signed bytes, and masking with 0xFF maps each
			// byte to 0 through 255, so a byte of -1 becomes 255.
			nNums = aCmd.readRaw();
			m_productCodes = new int[nNums.Length];
			for (i = 0; i < nNums.Length; i++)
				m_productCodes[i] = (nNums[i] & 0xFF);
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		private void  InitBlock()
		{
			m_UserName = null;
			m_mangledPassword = null;
			m_loginInfo = null;
			m_productCodes = null;
		}
		
		private static CommandRoute m_route = CmdRoutes.m_logon;
	}
}
