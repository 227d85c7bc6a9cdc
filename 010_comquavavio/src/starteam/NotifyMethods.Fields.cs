// Fields of the partial classes in NotifyMethods.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class NotifyMethods
	{
		internal View m_view;

		internal abstract partial class NotifyCommand
		{
			private Type m_type;
		}
	}
}
