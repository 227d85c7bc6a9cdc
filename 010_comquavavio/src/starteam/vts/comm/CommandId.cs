using vjso = com.ms.vjsharp.cor;
namespace com.quavavio.starteam.vts.comm
{
	/// <summary> A command's number within its command set, as some commands give it when they
	/// build their route (see CommandRoute(int, CommandId)).
	/// @exclude Not intended for external use
	/// </summary>
	[vjso.JavaFlags(32)]
	internal class CommandId
	{
		private int m_id;
		
		public CommandId(int id)
		{
			m_id = id;
		}
		
		public virtual int getId()
		{
			return m_id;
		}
	}
}
