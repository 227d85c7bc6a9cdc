// Fields of the partial classes in EffectiveACE.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	public partial class EffectiveACE
	{
		private Type m_objtype;
	}
}
