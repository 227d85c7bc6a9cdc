// Fields of the partial classes in User.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class User
	{
		private Server m_server;
	}
}
