namespace com.quavavio.starteam
{
	using java.io;
	using java.util;

	/// <summary>
	/// Interface for Reading and Saving ServerList data.
	/// This way we can have different implementations of
	/// reading and saving lists in case the layout changes.
	/// </summary>
	interface IServerList
	{
		/// <summary>
		/// Reads a serverlist file.
		/// </summary>
		/// <param name="file">the source file</param>
		/// <returns>an array of ServerInfo objects</returns>
		ServerInfo[] load(File file);

		/// <summary>
		/// Saves ServerInfo to disk
		/// </summary>
		/// <param name="servers">an array of servers</param>
		/// <param name="file">the destination file</param>
		void save(ServerInfo[] servers, File file);
	}
}
