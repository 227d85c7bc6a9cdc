namespace Elrevia.StarTeam.IDE.Utils
{
	using System;
	using com.quavavio.starteam;

	public partial class StarTeamUtils
	{
		/// <summary>
		/// The client's server list, read from its default file and read again whenever the file
		/// has changed since (another client, or the server properties dialog, saved it).
		/// </summary>
		public static ServerList getServerList()
		{
			java.io.File file = ServerList.getDefaultFile();
			DateTime lastModified = file.exists() ? System.IO.File.GetLastWriteTimeUtc(file.getPath()) : DateTime.MinValue;
			if (m_serverList == null || lastModified != m_lastModifiedDateOnServerList)
			{
				ServerList list = new ServerList();
				if (file.exists())
					list.loadFrom(file);
				m_serverList = list;
				m_lastModifiedDateOnServerList = lastModified;
			}
			return m_serverList;
		}
	}
}
