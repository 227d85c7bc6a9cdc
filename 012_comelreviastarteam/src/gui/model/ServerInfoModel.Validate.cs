using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model
{
	public partial class ServerInfoModel
	{
		/// <summary>
		/// A server entry needs a description, a host and a port number from 1 to 65535; the
		/// first missing or wrong value is reported and false returned.
		/// </summary>
		private static bool validateServerInfo(ServerInfo info, ErrorHandler handle)
		{
			int port;
			if (null == info.getDescription() || info.getDescription().Trim().Length == 0)
			{
				handle.handleMessage(null, Res.getString(ResIDs.DESCRIPTION_BLANK_ERROR_MSG), null, 0, 0, ErrorHandler.ERROR);
				return false;
			}
			if (null == info.getHost() || info.getHost().Trim().Length == 0)
			{
				handle.handleMessage(null, Res.getString(ResIDs.HOST_BLANK_ERROR_MSG), null, 0, 0, ErrorHandler.ERROR);
				return false;
			}
			if (!int.TryParse(info.getEndpoint(), out port) || port < 1 || port > 65535)
			{
				handle.handleMessage(null, Res.getString(ResIDs.PORT_RANGE_ERROR_MSG), null, 0, 0, ErrorHandler.ERROR);
				return false;
			}
			return true;
		}
	}
}
