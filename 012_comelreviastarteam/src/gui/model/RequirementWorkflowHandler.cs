using System;
using System.Windows.Forms;
using com.quavavio.starteam;
using Item = com.quavavio.starteam.Item;
using Property = com.quavavio.starteam.Property;

namespace com.elrevia.starteam.gui.model
{
    /// <summary>
    ///	Workflow handler for a Requirement that implements requirement-specific validation of the properties and their values.
    /// 
    /// This Class deals with the requirement visibility and read-only status of its associated properties.
    /// </summary>
    public class RequirementWorkflowHandler : WorkflowHandler
    {
        /// <summary>
        /// Requirements have no per-property setup, so this override deliberately does nothing.
        /// </summary>
        public override void initializeProperties()
        {
        }

        /// <summary>
        /// Handles processing a property changed in the UI source.
        /// </summary>
        /// <param name="prop">the StarTeam property</param>
        /// <param name="value">the new value</param>
        public override void processPropertyChange(Property prop, System.Object value)
        {
            // currently, there are no event handlers for listening to a property's change 
        }

        /// <summary> 
        /// Determine if a given property must have a value before the user can save. This method
        /// assumes that the property has already been determined to be VISIBLE. If a given
        /// property is not visible but  should be required, before the  user can save, the 
        /// handler will need to handle that case and return false before this one is
        /// called.
        /// </summary>
        /// <param name="prop">the StarTeam property</param>
        /// <returns>true if the property is required, false otherwise</returns>
        public override System.Boolean isRequired(Property prop)
        {
            // Only the Name property must be filled before saving. Every other visible property is
            // optional. The comparison is exact and case-sensitive against "Name".
            if (RequirementUtils.NAME.Equals(prop.getName()))
                return true;
            return false;
        }
    }
}
