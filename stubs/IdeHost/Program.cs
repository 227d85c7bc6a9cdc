// Stand-in for the IDE host program: it starts the host's services, opens the project file named on its command
// line, loads the product's add-in packages the way the host does (by calling each package's registration entry)
// and shows what they registered.
using System;
using System.Windows.Forms;

namespace IdeHost
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Host.Start();
			if (args.Length > 0)
				Host.OpenProject(args[0]);
			Packages.LoadAll(Host.Window);
			Application.Run(Host.Window);
		}
	}
}
