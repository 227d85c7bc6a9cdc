/*
 * Resolves a ServerInfo description to a Server object on request.
 */
namespace com.elrevia.starteam.gui.model {
	using Server = com.quavavio.starteam.Server;
	using ServerInfo = com.quavavio.starteam.ServerInfo;
	public interface ShortcutContext {
		Server getServer(ServerInfo info);
	}
}
