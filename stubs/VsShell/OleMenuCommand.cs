// Stands in for the shell's menu command classes (Microsoft.VisualStudio.Shell.OleMenuCommand and OleMenuCommandService in the shell framework library); only the members called.
using System;
using System.ComponentModel.Design;

namespace Microsoft.VisualStudio.Shell
{
	/// <summary>The menu commands of a package, found by their command set GUID and number.</summary>
	public class OleMenuCommandService : MenuCommandService
	{
		public OleMenuCommandService(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		private readonly System.Collections.Generic.List<MenuCommand> commands = new System.Collections.Generic.List<MenuCommand>();

		/// <summary>The commands added, in their order (what the shell learns from the package's menu resource).</summary>
		public System.Collections.Generic.IList<MenuCommand> Commands
		{
			get { return commands.AsReadOnly(); }
		}

		public override void AddCommand(MenuCommand command)
		{
			base.AddCommand(command);
			commands.Add(command);
		}

		public override void RemoveCommand(MenuCommand command)
		{
			base.RemoveCommand(command);
			commands.Remove(command);
		}
	}

	/// <summary>A menu command whose state its owner sets each time the shell asks for it (BeforeQueryStatus).</summary>
	public class OleMenuCommand : MenuCommand
	{
		public event EventHandler BeforeQueryStatus;

		public OleMenuCommand(EventHandler invokeHandler, CommandID id)
			: base(invokeHandler, id)
		{
		}

		/// <summary>The state the shell shows: asked of the owner first.</summary>
		public override int OleStatus
		{
			get
			{
				if (BeforeQueryStatus != null)
					BeforeQueryStatus(this, EventArgs.Empty);
				return base.OleStatus;
			}
		}
	}
}
