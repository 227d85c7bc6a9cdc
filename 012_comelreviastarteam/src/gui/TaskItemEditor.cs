using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Edits one Task: a tab with the Task properties.
    /// </summary>
    public class TaskItemEditor : AbstractItemEditor
    {
        public TaskItemEditor()
        {
            this.Name = "TaskItemEditor";
            this.Size = new System.Drawing.Size(600, 500);
        }

        /// <summary>
        /// The property names come from the item's server, so m_itemModel must already hold an
        /// item.
        /// </summary>
        public override void InitializeComponent()
        {
            PropertyNames names = m_itemModel.getItem().getServer().getPropertyNames();
            addPropertiesTab("Task", new string[] { names.TASK_NAME, names.TASK_STATUS, names.TASK_PRIORITY, names.TASK_RESPONSIBILITY, names.TASK_ESTIMATED_START, names.TASK_ESTIMATED_FINISH, names.TASK_ESTIMATED_HOURS, names.TASK_ACTUAL_HOURS, names.TASK_NOTES });
        }
    }
}
