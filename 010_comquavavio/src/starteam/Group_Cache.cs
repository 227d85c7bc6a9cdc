using System;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	/// <summary>
	/// Caches the server's groups (ID, name, deleted state) by ID. Groups are fetched through a
	/// Server repository; any other repository is reported as an internal error.
	/// </summary>
	[JavaFlags(32)]
	public class Group_Cache : SimpleGlobalCache
	{
		/// <summary>Kind code CmdGetUsersAndGroups takes for groups (users are 1).</summary>
		private const int GROUPS = 2;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[JavaFlags(36)]
		protected internal override bool isMPXAvailable()
		{
			return false;
		}
		[JavaFlags(4)]
		protected internal override Cacheable[] fetchAll(System.Object repository)
		{
			if (repository is Server)
			{
				Server server = (Server) repository;
				Cacheable[] groups = server.supports((short) 100, "1.14") ? fetchGroupsNewWay(server) : fetchGroupsOldWay(server);
				if (groups.Length <= 0)
				{
					com.quavavio.util.Assert.internalError("Group_Cache.fetchAll(), length=0");
				}
				return groups;
			}
			else
			{
				com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append("Group_Cache.fetchAll(), repository.getClass().getName()=").Append(com.ms.vjsharp.lang.ObjectImpl.getClass((System.Object) repository).getName()).ToString());
			}
			return null;
		}

		private Cacheable[] fetchGroupsNewWay(Server server)
		{
			CmdGetUsersAndGroups cmd = new CmdGetUsersAndGroups(server, GROUPS, true);
			cmd.execute();
			int[] ids = cmd.getIDs();
			System.String[] names = cmd.getNames();
			Cacheable[] rval = new Group_Data[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				// Group_Data takes the active state, which is the current flag.
				rval[i] = new Group_Data(ids[i], names[i], cmd.isCurrent(i));
			}
			return rval;
		}

		/// <summary>
		/// Older servers have no public group list; the group accounts give the same ID, name and
		/// deleted state.
		/// </summary>
		private Cacheable[] fetchGroupsOldWay(Server server)
		{
			CmdGetGroups cmd = new CmdGetGroups(server);
			((CmdMacroSecureServerCommand) cmd).execute();
			GroupAccount_Data[] accounts = cmd.getGroupAccounts();
			if (accounts == null)
			{
				return new Group_Data[0];
			}
			Cacheable[] rval = new Group_Data[accounts.Length];
			for (int i = 0; i < accounts.Length; i++)
			{
				rval[i] = new Group_Data(accounts[i].getID(), accounts[i].getName(), !accounts[i].isDeleted());
			}
			return rval;
		}
		[JavaFlags(4)]
		protected internal override CacheRef newCacheRef(System.Object repository, Cacheable obj)
		{
			return new Group((Server) repository, (Group_Data) obj);
		}
		[JavaFlags(4)]
		protected internal Group_Cache(Server_CacheManager mgr, int nInitialSize):base((CacheManager) mgr, nInitialSize)
		{
		}
	}
}
