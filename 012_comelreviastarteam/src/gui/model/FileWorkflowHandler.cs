/*
 * Workflow rules for file items: only the file-name property is required, and property
 * initialization and change handling do nothing.
 */
using System;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model 
{
	public class FileWorkflowHandler : WorkflowHandler
	{
		public FileWorkflowHandler()
		{
		}

		public override void  initializeProperties()
		{
		}

		public override void  processPropertyChange(com.quavavio.starteam.Property prop, System.Object value)
		{
		}

		public override System.Boolean isRequired(com.quavavio.starteam.Property prop)
		{
			if (m_pn.FILE_NAME.Equals(prop.getName()))
				return true;
			return false;
		}
	}
}
