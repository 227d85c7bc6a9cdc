/*
 * Maps "host:endpoint" strings to saved server descriptions for the current VcsProject. Every
 * public method first calls TestForResetOfMap, which reloads the map from the project's saved
 * string whenever the project changes. GetServerDescFromIP checks the map, then the socket-based
 * server list, then asks the user. Only a chosen server whose description does not already produce
 * that address is stored. AddIPToServerDesc writes the whole map back to the project. Outside a
 * SetIsPull/IsDirtyAfterPull bracket it also marks the project dirty.
 */
using System;
using System.Collections;

namespace Elrevia.StarTeam.IDE.Utils
{
	/// <summary>
	/// This class contains methods to create/get/remove/ map between an IP+Port and a Server description
	/// </summary>
	public class IPServerDescMap
	{
		/// <summary>
		/// Holds only overrides, keyed by "host:endpoint" with the description as value, and
		/// belongs to m_vcsProject; TestForResetOfMap clears and refills it.
		/// </summary>
		private static Hashtable m_IPtoServerDescMap = new Hashtable();
		private static VcsProject m_vcsProject; // is m_IPtoServerDescMap relevant for current project
		private static bool m_isDirtyDuringPull;
		private static bool m_isPull;

		/// <summary>
		/// Opens a pull bracket: until IsDirtyAfterPull, AddIPToServerDesc records a flag instead
		/// of marking the project dirty.
		/// </summary>
		public static void SetIsPull()
		{
			TestForResetOfMap();
			m_isPull = true;
			m_isDirtyDuringPull = false;
		}

		public static bool IsDirtyAfterPull()
		{
			// Closes the bracket, returning whether any mapping was saved during it and clearing
			// both flags.
			TestForResetOfMap();
			m_isPull = false;
			bool res = m_isDirtyDuringPull;
			m_isDirtyDuringPull = false;
			return res;
		}

		private static string getHostNameFromIP(string ip)
		{
			// Splits at the first colon, so "host:49201" gives "host"; the string must contain a
			// colon or Substring throws.
			int result = ip.IndexOf(":");
			return ip.Substring(0, result);
		}

		private static string getEndpointFromIP(string ip)
		{
			int result = ip.IndexOf(":");
			return ip.Substring(result + 1);
		}

		private static string buildIPFromServerDesc(string serverDesc)
		{
			// An unknown description is returned unchanged, so the result is not always in
			// "host:endpoint" form.
			com.quavavio.starteam.ServerInfo serverInfo = StarTeamUtils.getServerList().find(serverDesc);
			if (null == serverInfo)
			{
				return serverDesc;
			}
			return serverInfo.getHost() + ":" + serverInfo.getEndpoint();
		}

		private static bool hasMultipleServersAtIP(string ip)
		{
			string hostName = getHostNameFromIP(ip);
			string endpoint = getEndpointFromIP(ip);
			int count = 0;
			// Host and endpoint compare case-insensitively; true only for two or more matches.
			foreach (com.quavavio.starteam.ServerInfo serverInfo in StarTeamUtils.getServerList().getSocketBasedServers())
			{
				if (StarTeamUtils.equalsIgnoreCase(serverInfo.getHost(), hostName) && StarTeamUtils.equalsIgnoreCase(serverInfo.getEndpoint(), endpoint))
				{
					++count;
				}
			}
			return count > 1;
		}

