// Fields of the partial classes in LabelEvent_Marshaler.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class LabelEvent_Marshaler
	{
		private View m_view;
		private Label_Cache m_source;
		/// <summary>Registered listeners (LabelListener).</summary>
		private java.util.Vector m_listeners;
	}
}
