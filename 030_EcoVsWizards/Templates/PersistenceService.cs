using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.ServiceProcess;

namespace $rootnamespace$
{
	/// <summary>Serves $FullPMPTypeName$ as $PersistenceServerName$ at $ServerUrl$ while the service runs.</summary>
	public class $safeitemname$ : ServiceBase
	{
		private TcpChannel channel;

		public $safeitemname$()
		{
			ServiceName = "$PersistenceServerName$";
		}

		protected override void OnStart(string[] args)
		{
			channel = new TcpChannel($Port$);
			ChannelServices.RegisterChannel(channel, false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof($FullPMPTypeName$), "$PersistenceServerName$", WellKnownObjectMode.Singleton);
		}

		protected override void OnStop()
		{
			ChannelServices.UnregisterChannel(channel);
		}
	}
}