		public static string GetServerDescFromIP(string ip)
		{
			TestForResetOfMap();
			string serverDesc = (string) m_IPtoServerDescMap[ip];
			// A cached description whose server has left the server list is dropped, and the
			// lookup starts over.
			if (serverDesc != null && null == StarTeamUtils.getServerList().find(serverDesc))
			{
				m_IPtoServerDescMap.Remove(ip);
				serverDesc = null;
			}
			if (null == serverDesc)
			{
				bool bMultipleMatches = false;

				string hostName = getHostNameFromIP(ip);
				string endpoint = getEndpointFromIP(ip);

				foreach (com.quavavio.starteam.ServerInfo serverInfo in StarTeamUtils.getServerList().getSocketBasedServers())
				{
					if (StarTeamUtils.equalsIgnoreCase(serverInfo.getHost(), hostName) && StarTeamUtils.equalsIgnoreCase(serverInfo.getEndpoint(), endpoint))
					{
						// A second match clears the result and stops the scan, so an ambiguous
						// address falls through to the user prompt.
						if (null != serverDesc)
						{
							serverDesc = null;
							bMultipleMatches = true;
							break;
						}
						serverDesc = serverInfo.getDescription();
					}
				}
				if (null != serverDesc)
				{
					// A single unambiguous match is returned without being stored in the map.
					return serverDesc;
				}
				if (null == serverDesc)
				{
					string promptMsg;
					if (bMultipleMatches)
					{
						promptMsg = Elrevia.StarTeam.IDE.Utils.Res.getString(ResIDs.IPSERVERDESCMAP_MULTIPLE_MAPPINGS);
					}
					else
					{
						promptMsg = Elrevia.StarTeam.IDE.Utils.Res.getString(ResIDs.IPSERVERDESCMAP_NO_MAPPING);
					}
					// If the user declines, cancels or selects nothing, serverDesc stays null and
					// the ip itself is returned.
					if (StarTeamUtils.showQuestionMessage(
						String.Format(promptMsg, ip)))
					{
						Elrevia.StarTeam.IDE.UI.Dialogs.ServerListDialog serverListDialog = new Elrevia.StarTeam.IDE.UI.Dialogs.ServerListDialog();
						if (System.Windows.Forms.DialogResult.OK == serverListDialog.ShowDialog(StarTeamUtils.ParentWindow))
						{
							com.quavavio.starteam.ServerInfo serverInfo = serverListDialog.getSelectedServer();
							if (null != serverInfo)
							{
								serverDesc = serverInfo.getDescription();
								AddIPToServerDesc(ip, serverDesc);
							}
						}
						serverListDialog.Dispose();
					}
				}
			}
			return serverDesc == null ? ip : serverDesc; // if server was not found return the ip
		}

		public static string GetIPFromServerDesc(string serverDesc)
		{
			TestForResetOfMap();
			// Linear reverse lookup: returns the first key whose description matches
			// case-insensitively, else derives the address from the server list.
			IDictionaryEnumerator it = m_IPtoServerDescMap.GetEnumerator();
			while (it.MoveNext())
			{
				if (StarTeamUtils.equalsIgnoreCase(serverDesc, (string) it.Value))
				{
					return (string) it.Key;
				}
			}
			return buildIPFromServerDesc(serverDesc);
		}

		public static void AddIPToServerDesc(string ip, string serverDesc)
		{
			TestForResetOfMap();
			string savedIP = buildIPFromServerDesc(serverDesc);
			// A mapping that buildIPFromServerDesc already produces is not stored, unless several
			// saved servers share that address, which keeps the saved map to overrides only.
			if (StarTeamUtils.equalsIgnoreCase(ip, savedIP) && !hasMultipleServersAtIP(ip))
			{
				return;
			}
			// After storing, the whole map is re-serialized as a flat key, value, key, value list.
			m_IPtoServerDescMap[ip] = serverDesc;
			// save as string
			ArrayList IPServerDescPairs = new ArrayList();
			IDictionaryEnumerator it = m_IPtoServerDescMap.GetEnumerator();
			while (it.MoveNext())
			{
				IPServerDescPairs.Add(it.Key);
				IPServerDescPairs.Add(it.Value);
			}
			m_vcsProject.SetSavedIPServerDescMapString(StarTeamUtils.ArrayListToString(IPServerDescPairs));
			if (m_isPull)
			{
				m_isDirtyDuringPull = true;
			}
			else
			{
				VcsProject.UIUpdater.MarkProjectAsDirty(m_vcsProject);
			}
		}

		private static void TestForResetOfMap()
		{
			VcsProject currentVcsProject;
			if (VcsProject.ParentProject != null)
			{
				currentVcsProject = VcsProject.ParentProject;
			}
			else
			{
				// With no parent project the first project is used, so GetProjects must not be
				// empty.
				currentVcsProject = (VcsProject) VcsProject.GetProjects()[0];
			}
			if (m_vcsProject != currentVcsProject)
			{
				m_vcsProject = currentVcsProject;
				m_IPtoServerDescMap.Clear();
				m_isPull = m_isDirtyDuringPull = false;

				// init hashtable from project's string
				ArrayList IPServerDescPairs = StarTeamUtils.StringToArrayList(m_vcsProject.GetSavedIPServerDescMapString());
				int index = 0;
				// Reads the saved list two entries at a time, so it expects an even count.
				while (index < IPServerDescPairs.Count)
				{
					string ip = (string) IPServerDescPairs[index]; ++index;
					string serverDesc = (string) IPServerDescPairs[index]; ++index;

					m_IPtoServerDescMap[ip] = serverDesc;
				}
			}
		}
	}
}
