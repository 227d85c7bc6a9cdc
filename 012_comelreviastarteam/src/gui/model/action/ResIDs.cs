/*
 * Gives each public static string key in this class a value at type initialization: every such
 * field still null ends up holding its own field name, while a field given text by an initializer
 * keeps that text. Nothing writes these fields except the static constructor, which runs before
 * any field can be read. Callers therefore never see the null state. All members are static, so
 * the class works as a set of constants read straight from the type.
 */
using System;
namespace com.elrevia.starteam.gui.model.action
{
    /// <summary>
    /// The values are settled once, when the type is initialized, and cannot change afterward. Each
    /// field is readonly, and the static constructor is the only place that writes them.
    /// </summary>
    public class ResIDs
    {
        /// <summary>
        /// After initialization this field holds the text ACTIVE_PROCESS_ITEM_LOCKKED_WARNING,
        /// spelled exactly as declared. Anything that compares against this value has to use that
        /// same spelling, because the value is taken from the identifier itself.
        /// </summary>
        public static readonly String ACTIVE_PROCESS_ITEM_LOCKKED_WARNING;
        public static readonly String ADD_FILE_OPERATION_NAME;
        public static readonly String ADD_FILE_SKIPPED_MESSAGE;
        public static readonly String ATTACH_A_LABEL_TITLE;
        public static readonly String ATTACH_A_NEW_REVISION_LABEL_TITLE;
        public static readonly String BAD_PROCESS_ITEM_TYPE_ERROR_MSG;
        public static readonly String BEHAVIOR_OF_FOLDER_NOT_UPDATED_WARNING_MSG;
        public static readonly String BEHAVIOR_OPERATION_NAME;
        public static readonly String BRANCH_BEHAVIOR_NOT_CHANGED_WARNING_MSG;
        public static readonly String CA_CHECKOUT_SUBTITLE;
        public static readonly String CACHE_AGENT_FAILED;
        public static readonly String CANNOT_SET_UNSAVED_ITEM_AS_PROCESS_ITEM_ERROR_MSG;
        public static readonly String CANT_EXECUTE_DIFF_ERR;
        /// <summary>
        /// C# requires field names in one class to be unique, so every key here gets a distinct
        /// value and no two keys can produce the same string. Renaming a field changes the value
        /// that every caller receives through it.
        /// </summary>
        public static readonly String CHECK_IN_OPERATION_NAME;
        public static readonly String CHECKOUT_ALL_DESCENDANTS_CONFIRM;
        public static readonly String CHECKOUT_ALL_DESCENDANTS_TITLE;
        public static readonly String CHECKOUT_ALTERNATE_LOCATION_INVALID_ERROR_MSG;
        public static readonly String CHECKOUT_ALTERNATE_PATH_IS_EMPTY_ERROR_MSG;
        public static readonly String CHECKOUT_MISSING_FILE_QUESTION;
        public static readonly String CHECKOUT_OPERATION_NAME;
        public static readonly String CHECKOUT_OUTOFDATE_FILE_QUESTION;
        public static readonly String CHECKOUT_SKIPPED_MESSAGE;
        public static readonly String CHECKOUT_STATS_CACHE_HEADER;
        public static readonly String CHECKOUT_STATS_DIALOG_TITLE;
        public static readonly String CHECKOUT_STATS_FORMAT;
        public static readonly String CHECKOUT_STATS_HEADERS;
        public static readonly String CHECKOUT_STATS_SDK_HEADER;
        public static readonly String CHECKOUT_SUBTITLE;
        public static readonly String COMPONENT_ACCESS_RIGHTS_MENU_ACTION;
        public static readonly String CONFIGURATION_BEHAVIOR_NOT_CHANGED_CONFIRM_MSG;
        public static readonly String CONVERT_ARCHIVE_ERROR_MSG;
        public static readonly String CONVERT_ARCHIVE_SKIPPED_MESSAGE;
        public static readonly String CONVERT_BUTTON_ACTION;
        public static readonly String COULD_NOT_FIND_ITEM_ERROR_MSG;
        public static readonly String DELETE_CHILD_REQUIREMENTS_MSG;
        /// <summary>
        /// Keys whose names suggest patterns, such as DELETE_ITEM_DISPLAY_NAME_FORMAT, also get
        /// their bare names. The value contains no braces, so String.Format called with it and any
        /// arguments returns the name unchanged, and the arguments do not appear.
        /// </summary>
        public static readonly String DELETE_ITEM_DISPLAY_NAME_FORMAT;
        public static readonly String DELETE_ITEM_FORMAT_MESSAGE;
        public static readonly String DELETE_LINK_MENU_ACTION;
        public static readonly String DELETE_OPERATION_NAME;
        public static readonly String DELETE_RESPONSES_MSG;
        public static readonly String DELETE_SELECTED_LINK_CONFIRM_MSG;
        public static readonly String DELETE_SUBTASKS_MSG;
        public static readonly String DETACH_A_LABEL_TITLE;
        public static readonly String DIFF_CANNOT_FIND_FILE_WARNING_MSG;
        public static readonly String DIFF_LOCAL_FILE_TITLE;
        public static readonly String EDIT_COMMENT_TITLE;
        public static readonly String FILE_ACTION_ADD_FILES_MENU_ACTION;
        public static readonly String FILE_ACTION_CHECK_IN_MENU_ACTION;
        public static readonly String FILE_ACTION_CHECK_OUT_ALL_MENU_ACTION;
        public static readonly String FILE_ACTION_CHECK_OUT_MENU_ACTION;
        public static readonly String FILE_ACTION_COMPARE_CONTENTS_MENU_ACTION;
        public static readonly String FILE_ACTION_CONVERT_ARCHIVE_MENU_ACTION;
        public static readonly String FILE_ACTION_EDIT_MENU_ACTION;
        public static readonly String FILE_ACTION_LOCK_UNLOCK_MENU_ACTION;
        public static readonly String FILE_ACTION_OPEN_MENU_ACTION;
        public static readonly String FILE_ACTION_UPDATE_STATUS_MENU_ACTION;
        public static readonly String FILE_HAS_CHANGED_CONTINUE_CHECKOUT_CONFIRM_MSG;
        /// <summary>
        /// FILE_METHOD_DIFF_LOCAL_FULL_NAME and FILE_METHOD_DIFF_LOCAL_NAME share a prefix but are
        /// separate fields, so each receives its whole name. No key is built from another by
        /// trimming or joining.
        /// </summary>
        public static readonly String FILE_METHOD_DIFF_LOCAL_FULL_NAME;
        public static readonly String FILE_METHOD_DIFF_LOCAL_NAME;
        public static readonly String FILE_METHOD_DIFF_REMOTE_NAME;
        public static readonly String FILE_METHOD_EXCLUSIVE_LOCK_REQUIRED_WARNING_MSG;
        public static readonly String FILE_METHOD_FILE_ALREADY_CURRENT_WARNING_MSG;
        public static readonly String FILE_METHOD_FILE_HAS_CHANGED_WARNING_MSG;
        public static readonly String FILE_METHOD_FILE_MUST_MERGE_WARNING_MSG;
        public static readonly String FILE_METHOD_FILE_NOT_PRESENT_WARNING_MSG;
        public static readonly String FILE_METHOD_FILE_OUT_OF_DATE_WARNING_MSG;
        public static readonly String FILE_METHOD_FILE_VERSION_NOT_FOUND_WARNING_MSG;
        public static readonly String FILE_METHOD_FILES_ARE_IDENTICAL_CONFIRM_MSG;
        public static readonly String FILE_METHOD_LINKING_REQUIRED_WARNING_MSG;
        public static readonly String FILE_METHOD_MERGE_CONFLICTS_FOUND_WARNING_MSG;
        public static readonly String FILE_METHOD_MERGE_FROM_TITLE;
        public static readonly String FILE_METHOD_MERGE_NEITHER_CHANGED;
        public static readonly String FILE_METHOD_MERGE_NO_CONFLICTS_FOUND_WARNING_MSG;
        public static readonly String FILE_METHOD_MERGE_ON_CHECKIN_WARNING_MSG;
        public static readonly String FILE_METHOD_MERGE_RESULTS_LABEL_ACTION;
        public static readonly String FILE_METHOD_MERGE_SOURCE_CHANGED;
        public static readonly String FILE_METHOD_MERGE_SOURCE_TARGET_CHANGED;
        public static readonly String FILE_METHOD_MERGE_UTILITY_EXITED_WARNING_MSG;
        public static readonly String FILE_METHOD_MERGED_RESULTS_TITLE;
        public static readonly String FILE_METHOD_REQUIRED_BY_PROCESS_SETTINGS_WARNING_MSG;
        public static readonly String FILE_METHOD_SAVE_MERGED_FILE_CONFIRM_MSG;
        public static readonly String FILE_METHOD_SELECT_PROCESS_ITEM_MSG;
        public static readonly String FILE_METHOD_SOURCE_CONTENTS_CHECKBOX_ACTION;
        public static readonly String FILE_METHOD_SOURCE_LABEL_ACTION;
        public static readonly String FILE_METHOD_STATUS_LABEL_ACTION;
        public static readonly String FILE_METHOD_TARGET_CHANGED;
        public static readonly String FILE_METHOD_TARGET_CONTENTS_LABEL_ACTION;
        public static readonly String FILE_METHOD_TARGET_LABEL_ACTION;
        public static readonly String FILE_METHOD_UNKNOWN_STATUS_WARNING_MSG;
        public static readonly String FIND_DIALOG_FIND_BUTTON_ACTION;
        public static readonly String FIND_DIALOG_TITLE;
        public static readonly String FIND_ITEM_DISPLAY_NAME;
        public static readonly String FIND_OPERATION_NAME;
        public static readonly String FLOAT_LINK_MENU_ACTION;
        public static readonly String FOLDER_BEHAVIOR_TITLE;
        public static readonly String FOLDER_LABELS_DIALOG_TITLE;
        public static readonly String FOLDER_REFERENCES_DIALOG_TITLE;
        public static readonly String FOLDER_TREE_ACCESS_RIGHTS_MENU_ACTION;
        public static readonly String FOLDER_TREE_ADVANCED_MENU_ACTION;
        public static readonly String FOLDER_TREE_BEHAVIOR_MENU_ACTION;
        public static readonly String FOLDER_TREE_CANCEL_LINK_MENU_ACTION;
        public static readonly String FOLDER_TREE_COMPLETE_LINK_MENU_ACTION;
        public static readonly String FOLDER_TREE_CREATE_LINK_MENU_ACTION;
        public static readonly String FOLDER_TREE_CREATE_WORKING_FOLDERS_MENU_ACTION;
        public static readonly String FOLDER_TREE_DELETE_MENU_ACTION;
        public static readonly String FOLDER_TREE_LABELS_MENU_ACTION;
        public static readonly String FOLDER_TREE_LINKS_MENU_ACTION;
        public static readonly String FOLDER_TREE_NEW_MENU_ACTION;
        public static readonly String FOLDER_TREE_PROPERTIES_MENU_ACTION;
        public static readonly String FOLDER_TREE_REFERENCES_MENU_ACTION;
        public static readonly String HISTORY_CHECK_OUT_TITLE;
        public static readonly String HISTORY_COMPONENT_CHECK_OUT_MENU_ACTION;
        public static readonly String HISTORY_COMPONENT_CHECK_OUT_TO_MENU_ACTION;
        public static readonly String HISTORY_COMPONENT_COMPARE_CONTENTS_MENU_ACTION;
        public static readonly String HISTORY_COMPONENT_COMPARE_PROPERTIES_MENU_ACTION;
        public static readonly String HISTORY_COMPONENT_EDIT_COMMENT_MENU_ACTION;
        public static readonly String HISTORY_COMPONENT_OPEN_REVISION_CONTENT_MENU_ACTION;
        public static readonly String HISTORY_COMPONENT_PROPERTIES_MENU_ACTION;
        public static readonly String HISTORY_COMPONENT_REFERENCES_MENU_ACTION;
        public static readonly String HISTORY_COMPONENT_VIEW_REVISION_CONTENT_MENU_ACTION;
        /// <summary>
        /// FieldInfo.Name returns the identifier as declared, so values keep upper case and
        /// underscores. For example, ITEM_ACTIONS_ADD_WORK_MENU_ACTION yields exactly
        /// ITEM_ACTIONS_ADD_WORK_MENU_ACTION, with nothing lower-cased or spaced.
        /// </summary>
        public static readonly String ITEM_ACTIONS_ADD_WORK_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_ADVANCED_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_ATTACH_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_BEHAVIOR_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_BY_LABEL_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_BY_QUERY_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_CANCEL_LINK_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_CLEAR_ACTIVE_PROCESS_ITEM_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_COLLAPSE_ALL_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_COMPARE_PROPERTIES_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_COMPLETE_LINK_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_CREATE_LINK_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_CUSTOMIZE_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_DELETE_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_DETACH_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_EXPAND_ALL_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_EXPORT_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_FILTERS_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_FIND_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_FIND_NEXT_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_FIND_PREVIOUS_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_FLAG_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_ITEM_ACCESS_RIGHTS_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_LABELS_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_LINKS_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_MARK_AS_READ_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_MARK_AS_UNREAD_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_MARK_THREAD_AS_READ_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_MARK_THREAD_AS_UNREAD_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_NEW_CHILD_REQUIREMENT_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_NEW_LABEL_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_NEW_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_NEW_SUBTASK_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_PROPERTIES_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_REMOVE_FLAG_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_REPORTS_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_RESPOND_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_SELECT_ALL_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_SELECT_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_SEND_TO_MENU_ACTION;
        public static readonly String ITEM_ACTIONS_SET_ACTIVE_PROCESS_ITEM_MENU_ACTION;
        public static readonly String ITEM_BEHAVIOR_TITLE;
        public static readonly String ITEM_LABEL_TREE_ATTACH_MENU_ACTION;
        public static readonly String ITEM_LABEL_TREE_COLLAPSE_ALL_MENU_ACTION;
        public static readonly String ITEM_LABEL_TREE_DETACH_MENU_ACTION;
        public static readonly String ITEM_LABEL_TREE_EXPAND_ALL_MENU_ACTION;
        public static readonly String ITEM_LABEL_TREE_PROPERTIES_MENU_ACTION;
        public static readonly String ITEM_LIST_COMPONENT_ALL_DESCENDANTS_CHECKBOX_MENU_ACTION;
        public static readonly String ITEM_LIST_COMPONENT_FILTERS_MENU_ACTION;
        public static readonly String ITEM_LIST_COMPONENT_QUERIES_MENU_ACTION;
        public static readonly String ITEM_LIST_COMPONENT_RESET_CURRENT_SETTINGS_MENU_ACTION;
        public static readonly String ITEM_LIST_COMPONENT_SAVE_CURRENT_SETTINGS_MENU_ACTION;
        public static readonly String ITEM_LIST_COMPONENT_SHOW_FIELDS_MENU_ACTION;
        public static readonly String ITEM_LIST_COMPONENT_SORT_AND_GROUP_MENU_ACTION;
        public static readonly String ITEM_PROPERTIES_MENU_ACTION;
        public static readonly String LABEL_READ_ONLY_TITLE;
        public static readonly String LINK_PROPERTIES_MENU_ACTION;
        public static readonly String LOCK_SKIPPED_MESSAGE;
        public static readonly String MERGE_ENCODING_REVISION_LABEL;
        public static readonly String MERGE_ENCODING_SELECT_TITLE;
        public static readonly String OPEN_EDIT_CANNOT_EXECUTE_EDITOR_ERROR_MSG;
        /// <summary>
        /// Each value is an ordinary String, so comparing a key with == compares text. A key read
        /// from this class and an equal string built elsewhere therefore compare equal.
        /// </summary>
        public static readonly String OPERATION_CANCELED_INFO_MSG;
        public static readonly String PIN_LINK_MENU_ACTION;
        public static readonly String REFERENCES_TITLE;
        public static readonly String RESET_FILTER_CONFIRM_MSG;

