using System;
using com.quavavio.starteam;
using java.lang;

namespace com.elrevia.starteam.gui.model
{
    /// <summary>
    /// This class contains re-usable code that is related to Requirements.
    /// </summary>
    public class RequirementModel
    {
        /// <summary>
        /// Property that indicates whether a requirement is unavailable or to-be-deleted.
        /// </summary>
        public const int REQ_DISABLED_YES = 1;

        /// <summary>
        /// Property that indicates whether a requirement is available.
        /// </summary>
        public const int REQ_DISABLED_NO = 0;

        /// <summary>
        /// Tells whether a requirement is unavailable or to be deleted.
        /// </summary>
        public const System.String REQ_DISABLED = "Disabled";

        /// <summary>
        /// Lock the requirement when the users edit it.
        /// </summary>
        public const System.String REQ_LOCK_ITEM_ON_EDIT = "Requirement Component::Lock Item On Edit";

        /// <summary>
        /// Unlock the requirement when the user is done editing.
        /// </summary>
        public const System.String REQ_CLEAR_ITEM_LOCK_AFTER_EDIT = "Requirement Component::Clear Item Lock After Edit";

        /// <summary>
        /// Requirement Number property from the project configuration repository.
        /// </summary>
        public const System.String REQ_NUMBER = "RequirementNumber";

        /// <summary>
        /// Determines if a requirement is disabled.
        /// </summary>
        /// <param name="item">item in starteam</param>
        /// <returns>true if disabled, false otherwise</returns>
        public static bool isRequirementDisabled(Item item)
        {
            // Assumes the Disabled property holds a java.lang.Integer. A null value or a different
            // type throws here instead of returning false.
            int disabled = ((java.lang.Integer)(item.get(RequirementModel.REQ_DISABLED))).intValue();

            // Only the value 1 counts as disabled. Zero, and any value other than 1, is treated as
            // available.
            if (disabled == RequirementModel.REQ_DISABLED_YES)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
