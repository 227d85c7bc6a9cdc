/*
 * Two commands that move a Label's properties over a server Command stream. The get command writes
 * the label's ID, then fills the label from the reply through Label.readGuts. The set command
 * writes the label's fields through Label.writeGuts and defines no pop of its own. Both report a
 * fixed command ID and name and allow retry.
 */
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.commands;
using com.quavavio.util;

namespace com.quavavio.starteam
{
[JavaFlags(32)]
internal partial class LabelMethods
{
	[JavaFlags(32), Inner]
	internal class GetLabelPropertiesCommand : global::com.quavavio.starteam.LabelMethods.LabelCommand
	{
		private LabelMethods m_methods;
		private Label m_label;
		
		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		
		[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// Only the ID is sent; for a label not yet created this is -1, the unset ID from
			// Label_Data.
			cmd.writeInt(m_label.getID());
		}
		
		[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// Label.readGuts writes into whatever getData returns, so pending edits, if any, are
			// overwritten; otherwise the cached data is.
			m_label.readGuts(cmd);
		}
		
		protected internal override int getCommandID()
		{
			return ProjectCommands.PROJ_CMD_LABEL_GET_PROPERTIES;
		}
		
		protected internal override string getCommandName()
		{
			return "PROJ_CMD_LABEL_GET_PROPERTIES";
		}
		
		public GetLabelPropertiesCommand(global::com.quavavio.starteam.LabelMethods methods, global::com.quavavio.starteam.Label label):base(methods)
		{
			this.m_methods = methods;
			global::com.ms.vjsharp.lang.ObjectImpl.getClass(methods);
			this.m_label = label;
		}
	}
	
	[JavaFlags(32), Inner]
	internal class SetLabelPropertiesCommand : global::com.quavavio.starteam.LabelMethods.LabelCommand
	{
		private LabelMethods m_methods;
		private Label m_label;
		
		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		
		[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// Label.writeGuts also goes through getData, so unsaved edits held as new data are
			// what gets sent.
			m_label.writeGuts(cmd);
		}
		
		protected internal override int getCommandID()
		{
			return ProjectCommands.PROJ_CMD_LABEL_SET_PROPERTIES;
		}
		
		protected internal override string getCommandName()
		{
			return "PROJ_CMD_LABEL_SET_PROPERTIES";
		}
		
		public SetLabelPropertiesCommand(global::com.quavavio.starteam.LabelMethods methods, global::com.quavavio.starteam.Label label):base(methods)
		{
			this.m_methods = methods;
			global::com.ms.vjsharp.lang.ObjectImpl.getClass(methods);
			this.m_label = label;
		}
	}
}
}
