namespace com.quavavio.starteam
{
	/// <summary>
	/// The list of servers a client knows, as the server list file holds it (ConfigFiles): each
	/// entry a ServerInfo with a description unique in the list. The file is XML; the older
	/// binary list file is read and converted once.
	/// </summary>
	public class ServerList
	{
		private java.util.Vector m_servers;

		public ServerList()
		{
			m_servers = new java.util.Vector();
		}

		/// <returns> the file the default server list is kept in </returns>
		public static java.io.File getDefaultFile()
		{
			return ConfigFiles.getServerList();
		}

		/// <summary>
		/// Writes the entries of an older binary list file into a new XML list file.
		/// </summary>
		internal static void convert(java.io.File classic, java.io.File xml)
		{
			ServerInfo[] servers = new BinaryServerList().load(classic);
			new XMLServerList().save(servers, xml);
		}

		/// <summary>
		/// Replaces the entries with those of the given file (XML, or the older binary format).
		/// </summary>
		public virtual void loadFrom(java.io.File file)
		{
			IServerList reader = com.quavavio.util.XMLUtils.isXML(file) ? (IServerList)new XMLServerList() : new BinaryServerList();
			ServerInfo[] servers = reader.load(file);
			lock (this)
			{
				removeAll();
				for (int i = 0; i < servers.Length; i++)
				{
					servers[i].setOwner(this);
					m_servers.addElement(servers[i]);
				}
			}
		}

		/// <summary>
		/// Writes the entries to the given file in XML.
		/// </summary>
		public virtual void saveTo(java.io.File file)
		{
			new XMLServerList().save(getServers(), file);
		}

		public virtual ServerInfo[] getServers()
		{
			lock (this)
			{
				ServerInfo[] servers = new ServerInfo[m_servers.size()];
				m_servers.copyInto(servers);
				return servers;
			}
		}

		/// <returns> the entries that connect straight over TCP/IP sockets </returns>
		public virtual ServerInfo[] getSocketBasedServers()
		{
			lock (this)
			{
				java.util.Vector result = new java.util.Vector();
				java.util.Enumeration e = m_servers.elements();
				while (e.hasMoreElements())
				{
					ServerInfo info = (ServerInfo)e.nextElement();
					if (info.getConnectionType() == ServerConfiguration.PROTOCOL_TCP_IP_SOCKETS)
					{
						result.addElement(info);
					}
				}
				ServerInfo[] servers = new ServerInfo[result.size()];
				result.copyInto(servers);
				return servers;
			}
		}

		/// <summary>
		/// Adds an entry; its description must not be in the list yet.
		/// </summary>
		public virtual void addServer(ServerInfo info)
		{
			lock (this)
			{
				if (descriptionExists(info.getDescription()))
				{
					throw new DuplicateServerListEntryException(Res.formatKey(ResIDs.DUPLICATE_SERVER_INFO_FMT, new string[] { info.getDescription() }));
				}
				info.setOwner(this);
				m_servers.addElement(info);
			}
		}

		public virtual void removeServer(ServerInfo info)
		{
			lock (this)
			{
				if (m_servers.removeElement(info))
				{
					info.setOwner(null);
				}
			}
		}

		public virtual void removeAll()
		{
			lock (this)
			{
				java.util.Enumeration e = m_servers.elements();
				while (e.hasMoreElements())
				{
					((ServerInfo)e.nextElement()).setOwner(null);
				}
				m_servers.removeAllElements();
			}
		}

		/// <returns> the entry with the given description, or null </returns>
		public virtual ServerInfo find(string description)
		{
			lock (this)
			{
				java.util.Enumeration e = m_servers.elements();
				while (e.hasMoreElements())
				{
					ServerInfo info = (ServerInfo)e.nextElement();
					if (string.Equals(info.getDescription(), description))
					{
						return info;
					}
				}
				return null;
			}
		}

		public virtual bool descriptionExists(string description)
		{
			return find(description) != null;
		}

		public virtual bool contains(ServerInfo info)
		{
			lock (this)
			{
				return m_servers.contains(info);
			}
		}
	}
}
