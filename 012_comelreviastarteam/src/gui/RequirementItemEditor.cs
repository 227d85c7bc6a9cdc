using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Edits one Requirement: a tab with the type's descriptor properties.
    /// </summary>
    public class RequirementItemEditor : AbstractItemEditor
    {
        public RequirementItemEditor()
        {
            this.Name = "RequirementItemEditor";
            this.Size = new System.Drawing.Size(600, 500);
        }

        public override void InitializeComponent()
        {
            addPropertiesTab("Requirement", null);
        }
    }
}
