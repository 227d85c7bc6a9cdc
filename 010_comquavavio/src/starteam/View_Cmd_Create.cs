/*
 * Packs the settings for a new view into a command, sends them and reads back the id the server
 * assigns. push writes the fields in a fixed order and pop reads the resulting id, so getID
 * returns -1 until pop has run.
 */
using java.lang;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	
	internal class View_Cmd_Create : com.quavavio.starteam.vts.comm.CommandMacro
	{
		public virtual int getID()
		{
			return m_nID;
		}
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		internal bool m_bIsVariantView;
		internal bool m_bIsROView;
		internal System.String m_name;
		internal System.String m_description;
		internal int m_nRootFolderID;
		internal System.String m_defaultWorkingFolder;
		internal ViewConfiguration m_baseConfig;
		internal bool m_bIsFixed;
		internal bool m_bIsBranched;
		internal bool m_bUnused;
		internal int m_nID;
		
		public View_Cmd_Create(bool bIsVariantView, bool bIsROView, System.String name, System.String description, int nRootFolderID, System.String defaultWorkingFolder, ViewConfiguration baseConfig, bool bIsFixed, bool bIsBranched)
		{
			InitBlock();
			m_bIsVariantView = bIsVariantView;
			m_bIsROView = bIsROView;
			m_name = name;
			m_description = description;
			m_nRootFolderID = nRootFolderID;
			m_defaultWorkingFolder = defaultWorkingFolder;
			m_baseConfig = baseConfig;
			m_bIsFixed = bIsFixed;
			m_bIsBranched = bIsBranched;
		}
		
		protected internal override bool isRetrySupported()
		{
			// Follows the retry rule shared by edit commands.
			return isRetrySupportedForEditCommand();
		}
		
		/// <exception cref="java.io.IOException">
		/// </exception>
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// Field order here is the wire layout: two flags, name, description, root folder id,
			// working folder, the base configuration's own fields, then three more flags, the last
			// always false.
			cmd.writeBoolean(m_bIsVariantView);
			cmd.writeBoolean(m_bIsROView);
			cmd.writeString(m_name);
			cmd.writeString(m_description);
			cmd.writeInt(m_nRootFolderID);
			cmd.writeString(m_defaultWorkingFolder);
			m_baseConfig.writeGuts(cmd);
			cmd.writeBoolean(m_bIsFixed);
			cmd.writeBoolean(m_bIsBranched);
			cmd.writeBoolean(m_bUnused);
		}
		
		/// <exception cref="java.io.IOException">
		/// </exception>
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			m_nID = cmd.readInt();
		}
		
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}
		
		private void  InitBlock()
		{
		m_bUnused = false;
		// -1 marks that no id has been read back yet.
		m_nID = - 1;
		}
	}
}
