namespace com.elrevia.starteam.gui.model
{
	using System;
	
	/// <summary>
	/// Topic workflow with no initial values and no reaction to property changes; only the title is
	/// required.
	/// </summary>
	public class TopicWorkflowHandler : com.elrevia.starteam.gui.model.WorkflowHandler
	{
		public TopicWorkflowHandler()
		{}
		
		/// <summary> All properties are initially empty.</summary>
		public override void  initializeProperties()
		{}
		
		public override void  processPropertyChange(com.quavavio.starteam.Property prop, System.Object value_Renamed)
		{}
		
		/// <summary> Returns true if the given property can't be null.
		/// @param The property in question.
		/// @return true if the property can't be null.
		/// </summary>
		public override bool isRequired(com.quavavio.starteam.Property prop)
		{
			// Compares against the property name, so only the topic title property counts as
			// required.
			if (m_pn.TOPIC_TITLE.Equals(prop.getName()))
				return true;
			return false;
		}
	}
}
