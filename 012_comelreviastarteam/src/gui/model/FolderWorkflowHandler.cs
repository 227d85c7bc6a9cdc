/*
 * Handles workflow rules for folders. The only rule is that the folder-name property is required,
 * and the initialization and property-change hooks do nothing.
 */
namespace com.elrevia.starteam.gui.model {
	using System;
	using com.ms.vjsharp.lang;
	using com.elrevia.starteam;
	using com.quavavio.starteam;

	public class FolderWorkflowHandler : com.elrevia.starteam.gui.model.WorkflowHandler {
		
		public  FolderWorkflowHandler() {
		}
		
		public override void  initializeProperties() {
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  processPropertyChange(com.quavavio.starteam.Property prop, System.Object value) {
		}
		
		public override bool isRequired(com.quavavio.starteam.Property prop) {
			// The property is matched by name, so every other property counts as optional.
			if (StringImpl.equals(m_pn.FOLDER_NAME, prop.getName()))
				return true;
			return false;
		}
	}
}
