// Members of the partial class in StarTeamFinder.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class StarTeamFinder
	{
		/// <summary>
		/// Connects to the server a StarTeam URL names and logs on with the URL's user name and
		/// password. The caller owns the connection and must disconnect it.
		/// </summary>
		private static Server openServer(string url)
		{
			StarTeamURL stURL = new StarTeamURL(url);
			Server server = new Server(stURL.getHostName(), java.lang.Integer.parseInt(stURL.getPort()), com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL, false, stURL.getProtocol());
			server.connect();
			try
			{
				server.logOn(stURL.getUserName(), stURL.getPassword());
			}
			catch (System.Exception)
			{
				server.disconnect();
				throw;
			}
			return server;
		}
	}
}
