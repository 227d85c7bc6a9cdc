using System;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	/// <summary>
	/// User accounts are fetched only through a ServerAdministration repository; any other
	/// repository is reported as an internal error.
	/// </summary>
	[JavaFlags(32)]
	public class UserAccount_Cache : SimpleGlobalCache
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[JavaFlags(36)]
		protected internal override bool isMPXAvailable()
		{
			return false;
		}
		[JavaFlags(4)]
		protected internal override Cacheable[] fetchAll(System.Object repository)
		{
			if (repository is ServerAdministration)
			{
				Server server = ((ServerAdministration) repository).getServer();
				CmdGetAllUsersInfo cmd = new CmdGetAllUsersInfo(server);
				((CmdMacroSecureServerCommand) cmd).execute();
				UserAccount_Data[] users = cmd.getUserAccounts();
				// An empty user list is reported as an internal error but is still returned.
				if (users == null || users.Length <= 0)
				{
					com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append("UserAccount_Cache.fetchAll(), users.length=").Append(users == null ? 0 : users.Length).ToString());
				}
				return users;
			}
			else
			{
				com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append("UserAccount_Cache.fetchAll(), repository.getClass().getName()=").Append(com.ms.vjsharp.lang.ObjectImpl.getClass((System.Object) repository).getName()).ToString());
			}
			// Reached only after the error report for a wrong repository type.
			return null;
		}
		[JavaFlags(4)]
		protected internal override CacheRef newCacheRef(System.Object repository, Cacheable obj)
		{
			return new UserAccount(((ServerAdministration) repository).getServer(), (UserAccount_Data) obj);
		}
		[JavaFlags(4)]
		protected internal UserAccount_Cache(Server_CacheManager mgr, int nInitialSize):base((CacheManager) mgr, nInitialSize)
		{
		}
	}
}
