/*
 * Fills a global cache with group account data from a ServerAdministration repository, and wraps
 * each entry as a GroupAccount tied to that repository's server. fetchAll first requests all
 * groups with one command. If that returns null, it falls back to one command per server group ID.
 * MPX is always reported as unavailable.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	public class GroupAccount_Cache : SimpleGlobalCache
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
				GroupAccount_Data[] groups = null;
				CmdGetGroups cmd = new CmdGetGroups(server);
				((CmdMacroSecureServerCommand) cmd).execute();
				groups = cmd.getGroupAccounts();
				// Fallback: one request per group ID, taking the first account each returns, so
				// groups[i] lines up with serverGroups[i].
				if (groups == null)
				{
					Group[] serverGroups = server.getGroups();
					int i;
					groups = new GroupAccount_Data[serverGroups.Length];
					for (i = 0; i < serverGroups.Length; i++)
					{
						int groupAccountID = serverGroups[i].getID();
						cmd = new CmdGetGroups(server, groupAccountID);
						((CmdMacroSecureServerCommand) cmd).execute();
						groups[i] = cmd.getGroupAccounts()[0];
					}
				}
				// An empty result is passed to the internal error hook.
				if (groups.Length <= 0)
				{
					com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append("GroupAccount_Cache.fetchAll(), groups.length=").Append(groups.Length).ToString());
				}
				return groups;
			}
			else
			{
				com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append("GroupAccount_Cache.fetchAll(), repository.getClass().getName()=").Append(com.ms.vjsharp.lang.ObjectImpl.getClass((System.Object) repository).getName()).ToString());
			}
			// Reached only if the error hook for a wrong repository type returns.
			return null;
		}
		[JavaFlags(4)]
		protected internal override CacheRef newCacheRef(System.Object repository, Cacheable obj)
		{
			// The casts expect the repository and data types that fetchAll works with, and throw
			// InvalidCastException on anything else.
			return new GroupAccount(((ServerAdministration) repository).getServer(), (GroupAccount_Data) obj);
		}
		[JavaFlags(4)]
		protected internal GroupAccount_Cache(Server_CacheManager mgr, int nInitialSize):base((CacheManager) mgr, nInitialSize)
		{
		}
	}
}
