using System;
using System.Windows.Forms;

namespace $rootnamespace$
{
	static class $safeitemname$
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new $WinFormClassName$());
		}
	}
}
