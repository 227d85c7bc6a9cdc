using System;
using System.ComponentModel;
using vjso = com.ms.vjsharp.cor;
namespace com.quavavio.starteam.vts.comm
{
	/// <summary> Class; part of the process of packing command flags, target, etc.
	/// @exclude Not intended for external use
	/// </summary>
	
	internal class CommandRoute
	{
		/// <summary>
		/// Holds the flag bits, service, command code and name that prepare puts into a command.
		/// </summary>
		public CommandRoute(int flag, int service, int command, System.String commandName)
		{
			InitBlock();
			m_flag = flag;
			m_service = service;
			m_command = command;
			m_commandName = commandName;
		}
		
		public virtual int getFlag()
		{
			return m_flag;
		}
		
		public virtual int getService()
		{
			return m_service;
		}
		
		public virtual int getCommand()
		{
			return m_command;
		}
		
		public virtual System.String getCommandName()
		{
			return m_commandName;
		}
		
		private int m_flag;
		private int m_service;
		private int m_command;
		private System.String m_commandName;
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[vjso.JavaFlags(32770)]
		private void  InitBlock()
		{
			// The name is not set here; the constructor assigns all four fields right after.
			m_flag = 0;
			m_service = 0;
			m_command = 0;
		}
		[vjso.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[vjso.JavaFlags(32772)]
		protected internal virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[vjso.JavaFlags(32769)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
