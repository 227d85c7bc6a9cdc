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
		
		/// <summary> A route of the given kind (a CmdRoutes kind or a command set number) and command
		/// number; the command's route proper is taken from CommandRouting by its class.
		/// </summary>
		public CommandRoute(int kind, CommandId id):this(0, 0, 0, null)
		{
			m_kind = kind;
			m_id = id;
		}
		
		/// <summary> The route of a command set (its service) and a command number in it; a project
		/// command.
		/// </summary>
		public CommandRoute(int commandSet, int commandType):this(Command.CMDFLAG_SECURE_PROJECT_COMMAND, commandSet, commandType, null)
		{
		}
		
		/// <summary> A request code and the reply code paired with it (CommandCodes); the route proper
		/// is taken from CommandRouting by the command's class.
		/// </summary>
		public CommandRoute(short[] codes):this(0, 0, 0, null)
		{
			m_codes = codes;
		}
		
		/// <summary> The route CommandRouting holds for the command class.</summary>
		public CommandRoute(System.Type commandClass, GenericHandler handler)
		{
			InitBlock();
			CommandRoute route = CommandRouting.getCommandRoute(commandClass);
			if (route != null)
			{
				m_flag = route.m_flag;
				m_service = route.m_service;
				m_command = route.m_command;
				m_commandName = route.m_commandName;
			}
			m_handler = handler;
		}
		
		/// <summary> True when the route names its command; false for a route that only gives a kind,
		/// which CommandRouting completes from the command's class.
		/// </summary>
		public virtual bool isComplete()
		{
			return m_command != 0;
		}
		
		private int m_kind;
		private CommandId m_id;
		private short[] m_codes;
		private GenericHandler m_handler;
		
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
