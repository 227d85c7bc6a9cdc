using System.ServiceProcess;

namespace $rootnamespace$
{
	static class $safeitemname$
	{
		static void Main()
		{
			ServiceBase.Run(new PersistenceService());
		}
	}
}
