/*
 * Static helpers that keep a ServerList, its default file and the connection cache in step.
 * Adding, removing and updating entries check their arguments and report duplicate descriptions
 * through the ErrorHandler. They then save the list to ServerList.getDefaultFile() and tell
 * ServerConnectionsModel.getDefault() to drop or rename cached connections. Each of these returns
 * false on a null argument or when validateServerInfo rejects the entry. connectServer opens a
 * Server from a ServerInfo, and getTCPServers filters a list by connection type.
 */
using System;

using java.util;
using java.lang;

using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model
{
	public partial class ServerInfoModel
	{
        public const System.String EMPTY_STRING = "";

        public static Server connectServer(ServerInfo info)
        {
            // The endpoint is parsed with Integer.parseInt, so a non-numeric endpoint throws
            // before any connection is attempted.
            Server s = new Server(info.getHost(), Integer.parseInt(info.getEndpoint()), info.getEncryption(), info.isCompression(), info.getConnectionType());
            if(!s.isConnected())
                s.connect();
            return s;            
        }

        public static bool addServerInfo(ServerList list, ServerInfo info, ErrorHandler handle)
        {
            if(null != list && null != info)
            {
                if(validateServerInfo(info, handle))
                {
                    // A clashing description produces a warning and returns false without adding
                    // or saving anything.
                    if(list.descriptionExists(info.getDescription()))
                    {
                        handle.handleMessage(null, Res.formatKey(ResIDs.SERVER_ALREADY_EXISTS_WARNING_MSG, new object[] { info.getDescription() }), null, 0, 0, ErrorHandler.WARNING);
                        return false;
                    }
                    else
                        list.addServer(info);
                    java.io.File file = ServerList.getDefaultFile();
                    list.saveTo(file);
                }
                else
                    return false;
            }
            else
                return false;
            return true;
        }

        public static bool removeServerInfo(ServerList list, ServerInfo info, ErrorHandler handle)
        {
            if(null != list && null != info)
            {
                list.removeServer(info);
                ServerConnectionsModel model = ServerConnectionsModel.getDefault();
                // Disconnects and discards every cached connection under this description before
                // the list is written out.
                model.remove(info);
                java.io.File file = ServerList.getDefaultFile();
                list.saveTo(file);
            }
            else
                return false;
            return true;
        }

        public static bool updateServerInfo(ServerList list, ServerInfo add, ServerInfo remove, ErrorHandler handle)
        {
            if(null != list && null != add)
            {
                if(validateServerInfo(add, handle))
                {
                    // The clash check is skipped when the description is unchanged. Editing "A"
                    // and keeping the name "A" passes, while renaming "A" to an existing "B"
                    // warns.
                    if((null == remove || !System.String.Equals(add.getDescription(), remove.getDescription())) && list.descriptionExists(add.getDescription()))
                    {
                        handle.handleMessage(null, Res.formatKey(ResIDs.SERVER_ALREADY_EXISTS_WARNING_MSG, new object[] { add.getDescription() }), null, 0, 0, ErrorHandler.WARNING);
                        return false;
                    }
                    list.removeServer(remove);
                    list.addServer(add);
                    java.io.File file = ServerList.getDefaultFile();
                    list.saveTo(file);
                    ServerConnectionsModel model = ServerConnectionsModel.getDefault();
                    // rename keeps cached connections under the new description only when host and
                    // endpoint are unchanged; otherwise it disconnects them.
                    model.rename(remove, add);
                }
                else
                    return false;
            }
            else
                return false;
            return true;
        }

        public static ServerInfo[] getTCPServers(ServerList list)
        {
            Vector v = new Vector();
            ServerInfo[] servers = (ServerInfo[])list.getServers();
            for(int i = 0; i < servers.Length; i++)
                if(servers[i].getConnectionType() == 6)
                    v.addElement(servers[i]);
            ServerInfo[] infos = new ServerInfo[v.size()];
            v.copyInto(infos);
            return infos;
        }
	}
}
