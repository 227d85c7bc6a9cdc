// Fields of the partial classes in ViewEvent_Marshaler.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class ViewEvent_Marshaler
	{
		private Project m_project;
		private View_Cache m_source;
		/// <summary>The project's views, reloaded on a new or changed view.</summary>
		private View_CacheRefCollection m_views;
		private TypeEvent_Marshaler m_types;
		/// <summary>Registered listeners (MyListener).</summary>
		private java.util.Vector m_listeners;
		/// <summary>Name of the view property holding its project's ID.</summary>
		private System.String m_PROJECTID;

		private partial class MyListener
		{
			internal ViewListener m_listener;
			internal int m_ID;
		}
	}
}
