/*
 * Gives command-level names to Shortcut values, so other code refers to a field such as ITEM_FIND
 * rather than to a particular key combination. Changing which Shortcut a field refers to changes
 * it for every user of that field.
 */
namespace com.elrevia.starteam.gui.model.action
{
    public class ShortcutAssignments
    {

        public static readonly Shortcut ITEM_DELETE;
        public static readonly Shortcut ITEM_FIND;
        public static readonly Shortcut ITEM_FIND_NEXT;
        public static readonly Shortcut ITEM_FIND_PREV;
        public static readonly Shortcut ITEM_FLAG;
        public static readonly Shortcut ITEM_LOCK;
        public static readonly Shortcut FILE_QUICK_CHECKIN;
        public static readonly Shortcut FILE_QUICK_CHECKIN_UNLOCK;
        public static readonly Shortcut FILE_QUICK_CHECKOUT;
        public static readonly Shortcut FILE_QUICK_CHECKOUT_LOCK;
        public static readonly Shortcut PROJECT_NEW;
        public static readonly Shortcut PROJECT_OPEN;
        public static readonly Shortcut REFRESH_COMPONENT;
        public static readonly Shortcut REFRESH_COMPONENT_COLLAPSE;
        public static readonly Shortcut REFRESH_FOREIGN;
        public static readonly Shortcut REFRESH_FULL;

        /// <summary>
        /// The diff entries are fields separate from the item entries. This means ITEM_FIND and
        /// DIFF_FIND can refer to different Shortcut values.
        /// </summary>
        public static readonly Shortcut DIFF_COPY;
        public static readonly Shortcut DIFF_OPEN_FILES;
        public static readonly Shortcut DIFF_SELECTALL;
        public static readonly Shortcut DIFF_FIND;
        public static readonly Shortcut DIFF_FIND_NEXT;

        public static readonly Shortcut DIFF_NEXT_DIFF;
        public static readonly Shortcut DIFF_PREV_DIFF;
        public static readonly Shortcut DIFF_NEXT_MATCH;
        public static readonly Shortcut DIFF_PREV_MATCH;

        /// <summary>
        /// Holds no instance state. Every member is static, so no instance is needed to read the
        /// assignments.
        /// </summary>
        public ShortcutAssignments()
        {
        }
    }
}
