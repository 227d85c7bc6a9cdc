using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace $rootnamespace$
{
	/// <summary>Installs the service $PersistenceServerName$ (installutil).</summary>
	[RunInstaller(true)]
	public class $safeitemname$ : Installer
	{
		public $safeitemname$()
		{
			ServiceProcessInstaller process = new ServiceProcessInstaller();
			process.Account = ServiceAccount.LocalSystem;
			ServiceInstaller service = new ServiceInstaller();
			service.ServiceName = "$PersistenceServerName$";
			Installers.Add(process);
			Installers.Add(service);
		}
	}
}
