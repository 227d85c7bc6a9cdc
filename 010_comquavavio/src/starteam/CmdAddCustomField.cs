using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	/// <summary>
	/// Adds a custom field to a type on the server (ServerAdministration.add*Field). The request is
	/// the field's SQL name, its display names (TranslationCache.write), its type code and flags
	/// (256 required), its default value (a Variant), and its choices (count, -1 for none, then per
	/// choice its code, flags and display names). The reply is the new property's ID.
	/// </summary>
	internal class CmdAddCustomField : CmdMacroGlobalServiceCommand
	{
		public CmdAddCustomField(Server server, int componentClassID, System.String sqlName, TranslationCache displayNames, int fieldType, int flags, Variant defaultValue, com.quavavio.starteam.vts.pickle.Enum[] enums) : base(server, componentClassID)
		{
			InitBlock();
			m_sqlName = sqlName;
			m_displayNames = displayNames;
			m_fieldType = fieldType;
			m_flags = flags;
			m_defaultValue = defaultValue;
			m_enums = enums;
		}
		public virtual int getPropertyID()
		{
			return m_propertyID;
		}
		protected internal override bool isRetrySupported()
		{
			return this.isRetrySupportedForEditCommand();
		}
		protected internal override void  push(Command cmd)
		{
			cmd.writeString(m_sqlName);
			m_displayNames.write(cmd, null);
			cmd.writeInt(m_fieldType);
			cmd.writeInt(m_flags);
			m_defaultValue.writeGuts(cmd);
			if (m_enums == null)
			{
				cmd.writeInt(-1);
			}
			else
			{
				cmd.writeInt(m_enums.Length);
				for (int i = 0; i < m_enums.Length; i++)
				{
					cmd.writeInt(m_enums[i].m_code);
					cmd.writeInt(m_enums[i].m_flags);
					m_enums[i].getTranslationCache().write(cmd, null);
				}
			}
		}
		protected internal override void  pop(Command cmd)
		{
			m_propertyID = cmd.readInt();
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		private void  InitBlock()
		{
			m_sqlName = null;
			m_displayNames = null;
			m_fieldType = 0;
			m_flags = 0;
			m_defaultValue = null;
			m_enums = null;
			m_propertyID = -1;
		}
		private System.String m_sqlName;
		private TranslationCache m_displayNames;
		private int m_fieldType;
		private int m_flags;
		private Variant m_defaultValue;
		private com.quavavio.starteam.vts.pickle.Enum[] m_enums;
		private int m_propertyID;
		private static CommandRoute m_route = CmdRoutes.m_readOnly;
	}
}
