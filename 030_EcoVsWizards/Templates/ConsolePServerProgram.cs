using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace $rootnamespace$
{
	/// <summary>Serves $FullPMPTypeName$ as $ServerName$ at $ServerUrl$.</summary>
	static class $safeitemname$
	{
		static void Main()
		{
			ChannelServices.RegisterChannel(new TcpChannel($Port$), false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof($FullPMPTypeName$), "$ServerName$", WellKnownObjectMode.Singleton);
			Console.WriteLine("$ServerName$ serves at $ServerUrl$; Enter stops it.");
			Console.ReadLine();
		}
	}
}
