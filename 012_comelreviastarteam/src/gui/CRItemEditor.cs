using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Edits one Change Request: a tab with the Change Request properties.
    /// </summary>
    public class CRItemEditor : AbstractItemEditor
    {
        public CRItemEditor()
        {
            this.Name = "CRItemEditor";
            this.Size = new System.Drawing.Size(600, 500);
        }

        /// <summary>
        /// Property names come from the item's server. Any the CR type lacks are skipped by
        /// addPropertiesTab.
        /// </summary>
        public override void InitializeComponent()
        {
            PropertyNames names = m_itemModel.getItem().getServer().getPropertyNames();
            addPropertiesTab("Change Request", new string[] { names.CR_SYNOPSIS, names.CR_STATUS, names.CR_SEVERITY, names.CR_PRIORITY, names.CR_TYPE, names.CR_PLATFORM, names.CR_RESPONSIBILITY, names.CR_ADDRESSED_IN, names.CR_DESCRIPTION, names.CR_WORK_AROUND, names.CR_FIX });
        }
    }
}
