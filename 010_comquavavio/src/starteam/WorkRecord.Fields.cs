// Fields of the partial classes in WorkRecord.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class WorkRecord
	{
		private Task m_task;
	}
}
