// Fields of the partial classes in FilterEvent_Marshaler.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class FilterEvent_Marshaler
	{
		private Type m_type;
		private Server m_server;
		private Filter_Cache m_source;
		private TypeEvent_Marshaler m_types;
		private QueryEvent_Marshaler m_queries;
		/// <summary>Registered listeners (FilterListener).</summary>
		private java.util.Vector m_listeners;
	}
}