        /// <summary>
        /// Declaration order and the blank lines between groups do not affect any value. Each field
        /// takes its own name, and the static constructor treats every field separately, so the
        /// order in which reflection returns them does not matter.
        /// </summary>
        public static readonly String ROOT_FOLDER_CANT_BE_DELETED_ERROR_MSG;
        public static readonly String SEARCH_STRING_NOT_FOUND_MESSAGE;
        public static readonly String SEND_MAIL_DIALOG_TITLE;
        public static readonly String SET_MY_LOCK_STATUS_OPERATION_NAME;
        public static readonly String STARTEAM_CHECKOUT_SUBTITLE;
        public static readonly String TO_SOURCE_AND_TARGET_ITEMS_AT_TIP_MENU_ACTION;
        public static readonly String TO_SOURCE_AND_TARGET_ITEMS_MENU_ACTION;
        public static readonly String TO_SOURCE_ITEM_AT_TIP_MENU_ACTION;
        public static readonly String TO_SOURCE_ITEM_MENU_ACTION;
        public static readonly String TO_TARGET_ITEMS_AT_TIP_MENU_ACTION;
        public static readonly String TO_TARGET_ITEMS_MENU_ACTION;
        public static readonly String UPDATE_STATUS_OPERATION;
        public static readonly String UPDATE_STATUS_SKIPPED_MSG;
        public static readonly String VERSION_NOT_FOUND_MSG;
        public static readonly String VISUAL_MERGE_TITLE;
        public static readonly String WORKING_FOLDER_EXISTS_ERROR_MSG;

        /// <summary>
        /// A new key gets its name as its value only if it is public, static, of type String and
        /// has no initializer. A private or instance field is skipped by the reflection filter and
        /// stays null, and a field with an initializer keeps the initializer's text.
        /// </summary>
        public static readonly String WORKING_FOLDER_TOO_LONG_ERROR_MSG;

        /// <summary>
        /// Does nothing and creates no state. Every value lives in the static fields, which the
        /// type initializer sets up whether or not an instance is ever made.
        /// </summary>
        public ResIDs()
        {
        }
    
        /// <summary>
        /// A key whose value is not given is its own name.
        /// </summary>
        static ResIDs()
        {
            // Static field initializers run before this body, so a field given text by an
            // initializer is already non-null here and keeps that text. GetFields with Public and
            // Static returns only public static fields, and the type check skips any that are not
            // String. For example, CONVERT_BUTTON_ACTION reads null, passes both tests and is set
            // to CONVERT_BUTTON_ACTION. Readonly fields can be written here because the writes
            // happen while the type is still being initialized.
            foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                if (field.FieldType == typeof(System.String) && field.GetValue(null) == null)
                    field.SetValue(null, field.Name);
        }
    }
}
