using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;

namespace $rootnamespace$
{
	/// <summary>Serves $FullPMPTypeName$ as $PersistenceServerName$ at $ServerUrl$ while its form is open.</summary>
	static class $safeitemname$
	{
		[STAThread]
		static void Main()
		{
			ChannelServices.RegisterChannel(new TcpChannel($Port$), false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof($FullPMPTypeName$), "$PersistenceServerName$", WellKnownObjectMode.Singleton);
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
