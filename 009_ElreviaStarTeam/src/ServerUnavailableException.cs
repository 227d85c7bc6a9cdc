/*
 * Wraps the SDK's server-unavailable exception as a .NET ServerException, keeping the SDK object
 * for conversion back.
 */
namespace Elrevia.StarTeam
{
	public class ServerUnavailableException : ServerException
	{
		public static implicit operator com.quavavio.starteam.ServerUnavailableException(ServerUnavailableException arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}
		private com.quavavio.starteam.ServerUnavailableException m_impl = null;
		public ServerUnavailableException(com.quavavio.starteam.ServerUnavailableException impl) : base(impl)
		{
			m_impl = impl;
		}
		/// <summary>
		/// Hides the base Wrap so this type is returned; null gives null.
		/// </summary>
		public static new ServerUnavailableException Wrap(com.quavavio.starteam.ServerUnavailableException impl)
		{
			return ((impl != null) ? new ServerUnavailableException(impl) : null);
		}
	}
}
