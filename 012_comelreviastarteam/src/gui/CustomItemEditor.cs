using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Edits one Item: a tab with the type's descriptor properties.
    /// </summary>
    public class CustomItemEditor : AbstractItemEditor
    {
        public CustomItemEditor()
        {
            this.Name = "CustomItemEditor";
            this.Size = new System.Drawing.Size(600, 500);
        }

        public override void InitializeComponent()
        {
            addPropertiesTab("Item", null);
        }

        /// <summary>
        /// A custom layout serves every item of the type it was made for.
        /// </summary>
        public virtual bool canEditItem(Item item)
        {
            return getItem() != null && item != null && getItem().getType().getName().Equals(item.getType().getName());
        }
    }
}
