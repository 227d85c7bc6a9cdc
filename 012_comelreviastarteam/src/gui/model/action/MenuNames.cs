/*
 * Returns the ActionInfo for named menu actions, each getter looking up one ResIDs key in the
 * resource table. The class holds no state, and its private constructor keeps it from being
 * instantiated. The getters fall into history-view, label-tree, file and item groups. None of them
 * keeps the result, so each call goes back to Res.
 */
namespace com.elrevia.starteam.gui.model.action
{
    public class MenuNames
    {
        private MenuNames() {}

        /// <summary>
        /// History-view actions on a revision: open content, view content and check out.
        /// </summary>
        public static ActionInfo getHistoryOpenContent()
        {
            return Res.getActionInfo(ResIDs.HISTORY_COMPONENT_OPEN_REVISION_CONTENT_MENU_ACTION);
        }

        public static ActionInfo getHistoryViewContent()
        {
            return Res.getActionInfo(ResIDs.HISTORY_COMPONENT_VIEW_REVISION_CONTENT_MENU_ACTION);
        }

        public static ActionInfo getHistoryCheckout()
        {
            return Res.getActionInfo(ResIDs.HISTORY_COMPONENT_CHECK_OUT_MENU_ACTION);
        }

        /// <summary>
        /// The label-tree expand and collapse keys are separate from the item expand and collapse
        /// keys further down, so the two menus can be labelled independently.
        /// </summary>
        public static ActionInfo getLabelTreeExpandAll()
        {
            return Res.getActionInfo(ResIDs.ITEM_LABEL_TREE_EXPAND_ALL_MENU_ACTION);
        }

        public static ActionInfo getLabelTreeCollapseAll()
        {
            return Res.getActionInfo(ResIDs.ITEM_LABEL_TREE_COLLAPSE_ALL_MENU_ACTION);
        }

        /// <summary>
        /// File-menu actions: check out, check in, open, edit, add files and update status, each
        /// with its own key.
        /// </summary>
        public static ActionInfo getFileCheckout()
        {
            return Res.getActionInfo(ResIDs.FILE_ACTION_CHECK_OUT_MENU_ACTION);
        }

        public static ActionInfo getFileCheckin()
        {
            return Res.getActionInfo(ResIDs.FILE_ACTION_CHECK_IN_MENU_ACTION);
        }

        public static ActionInfo getFileOpen()
        {
            return Res.getActionInfo(ResIDs.FILE_ACTION_OPEN_MENU_ACTION);
        }

        public static ActionInfo getFileEdit()
        {
            return Res.getActionInfo(ResIDs.FILE_ACTION_EDIT_MENU_ACTION);
        }

        public static ActionInfo getFileAdd()
        {
            return Res.getActionInfo(ResIDs.FILE_ACTION_ADD_FILES_MENU_ACTION);
        }

        public static ActionInfo getFileUpdateStatus()
        {
            return Res.getActionInfo(ResIDs.FILE_ACTION_UPDATE_STATUS_MENU_ACTION);
        }

        /// <summary>
        /// Lock and unlock share one resource key, so both come from this single getter.
        /// </summary>
        public static ActionInfo getItemLock()
        {
            return Res.getActionInfo(ResIDs.FILE_ACTION_LOCK_UNLOCK_MENU_ACTION);
        }

        public static ActionInfo getExpandAll()
        {
            return Res.getActionInfo(ResIDs.ITEM_ACTIONS_EXPAND_ALL_MENU_ACTION);
        }

        public static ActionInfo getCollapseAll()
        {
            return Res.getActionInfo(ResIDs.ITEM_ACTIONS_COLLAPSE_ALL_MENU_ACTION);
        }

        /// <summary>
        /// Flag and read-state actions come in on/off pairs, each side with its own key.
        /// </summary>
        public static ActionInfo getItemFlag()
        {
            return Res.getActionInfo(ResIDs.ITEM_ACTIONS_FLAG_MENU_ACTION);
        }

        public static ActionInfo getItemRemoveFlag()
        {
            return Res.getActionInfo(ResIDs.ITEM_ACTIONS_REMOVE_FLAG_MENU_ACTION);
        }

        public static ActionInfo getItemMarkRead()
        {
            return Res.getActionInfo(ResIDs.ITEM_ACTIONS_MARK_AS_READ_MENU_ACTION);
        }

        public static ActionInfo getItemMarkUnRead()
        {
            return Res.getActionInfo(ResIDs.ITEM_ACTIONS_MARK_AS_UNREAD_MENU_ACTION);
        }
    }
}
