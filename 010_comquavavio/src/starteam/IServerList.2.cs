/*
 * Loads an array of server entries from a file and saves it to one.
 */
namespace com.quavavio.starteam
{
    internal interface IServerList
    {
        ServerInfo[] load(java.io.File @file);
        void save(ServerInfo[] list, java.io.File @file);
    }
}
