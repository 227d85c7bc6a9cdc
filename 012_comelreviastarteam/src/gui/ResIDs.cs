/*
 * Supplies a flat set of named string values whose text, in every case, is identical to the name
 * of the field that holds it. It also has two instance methods that hand cloning and string
 * conversion to com.ms.vjsharp.lang.ObjectImpl. Nothing in the class reads its own fields; other
 * code reaches them as ResIDs.NAME without creating an instance. All shared state is static and is
 * never reassigned after type initialization, which the runtime completes before the first field
 * read, so callers need no setup and no call order. The instance methods touch no field, because
 * the class has no instance fields at all.
 */
using System;

namespace com.elrevia.starteam.gui
{
	
	/// <summary>
	/// The class is public and neither static nor sealed, so the compiler supplies a public
	/// parameterless constructor, and the type can be instantiated or subclassed. An instance holds
	/// nothing, since each of the 679 fields is static. The fields are in alphabetical order with
	/// '_' placed ahead of letters. For example, CHECK_OUT_OPTIONS_TITLE_BORDER comes before
	/// CHECKIN_CONTEXT_COMMENT_BORDER because their sixth characters are '_' and 'I'. A plain
	/// ordinal sort, where '_' follows the capitals, would reorder such pairs. No code depends on
	/// the order, but keeping it makes entries easy to find.
	/// </summary>
	public class ResIDs
	{
		/// <summary>
		/// Each field is static readonly, not const, so callers load the reference at run time
		/// instead of embedding the text. Editing a literal therefore reaches referencing
		/// assemblies without recompiling them. In exchange, the fields cannot serve as switch case
		/// labels, attribute arguments or default parameter values, which C# requires to be
		/// constants. Only the type initializer can set a readonly static, and strings are
		/// immutable, so the text is fixed once the type is initialized. Like every entry,
		/// ACTUAL_TITLE_BORDER holds exactly its own name, 19 characters here.
		/// </summary>
		public static readonly System.String ACTUAL_TITLE_BORDER = "ACTUAL_TITLE_BORDER";
		/// <summary>
		/// The 14 ADDFILE_CONTEXT_ fields parallel many CHECKIN_CONTEXT_ fields further down, but
		/// the prefix makes every string distinct. Using a CHECKIN_CONTEXT_ entry where an
		/// ADDFILE_CONTEXT_ one belongs gives different text. The tails do not match word for word:
		/// this block has STORE_REVISIONS_AS_DELTAS_CHECKBOX_ACTION and UNLOCKED_RADIO_ACTION,
		/// while the CHECKIN_CONTEXT_ block has STORE_DELTAS_CHECKBOX_ACTION and
		/// UNLOCK_RADIO_ACTION. Copy the exact name instead of building it from its counterpart.
		/// </summary>
		public static readonly System.String ADDFILE_CONTEXT_COMPRESSION_LABEL_ACTION = "ADDFILE_CONTEXT_COMPRESSION_LABEL_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_DELETE_WORKING_FILES_CHECKBOX_ACTION = "ADDFILE_CONTEXT_DELETE_WORKING_FILES_CHECKBOX_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_EOL_CONVERSION_CHECKBOX_ACTION = "ADDFILE_CONTEXT_EOL_CONVERSION_CHECKBOX_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_EXCLUSIVE_RADIO_ACTION = "ADDFILE_CONTEXT_EXCLUSIVE_RADIO_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_FILE_DESCRIPTION_BORDER = "ADDFILE_CONTEXT_FILE_DESCRIPTION_BORDER";
		/// <summary>
		/// LINK_AND_PIN_PROCESS_CHECKBOX_ACTION and MARK_PROCESS_FINISHED_CHECKBOX_ACTION have no
		/// same-tail twin under CHECKIN_CONTEXT_. The nearest entries there are
		/// LINK_PROCESS_CHECKBOX_ACTION and MARK_PROCESS_FIXED_CHECKBOX_ACTION, and each of the
		/// four is a separate string.
		/// </summary>
		public static readonly System.String ADDFILE_CONTEXT_LINK_AND_PIN_PROCESS_CHECKBOX_ACTION = "ADDFILE_CONTEXT_LINK_AND_PIN_PROCESS_CHECKBOX_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_MARK_PROCESS_FINISHED_CHECKBOX_ACTION = "ADDFILE_CONTEXT_MARK_PROCESS_FINISHED_CHECKBOX_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_MY_LOCK_STATUS_BORDER = "ADDFILE_CONTEXT_MY_LOCK_STATUS_BORDER";
		public static readonly System.String ADDFILE_CONTEXT_NON_EXCLUSIVE_RADIO_ACTION = "ADDFILE_CONTEXT_NON_EXCLUSIVE_RADIO_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_OVERRIDE_STORAGE_CHECKBOX_ACTION = "ADDFILE_CONTEXT_OVERRIDE_STORAGE_CHECKBOX_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_PROMPT_FOR_DESCRIPTION_CHECKBOX_ACTION = "ADDFILE_CONTEXT_PROMPT_FOR_DESCRIPTION_CHECKBOX_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_SELECT_BUTTON_ACTION = "ADDFILE_CONTEXT_SELECT_BUTTON_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_STORE_REVISIONS_AS_DELTAS_CHECKBOX_ACTION = "ADDFILE_CONTEXT_STORE_REVISIONS_AS_DELTAS_CHECKBOX_ACTION";
		public static readonly System.String ADDFILE_CONTEXT_UNLOCKED_RADIO_ACTION = "ADDFILE_CONTEXT_UNLOCKED_RADIO_ACTION";
		/// <summary>
		/// Names ending in _TITLE_BORDER are scattered through the alphabet because ordering goes
		/// by the leading word: ACTUAL_, ADDRESSED_IN_BUILD_, ATTACH_LABEL_, ATTACH_TO_ITEMS_ and
		/// many more. Searching for the ending, not browsing one region, gathers them all. The
		/// stored text keeps the ending, so each of these strings ends in "_TITLE_BORDER" too.
		/// </summary>
		public static readonly System.String ADDRESSED_IN_BUILD_TITLE_BORDER = "ADDRESSED_IN_BUILD_TITLE_BORDER";
		/// <summary>
		/// ADVANCED_BUTTON_ACTION, ADVANCED_OPTIONS_DIALOG_TITLE and ADVANCED_REVISION_LABEL_ACTION
		/// carry no dialog prefix. They are separate from
		/// EXPORT_DIALOG_ADVANCED_FIELDS_CHECKBOX_ACTION and
		/// SORT_AND_GROUP_ADVANCED_FIELDS_CHECKBOX_ACTION, which sit under E and S.
		/// </summary>
		public static readonly System.String ADVANCED_BUTTON_ACTION = "ADVANCED_BUTTON_ACTION";
		public static readonly System.String ADVANCED_OPTIONS_DIALOG_TITLE = "ADVANCED_OPTIONS_DIALOG_TITLE";
		public static readonly System.String ADVANCED_REVISION_LABEL_ACTION = "ADVANCED_REVISION_LABEL_ACTION";
		public static readonly System.String ALTERNATE_APPLICATIONS_BUTTON_ACTION = "ALTERNATE_APPLICATIONS_BUTTON_ACTION";
		/// <summary>
		/// Six warnings come in BLANK/EXIST pairs for COMPARE, EDITOR and MERGE, and all end in
		/// _WARNING_MESSAGE. Many other warnings end in _WARNING_MSG. Because the text repeats the
		/// name, a search for "_MSG" misses these six and a search for "_MESSAGE" misses the
		/// others.
		/// </summary>
		public static readonly System.String ALTERNATE_COMPARE_BLANK_WARNING_MESSAGE = "ALTERNATE_COMPARE_BLANK_WARNING_MESSAGE";
		public static readonly System.String ALTERNATE_COMPARE_EXIST_WARNING_MESSAGE = "ALTERNATE_COMPARE_EXIST_WARNING_MESSAGE";
		public static readonly System.String ALTERNATE_EDITOR_BLANK_WARNING_MESSAGE = "ALTERNATE_EDITOR_BLANK_WARNING_MESSAGE";
		public static readonly System.String ALTERNATE_EDITOR_EXIST_WARNING_MESSAGE = "ALTERNATE_EDITOR_EXIST_WARNING_MESSAGE";
		public static readonly System.String ALTERNATE_MERGE_BLANK_WARNING_MESSAGE = "ALTERNATE_MERGE_BLANK_WARNING_MESSAGE";
		public static readonly System.String ALTERNATE_MERGE_EXIST_WARNING_MESSAGE = "ALTERNATE_MERGE_EXIST_WARNING_MESSAGE";
		/// <summary>
		/// AMBIGUITY_REVIEW_TAB_NAME is filed under A. The REQ_AMBIGUITIES_ entries, which share
		/// the stem, sit under R.
		/// </summary>
		public static readonly System.String AMBIGUITY_REVIEW_TAB_NAME = "AMBIGUITY_REVIEW_TAB_NAME";
		/// <summary>
		/// ARCHIVE_CONVERSION_IRREVERSIBLE_NOTE and ARCHIVE_CONVERSION_LONG_OPERATION_NOTE are
		/// under A. Entries starting CONVERT_ARCHIVE_ are under C, and VAULT_II_ARCHIVE_MSG and
		/// VAULT_II_LONG_ARCHIVE_MSG are under V. A change to names containing ARCHIVE may have to
		/// visit all three places.
		/// </summary>
		public static readonly System.String ARCHIVE_CONVERSION_IRREVERSIBLE_NOTE = "ARCHIVE_CONVERSION_IRREVERSIBLE_NOTE";
		public static readonly System.String ARCHIVE_CONVERSION_LONG_OPERATION_NOTE = "ARCHIVE_CONVERSION_LONG_OPERATION_NOTE";
		public static readonly System.String ARCHIVE_TAB_NAME = "ARCHIVE_TAB_NAME";
		/// <summary>
		/// These two fields share their REVISION_LABELS_CHECKBOX_ACTION and
		/// VIEW_LABELS_CHECKBOX_ACTION tails with SELECT_BY_LABEL_DIALOG_ entries under S. Only the
		/// prefix tells the four strings apart.
		/// </summary>
		public static readonly System.String ATTACH_LABEL_DIALOG_REVISION_LABELS_CHECKBOX_ACTION = "ATTACH_LABEL_DIALOG_REVISION_LABELS_CHECKBOX_ACTION";
		public static readonly System.String ATTACH_LABEL_DIALOG_VIEW_LABELS_CHECKBOX_ACTION = "ATTACH_LABEL_DIALOG_VIEW_LABELS_CHECKBOX_ACTION";
		public static readonly System.String ATTACH_LABEL_TITLE_BORDER = "ATTACH_LABEL_TITLE_BORDER";
		public static readonly System.String ATTACH_TO_ITEMS_TITLE_BORDER = "ATTACH_TO_ITEMS_TITLE_BORDER";
		public static readonly System.String ATTACHMENTS_TAB_NAME = "ATTACHMENTS_TAB_NAME";
		/// <summary>
		/// BACK_WIZARD_BUTTON_ACTION, FINISH_WIZARD_BUTTON_ACTION and NEXT_WIZARD_BUTTON_ACTION
		/// share a tail but land under B, F and N because the sort keys on the first word.
		/// </summary>
		public static readonly System.String BACK_WIZARD_BUTTON_ACTION = "BACK_WIZARD_BUTTON_ACTION";
		public static readonly System.String BEHAVIOR_DIALOG_BRANCH_ON_CHANGE_CHECKBOX_ACTION = "BEHAVIOR_DIALOG_BRANCH_ON_CHANGE_CHECKBOX_ACTION";
		public static readonly System.String BEHAVIOR_DIALOG_ENTIRE_FOLDER_TREE_CHECKBOX_ACTION = "BEHAVIOR_DIALOG_ENTIRE_FOLDER_TREE_CHECKBOX_ACTION";
		/// <summary>
		/// BLANK_PASSWORD_MIN_LENGTH_STRING and PASSWORD_MIN_LENGTH_STRING differ only by the
		/// BLANK_ prefix. They are two distinct strings, and so are two separate entries.
		/// </summary>
		public static readonly System.String BLANK_PASSWORD_MIN_LENGTH_STRING = "BLANK_PASSWORD_MIN_LENGTH_STRING";
		/// <summary>
		/// BROWSE_ABBREV_BUTTON_ACTION and BROWSE_BUTTON_ACTION are unprefixed.
		/// CHECKOUT_CONTEXT_BROWSE_BUTTON_ACTION, WORKSPACE_BROWSE_LOG_PATH_BUTTON_ACTION and the
		/// WORKING_FOLDER_BROWSE_ and WORKSTATION_FILE_BROWSE_ fields are further entries with the
		/// same word, each holding its own text.
		/// </summary>
		public static readonly System.String BROWSE_ABBREV_BUTTON_ACTION = "BROWSE_ABBREV_BUTTON_ACTION";
		public static readonly System.String BROWSE_BUTTON_ACTION = "BROWSE_BUTTON_ACTION";
		/// <summary>
		/// BUG_REPORT_WHERE_TO_SEND sits under B, while ERROR_HANDLER_REPORT_BUG_BUTTON_ACTION,
		/// SAVE_BUG_TO_FILE_ACTION and SUBMIT_BUG_REPORT_TITLE fall under E and S. Names about bugs
		/// are therefore not adjacent.
		/// </summary>
		public static readonly System.String BUG_REPORT_WHERE_TO_SEND = "BUG_REPORT_WHERE_TO_SEND";
		
		/// <summary>
		/// CA_RECOMMENDED_THREADS comes before CACHE_AGENT_ADDRESS_LABEL because the third
		/// characters are '_' and 'C', and this ordering ranks '_' first. ENTER_VALID_CA_ADDRESS,
		/// ENTER_VALID_CA_PORT and ENTER_VALID_CA_THREADS, which also contain CA_, sit under E.
		/// </summary>
		public static readonly System.String CA_RECOMMENDED_THREADS = "CA_RECOMMENDED_THREADS";
		/// <summary>
		/// The three CACHE_AGENT_ entries end in _LABEL rather than _LABEL_ACTION.
		/// ENABLE_CACHE_AGENT_CHECKBOX, KNOWN_CACHE_AGENT_RADIO and LOCATE_CACHE_AGENT_RADIO
		/// contain the same words but are sorted under E, K and L.
		/// </summary>
		public static readonly System.String CACHE_AGENT_ADDRESS_LABEL = "CACHE_AGENT_ADDRESS_LABEL";
		public static readonly System.String CACHE_AGENT_PORT_LABEL = "CACHE_AGENT_PORT_LABEL";
		public static readonly System.String CACHE_AGENT_THREADS_LABEL = "CACHE_AGENT_THREADS_LABEL";
		/// <summary>
		/// CANCEL_BUTTON_ACTION, CLOSE_BUTTON_ACTION and OK_BUTTON_ACTION have no dialog prefix.
		/// MPX_PROFILE_DLG_CLOSE_BTN_ACTION and MPX_PROFILE_VIEWER_DLG_CLOSE_BTN_ACTION are
		/// different strings, not aliases of CLOSE_BUTTON_ACTION.
		/// </summary>
		public static readonly System.String CANCEL_BUTTON_ACTION = "CANCEL_BUTTON_ACTION";
		/// <summary>
		/// The two CHANGE_PASSWORD_DIALOG_ labels are separate from LOGON_AS_PASSWORD_LABEL_ACTION
		/// and the PASSWORD_ notes under P.
		/// </summary>
		public static readonly System.String CHANGE_PASSWORD_DIALOG_CONFIRM_LABEL_ACTION = "CHANGE_PASSWORD_DIALOG_CONFIRM_LABEL_ACTION";
		public static readonly System.String CHANGE_PASSWORD_DIALOG_PASSWORD_LABEL_ACTION = "CHANGE_PASSWORD_DIALOG_PASSWORD_LABEL_ACTION";
		/// <summary>
		/// Fields ending _LOWER_CASE include CHANGE_REQUEST_, DETACH_LABEL_FOLDER_,
		/// DETACH_LABEL_ITEM_, REQUIREMENT_DISPLAY_NAME_, TASK_DISPLAY_NAME_ and
		/// TOPIC_DISPLAY_NAME_. The value stored in each is all capitals, like every value here, so
		/// the ending says nothing about the casing of these strings.
		/// </summary>
		public static readonly System.String CHANGE_REQUEST_LOWER_CASE = "CHANGE_REQUEST_LOWER_CASE";
		public static readonly System.String CHANGE_REQUEST_TAB_NAME = "CHANGE_REQUEST_TAB_NAME";
		public static readonly System.String CHECK_BOX_TO_BRANCH_WHEN_MODIFIED_NOTE = "CHECK_BOX_TO_BRANCH_WHEN_MODIFIED_NOTE";
		/// <summary>
		/// This name spells CHECK_OUT with an underscore, while the blocks below use CHECKOUT. A
		/// text search for one spelling does not find the other.
		/// </summary>
		public static readonly System.String CHECK_OUT_OPTIONS_TITLE_BORDER = "CHECK_OUT_OPTIONS_TITLE_BORDER";
		/// <summary>
		/// The CHECKIN_CONTEXT_ block has 26 fields in a row, which makes it the largest run
		/// sharing a prefix before the TASK_ and WORKSTATION_FILE_ blocks. Every string in it
		/// starts with "CHECKIN_CONTEXT_", so none collides with an ADDFILE_CONTEXT_ or
		/// CHECKOUT_CONTEXT_ entry with the same tail.
		/// </summary>
		public static readonly System.String CHECKIN_CONTEXT_COMMENT_BORDER = "CHECKIN_CONTEXT_COMMENT_BORDER";
		public static readonly System.String CHECKIN_CONTEXT_COMPARE_BUTTON_ACTION = "CHECKIN_CONTEXT_COMPARE_BUTTON_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_COMPRESSION_LABEL_ACTION = "CHECKIN_CONTEXT_COMPRESSION_LABEL_ACTION";
		/// <summary>
		/// Four entries here contain CRS: CRS_LINKED_LABEL_ACTION, HIDE_CRS_BUTTON_ACTION,
		/// MARK_CRS_FIXED_CHECKBOX_ACTION and SHOW_CRS_BUTTON_ACTION. HIDE_ and SHOW_ are separate
		/// strings that the alphabet places apart.
		/// </summary>
		public static readonly System.String CHECKIN_CONTEXT_CRS_LINKED_LABEL_ACTION = "CHECKIN_CONTEXT_CRS_LINKED_LABEL_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_DELETE_WORKING_FILES_CHECKBOX_ACTION = "CHECKIN_CONTEXT_DELETE_WORKING_FILES_CHECKBOX_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_EOL_CONVERSION_CHECKBOX_ACTION = "CHECKIN_CONTEXT_EOL_CONVERSION_CHECKBOX_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_EXCLUSIVE_RADIO_ACTION = "CHECKIN_CONTEXT_EXCLUSIVE_RADIO_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_FILE_STATUS_MISSING_WARNING_MSG = "CHECKIN_CONTEXT_FILE_STATUS_MISSING_WARNING_MSG";
		public static readonly System.String CHECKIN_CONTEXT_FORCE_CHECKBOX_ACTION = "CHECKIN_CONTEXT_FORCE_CHECKBOX_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_HIDE_CRS_BUTTON_ACTION = "CHECKIN_CONTEXT_HIDE_CRS_BUTTON_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_KEEP_CURRENT_RADIO_ACTION = "CHECKIN_CONTEXT_KEEP_CURRENT_RADIO_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_LINK_PROCESS_CHECKBOX_ACTION = "CHECKIN_CONTEXT_LINK_PROCESS_CHECKBOX_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_MARK_CRS_FIXED_CHECKBOX_ACTION = "CHECKIN_CONTEXT_MARK_CRS_FIXED_CHECKBOX_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_MARK_PROCESS_FIXED_CHECKBOX_ACTION = "CHECKIN_CONTEXT_MARK_PROCESS_FIXED_CHECKBOX_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_MOVE_LABEL_CHECKBOX_ACTION = "CHECKIN_CONTEXT_MOVE_LABEL_CHECKBOX_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_MY_LOCK_STATUS_BORDER = "CHECKIN_CONTEXT_MY_LOCK_STATUS_BORDER";
		public static readonly System.String CHECKIN_CONTEXT_NON_EXCLUSIVE_RADIO_ACTION = "CHECKIN_CONTEXT_NON_EXCLUSIVE_RADIO_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_OVERRIDE_STORAGE_CHECKBOX_ACTION = "CHECKIN_CONTEXT_OVERRIDE_STORAGE_CHECKBOX_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_PROMPT_FOR_COMMENT_CHECKBOX_ACTION = "CHECKIN_CONTEXT_PROMPT_FOR_COMMENT_CHECKBOX_ACTION";
		/// <summary>
		/// REASON_REQUIRED_WARNING_MSG and REASON_TOO_LONG_WARNING_MSG are distinct from
		/// FILE_METHOD_REASON_REQUIRED_WARNING_MSG under F, even though two of them share the tail
		/// REASON_REQUIRED_WARNING_MSG.
		/// </summary>
		public static readonly System.String CHECKIN_CONTEXT_REASON_REQUIRED_WARNING_MSG = "CHECKIN_CONTEXT_REASON_REQUIRED_WARNING_MSG";
		public static readonly System.String CHECKIN_CONTEXT_REASON_TOO_LONG_WARNING_MSG = "CHECKIN_CONTEXT_REASON_TOO_LONG_WARNING_MSG";
		public static readonly System.String CHECKIN_CONTEXT_SELECT_BUTTON_ACTION = "CHECKIN_CONTEXT_SELECT_BUTTON_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_SHOW_CRS_BUTTON_ACTION = "CHECKIN_CONTEXT_SHOW_CRS_BUTTON_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_STORE_DELTAS_CHECKBOX_ACTION = "CHECKIN_CONTEXT_STORE_DELTAS_CHECKBOX_ACTION";
		public static readonly System.String CHECKIN_CONTEXT_TEMPORARY_FILTER = "CHECKIN_CONTEXT_TEMPORARY_FILTER";
		public static readonly System.String CHECKIN_CONTEXT_UNLOCK_RADIO_ACTION = "CHECKIN_CONTEXT_UNLOCK_RADIO_ACTION";
		/// <summary>
		/// The CHECKOUT_CONTEXT_ block has 24 fields. CHECKOUT_CONTEXT_AS_OF,
		/// CHECKOUT_CONTEXT_CURRENT_REVISION, CHECKOUT_CONTEXT_LABEL and
		/// CHECKOUT_CONTEXT_PROMOTION_STATE carry no type ending. Their names echo the VIEW_CONFIG_
		/// radio entries, but each string differs from those.
		/// </summary>
		public static readonly System.String CHECKOUT_CONTEXT_AS_OF = "CHECKOUT_CONTEXT_AS_OF";
		public static readonly System.String CHECKOUT_CONTEXT_BROWSE_BUTTON_ACTION = "CHECKOUT_CONTEXT_BROWSE_BUTTON_ACTION";
		/// <summary>
		/// End-of-line choices appear in three separate sets. They are
		/// CHECKOUT_CONTEXT_CR/CRLF/LF/NONE_RADIO_ACTION,
		/// CHECKOUT_TO_EOL_CR/CRLF/LF/NONE_RADIO_ACTION, and
		/// WORKSTATION_FILE_EOL_MAC/UNIX/WINDOWS_RADIO_ACTION. CR_ sorts before CRLF_ because '_'
		/// outranks 'L'.
		/// </summary>
		public static readonly System.String CHECKOUT_CONTEXT_CR_RADIO_ACTION = "CHECKOUT_CONTEXT_CR_RADIO_ACTION";
		public static readonly System.String CHECKOUT_CONTEXT_CRLF_RADIO_ACTION = "CHECKOUT_CONTEXT_CRLF_RADIO_ACTION";
		public static readonly System.String CHECKOUT_CONTEXT_CURRENT_REVISION = "CHECKOUT_CONTEXT_CURRENT_REVISION";
		/// <summary>
		/// CHECKOUT_CONTEXT_DEFAULT_CHECKBOX_ACTION and CHECKOUT_DEFAULT_CHECKBOX_ACTION differ
		/// only by CONTEXT_. They are two strings, and swapping one for the other changes the value
		/// passed on.
		/// </summary>
		public static readonly System.String CHECKOUT_CONTEXT_DEFAULT_CHECKBOX_ACTION = "CHECKOUT_CONTEXT_DEFAULT_CHECKBOX_ACTION";
		public static readonly System.String CHECKOUT_CONTEXT_EOL_CONVERSION_BORDER = "CHECKOUT_CONTEXT_EOL_CONVERSION_BORDER";
		public static readonly System.String CHECKOUT_CONTEXT_EXCLUSIVE_RADIO_ACTION = "CHECKOUT_CONTEXT_EXCLUSIVE_RADIO_ACTION";
		public static readonly System.String CHECKOUT_CONTEXT_FORCE_CHECKOUT_CHECKBOX_ACTION = "CHECKOUT_CONTEXT_FORCE_CHECKOUT_CHECKBOX_ACTION";
		public static readonly System.String CHECKOUT_CONTEXT_KEEP_CURRENT_RADIO_ACTION = "CHECKOUT_CONTEXT_KEEP_CURRENT_RADIO_ACTION";
		public static readonly System.String CHECKOUT_CONTEXT_LABEL = "CHECKOUT_CONTEXT_LABEL";
		public static readonly System.String CHECKOUT_CONTEXT_LF_RADIO_ACTION = "CHECKOUT_CONTEXT_LF_RADIO_ACTION";
		public static readonly System.String CHECKOUT_CONTEXT_LOCK_STATUS_LABEL = "CHECKOUT_CONTEXT_LOCK_STATUS_LABEL";
		public static readonly System.String CHECKOUT_CONTEXT_MERGE_ENC_LABEL = "CHECKOUT_CONTEXT_MERGE_ENC_LABEL";
		public static readonly System.String CHECKOUT_CONTEXT_MERGE_OPTIONS_BORDER = "CHECKOUT_CONTEXT_MERGE_OPTIONS_BORDER";
		public static readonly System.String CHECKOUT_CONTEXT_NON_EXCLUSIVE_RADIO_ACTION = "CHECKOUT_CONTEXT_NON_EXCLUSIVE_RADIO_ACTION";
		public static readonly System.String CHECKOUT_CONTEXT_NONE_RADIO_ACTION = "CHECKOUT_CONTEXT_NONE_RADIO_ACTION";
		/// <summary>
		/// CHECKOUT_CONTEXT_PROMOTION_STATE is a different string from
		/// VIEW_CONFIG_PROMOTION_STATE_CONFIG_RADIO_ACTION under V.
		/// </summary>
		public static readonly System.String CHECKOUT_CONTEXT_PROMOTION_STATE = "CHECKOUT_CONTEXT_PROMOTION_STATE";
		public static readonly System.String CHECKOUT_CONTEXT_PROMPT_FOR_ENC_ACTION = "CHECKOUT_CONTEXT_PROMPT_FOR_ENC_ACTION";
		public static readonly System.String CHECKOUT_CONTEXT_REFERENCE_BY_BORDER = "CHECKOUT_CONTEXT_REFERENCE_BY_BORDER";
		public static readonly System.String CHECKOUT_CONTEXT_SELECT_DIRECTORY_TITLE = "CHECKOUT_CONTEXT_SELECT_DIRECTORY_TITLE";
		/// <summary>
		/// CHECKOUT_CONTEXT_TO_CHECKBOX_ACTION and CHECKOUT_TO_TO_CHECKBOX_ACTION are separate.
		/// Likewise, CHECKOUT_CONTEXT_TO_LOCATION_BORDER is not the same string as
		/// TO_LOCATION_TITLE_BORDER under T.
		/// </summary>
		public static readonly System.String CHECKOUT_CONTEXT_TO_CHECKBOX_ACTION = "CHECKOUT_CONTEXT_TO_CHECKBOX_ACTION";
		public static readonly System.String CHECKOUT_CONTEXT_TO_LOCATION_BORDER = "CHECKOUT_CONTEXT_TO_LOCATION_BORDER";
		public static readonly System.String CHECKOUT_CONTEXT_UNLOCKED_RADIO_ACTION = "CHECKOUT_CONTEXT_UNLOCKED_RADIO_ACTION";
		public static readonly System.String CHECKOUT_DEFAULT_CHECKBOX_ACTION = "CHECKOUT_DEFAULT_CHECKBOX_ACTION";
		public static readonly System.String CHECKOUT_FILE_ENCODING_LABEL = "CHECKOUT_FILE_ENCODING_LABEL";
		public static readonly System.String CHECKOUT_TO_EOL_CR_RADIO_ACTION = "CHECKOUT_TO_EOL_CR_RADIO_ACTION";
		public static readonly System.String CHECKOUT_TO_EOL_CRLF_RADIO_ACTION = "CHECKOUT_TO_EOL_CRLF_RADIO_ACTION";
		public static readonly System.String CHECKOUT_TO_EOL_LF_RADIO_ACTION = "CHECKOUT_TO_EOL_LF_RADIO_ACTION";
		public static readonly System.String CHECKOUT_TO_EOL_NONE_RADIO_ACTION = "CHECKOUT_TO_EOL_NONE_RADIO_ACTION";
		public static readonly System.String CHECKOUT_TO_TO_CHECKBOX_ACTION = "CHECKOUT_TO_TO_CHECKBOX_ACTION";
		/// <summary>
		/// Folder-creation names are split over several prefixes: CHILD_FOLDER_ notes here,
		/// CLICK_FINISH_NEW_FOLDERS_NOTE, CREATE_NEW_FOLDER_WIZARD_TITLE, FOLDER_WIZARD_,
		/// NEW_FOLDER_WIZARD_ and WELCOME_TO_FOLDER_WIZARD_NOTE. FOLDER_WIZARD_NAME_TITLE and
		/// NEW_FOLDER_WIZARD_NAME_TITLE are two distinct strings.
		/// </summary>
		public static readonly System.String CHILD_FOLDER_CREATE_NOTE = "CHILD_FOLDER_CREATE_NOTE";
		public static readonly System.String CHILD_FOLDERS_CAN_BE_ADDED_NOTE = "CHILD_FOLDERS_CAN_BE_ADDED_NOTE";
		public static readonly System.String CLICK_FINISH_NEW_FOLDERS_NOTE = "CLICK_FINISH_NEW_FOLDERS_NOTE";
		public static readonly System.String CLOSE_BUTTON_ACTION = "CLOSE_BUTTON_ACTION";
		public static readonly System.String COMMENT_TAB_NAME = "COMMENT_TAB_NAME";
		/// <summary>
		/// Several stems occur with both _TAB_NAME and _TITLE_BORDER endings, for example
		/// CONFIGURATION_, PROJECT_PLAN_ and RESPONSIBILITY_. Each ending gives a different string,
		/// so the two forms cannot stand in for each other.
		/// </summary>
		public static readonly System.String CONFIGURATION_TAB_NAME = "CONFIGURATION_TAB_NAME";
		public static readonly System.String CONFIGURATION_TITLE_BORDER = "CONFIGURATION_TITLE_BORDER";
		public static readonly System.String CONFIRM_TITLE_BORDER = "CONFIRM_TITLE_BORDER";
		public static readonly System.String CONSTRAINT_TYPE_TITLE_BORDER = "CONSTRAINT_TYPE_TITLE_BORDER";
		public static readonly System.String CONVERT_ARCHIVE_COMPRESSION_LABEL_ACTION = "CONVERT_ARCHIVE_COMPRESSION_LABEL_ACTION";
		public static readonly System.String CONVERT_ARCHIVE_DIALOG_TITLE = "CONVERT_ARCHIVE_DIALOG_TITLE";
		public static readonly System.String CONVERT_ARCHIVE_STORAGE_PARAMS_NOTE = "CONVERT_ARCHIVE_STORAGE_PARAMS_NOTE";
		/// <summary>
		/// The four COPY_REVISION_ entries are separate from
		/// LABEL_EDITOR_COPY_FROM_REVISION_LABEL_CHECK_BOX_ACTION, REVISION_LABEL_DIALOG_TITLE and
		/// SELECT_REVISION_LABEL_CLONE_ERROR_MSG, which contain related words under other letters.
		/// </summary>
		public static readonly System.String COPY_REVISION_LABEL_DIALOG_TITLE = "COPY_REVISION_LABEL_DIALOG_TITLE";
		public static readonly System.String COPY_REVISION_LABELS_LABEL_ACTION = "COPY_REVISION_LABELS_LABEL_ACTION";
		public static readonly System.String COPY_REVISION_PROJECT_LABEL_ACTION = "COPY_REVISION_PROJECT_LABEL_ACTION";
		public static readonly System.String COPY_REVISION_VIEW_LABEL_ACTION = "COPY_REVISION_VIEW_LABEL_ACTION";
		public static readonly System.String COVERT_ARCHIVE_STORE_REVISIONS_AS_DELTAS_CHECKBOX_ACTION = "COVERT_ARCHIVE_STORE_REVISIONS_AS_DELTAS_CHECKBOX_ACTION";
		/// <summary>
		/// Fifteen fields begin CR_, and twelve of those begin CR_SYNOPSIS_. CR_ sorts ahead of
		/// CREATE_ because '_' outranks 'E'. That is why CREATE_NEW_FOLDER_WIZARD_TITLE follows
		/// this whole run instead of preceding it.
		/// </summary>
		public static readonly System.String CR_DESCRIPTION_LABEL_ACTION = "CR_DESCRIPTION_LABEL_ACTION";
		public static readonly System.String CR_SOLUTION_FIX_LABEL_ACTION = "CR_SOLUTION_FIX_LABEL_ACTION";
		public static readonly System.String CR_SOLUTION_WORKAROUND_LABEL_ACTION = "CR_SOLUTION_WORKAROUND_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_ADDRESSED_BY_LABEL_ACTION = "CR_SYNOPSIS_ADDRESSED_BY_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_CATEGORY_LABEL_ACTION = "CR_SYNOPSIS_CATEGORY_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_COMPONENT_LABEL_ACTION = "CR_SYNOPSIS_COMPONENT_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_ENTERED_ON_LABEL_ACTION = "CR_SYNOPSIS_ENTERED_ON_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_EXTERNAL_REFERENCE_LABEL_ACTION = "CR_SYNOPSIS_EXTERNAL_REFERENCE_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_MODIFIED_TIME_LABEL_ACTION = "CR_SYNOPSIS_MODIFIED_TIME_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_PLATFORM_LABEL_ACTION = "CR_SYNOPSIS_PLATFORM_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_PRIORITY_LABEL_ACTION = "CR_SYNOPSIS_PRIORITY_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_SEVERITY_LABEL_ACTION = "CR_SYNOPSIS_SEVERITY_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_STATUS_LABEL_ACTION = "CR_SYNOPSIS_STATUS_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_SYNOPSIS_LABEL_ACTION = "CR_SYNOPSIS_SYNOPSIS_LABEL_ACTION";
		public static readonly System.String CR_SYNOPSIS_TYPE_LABEL_ACTION = "CR_SYNOPSIS_TYPE_LABEL_ACTION";
		public static readonly System.String CREATE_NEW_FOLDER_WIZARD_TITLE = "CREATE_NEW_FOLDER_WIZARD_TITLE";
		/// <summary>
		/// CREATE_REPORT_FOR_TITLE_BORDER and EXPORT_FOR_TITLE_BORDER share the FOR_TITLE_BORDER
		/// tail but are distinct strings under C and E.
		/// </summary>
		public static readonly System.String CREATE_REPORT_FOR_TITLE_BORDER = "CREATE_REPORT_FOR_TITLE_BORDER";
		public static readonly System.String CURRENT_VIEW_FOLDERS_LABEL_ACTION = "CURRENT_VIEW_FOLDERS_LABEL_ACTION";
		/// <summary>
		/// Custom-property names are spread across CUSTOM_PROP_, CUSTOM_TAB_NAME,
		/// CUSTOMIZATION_DISABLED_ERROR_MSG, EDIT_CUSTOM_PROP_DIALOG_TITLE, ITEM_CUSTOM_ and
		/// REQUIRED_PROPERTY_FORMAT. CUSTOM_PROP_REQUIRED_WARNING_MSG and
		/// CUSTOM_PROP_VALUE_REQUIRED_WARNING_MSG differ only by VALUE_.
		/// </summary>
		public static readonly System.String CUSTOM_PROP_REQUIRED_WARNING_MSG = "CUSTOM_PROP_REQUIRED_WARNING_MSG";
		public static readonly System.String CUSTOM_PROP_VALUE_REQUIRED_WARNING_MSG = "CUSTOM_PROP_VALUE_REQUIRED_WARNING_MSG";
		public static readonly System.String CUSTOM_TAB_NAME = "CUSTOM_TAB_NAME";
		/// <summary>
		/// The seven CUSTOM_USER_LIST_ entries are independent of USER_LIST_PICKER_ and
		/// USER_PICKER_ under U. Inside this run, ADD_ACTION precedes ADD_USER_ACTION because 'A'
		/// sorts before 'U' at the first differing character.
		/// </summary>
		public static readonly System.String CUSTOM_USER_LIST_ADD_ACTION = "CUSTOM_USER_LIST_ADD_ACTION";
		public static readonly System.String CUSTOM_USER_LIST_ADD_USER_ACTION = "CUSTOM_USER_LIST_ADD_USER_ACTION";
		public static readonly System.String CUSTOM_USER_LIST_ALL_USERS_LABEL_ACTION = "CUSTOM_USER_LIST_ALL_USERS_LABEL_ACTION";
		public static readonly System.String CUSTOM_USER_LIST_REMOVE_ACTION = "CUSTOM_USER_LIST_REMOVE_ACTION";
		public static readonly System.String CUSTOM_USER_LIST_REMOVE_USER_ACTION = "CUSTOM_USER_LIST_REMOVE_USER_ACTION";
		public static readonly System.String CUSTOM_USER_LIST_SELECT_USERS_TITLE = "CUSTOM_USER_LIST_SELECT_USERS_TITLE";
		public static readonly System.String CUSTOM_USER_LIST_SELECTED_USERS_LABEL_ACTION = "CUSTOM_USER_LIST_SELECTED_USERS_LABEL_ACTION";
		public static readonly System.String CUSTOMIZATION_DISABLED_ERROR_MSG = "CUSTOMIZATION_DISABLED_ERROR_MSG";
		/// <summary>
		/// Four DELETE_ entries end in _FORMAT_MESSAGE, but each stored string is only its own name
		/// and contains no placeholder such as {0}. Passing one to String.Format with any arguments
		/// therefore returns the same text unchanged.
		/// ITEM_LOCK_DIALOG_LOCK_STATUS_FORMAT_LABEL_ACTION,
		/// LINK_PROPS_DIALOG_CREATED_BY_FORMAT_LABEL_ACTION and REQUIRED_PROPERTY_FORMAT are the
		/// same in this respect.
		/// </summary>
		public static readonly System.String DELETE_ITEM_FORMAT_MESSAGE = "DELETE_ITEM_FORMAT_MESSAGE";
		public static readonly System.String DELETE_ITEM_TEXT_BOX_FORMAT_MESSAGE = "DELETE_ITEM_TEXT_BOX_FORMAT_MESSAGE";
		public static readonly System.String DELETE_LOCAL_FILE_FORMAT_MESSAGE = "DELETE_LOCAL_FILE_FORMAT_MESSAGE";
		public static readonly System.String DELETE_MODIFIED_FILE_FORMAT_MESSAGE = "DELETE_MODIFIED_FILE_FORMAT_MESSAGE";
		/// <summary>
		/// DELETE_OLD_ARCHIVES_MSG and DELETE_OLD_ARCHIVES_RADIO pair with KEEP_OLD_ARCHIVES_MSG
		/// and KEEP_OLD_ARCHIVES_RADIO under K. All four are distinct strings.
		/// </summary>
		public static readonly System.String DELETE_OLD_ARCHIVES_MSG = "DELETE_OLD_ARCHIVES_MSG";
		public static readonly System.String DELETE_OLD_ARCHIVES_RADIO = "DELETE_OLD_ARCHIVES_RADIO";
		/// <summary>
		/// DELETE_WORK_RECORD_CONFIRM_MSG precedes DELETE_WORKING_FILES_MENU_ACTION because WORK_
		/// sorts ahead of WORKI. The _CHECKBOX_ACTION forms of DELETE_WORKING_FILES live inside the
		/// ADDFILE_CONTEXT_ and CHECKIN_CONTEXT_ blocks.
		/// </summary>
		public static readonly System.String DELETE_WORK_RECORD_CONFIRM_MSG = "DELETE_WORK_RECORD_CONFIRM_MSG";
		public static readonly System.String DELETE_WORKING_FILES_MENU_ACTION = "DELETE_WORKING_FILES_MENU_ACTION";
		/// <summary>
		/// DELETING_LABEL_CONFIRM_MSG and DELETING_LABEL_WARNING_MSG share a stem but are two
		/// strings. Choosing one over the other changes which entry is referred to.
		/// </summary>
		public static readonly System.String DELETING_LABEL_CONFIRM_MSG = "DELETING_LABEL_CONFIRM_MSG";
		public static readonly System.String DELETING_LABEL_WARNING_MSG = "DELETING_LABEL_WARNING_MSG";
		public static readonly System.String DEPENDENCIES_TAB_NAME = "DEPENDENCIES_TAB_NAME";
		public static readonly System.String DESCRIPTION_TAB_NAME = "DESCRIPTION_TAB_NAME";
		public static readonly System.String DETACH_LABEL_FOLDER_LOWER_CASE = "DETACH_LABEL_FOLDER_LOWER_CASE";
		public static readonly System.String DETACH_LABEL_FROM_BORDER = "DETACH_LABEL_FROM_BORDER";
		public static readonly System.String DETACH_LABEL_ITEM_LOWER_CASE = "DETACH_LABEL_ITEM_LOWER_CASE";
		public static readonly System.String DETACH_LABEL_LABEL_ACTION = "DETACH_LABEL_LABEL_ACTION";
		/// <summary>
		/// The five DETAILS_TAB_ entries have no _TAB_NAME ending and differ from fields such as
		/// HISTORY_TAB_NAME and LINK_TAB_NAME. For example, DETAILS_TAB_HISTORY and
		/// HISTORY_TAB_NAME hold unrelated text.
		/// </summary>
		public static readonly System.String DETAILS_TAB_DETAIL = "DETAILS_TAB_DETAIL";
		public static readonly System.String DETAILS_TAB_HISTORY = "DETAILS_TAB_HISTORY";
		public static readonly System.String DETAILS_TAB_LABEL = "DETAILS_TAB_LABEL";
		public static readonly System.String DETAILS_TAB_LINK = "DETAILS_TAB_LINK";
		public static readonly System.String DETAILS_TAB_REFERENCE = "DETAILS_TAB_REFERENCE";
		public static readonly System.String DISPLAY_TITLE_BORDER = "DISPLAY_TITLE_BORDER";
		public static readonly System.String EDIT_CUSTOM_PROP_DIALOG_TITLE = "EDIT_CUSTOM_PROP_DIALOG_TITLE";
		public static readonly System.String EDIT_LABEL_DIALOG_TITLE = "EDIT_LABEL_DIALOG_TITLE";
		public static readonly System.String ENABLE_CACHE_AGENT_CHECKBOX = "ENABLE_CACHE_AGENT_CHECKBOX";
		
		/// <summary>
		/// ENCRYPTION is one of the few names with no type ending, along with NEW_FOLDER,
		/// SERVER_COMPRESSION and a handful of others. NO_ENCRYPTION_RADIO_ACTION under N and the
		/// four RSA_ radio entries under R are separate strings.
		/// </summary>
		public static readonly System.String ENCRYPTION = "ENCRYPTION";
		public static readonly System.String ENDPOINT_LABEL_ACTION = "ENDPOINT_LABEL_ACTION";
		/// <summary>
		/// ENTER_REMAINING_WORK_HOURS_ERROR_MSG and ENTER_WORK_HOURS_ERROR_MSG differ only by
		/// REMAINING_. ENTERED_BY_TITLE_BORDER follows the whole ENTER_ run because '_' outranks
		/// 'E'.
		/// </summary>
		public static readonly System.String ENTER_PROJECT_NAME_WARNING_MSG = "ENTER_PROJECT_NAME_WARNING_MSG";
		public static readonly System.String ENTER_REMAINING_WORK_HOURS_ERROR_MSG = "ENTER_REMAINING_WORK_HOURS_ERROR_MSG";
		/// <summary>
		/// The three ENTER_VALID_CA_ entries end in ADDRESS, PORT or THREADS and carry no _MSG
		/// ending, unlike their ENTER_ neighbours. A search for "_ERROR_MSG" does not list them.
		/// </summary>
		public static readonly System.String ENTER_VALID_CA_ADDRESS = "ENTER_VALID_CA_ADDRESS";
		public static readonly System.String ENTER_VALID_CA_PORT = "ENTER_VALID_CA_PORT";
		public static readonly System.String ENTER_VALID_CA_THREADS = "ENTER_VALID_CA_THREADS";
		public static readonly System.String ENTER_WORK_HOURS_ERROR_MSG = "ENTER_WORK_HOURS_ERROR_MSG";
		public static readonly System.String ENTERED_BY_TITLE_BORDER = "ENTERED_BY_TITLE_BORDER";
		public static readonly System.String EOL_CONVERSION_TITLE_BORDER = "EOL_CONVERSION_TITLE_BORDER";
		public static readonly System.String EOL_OPTIONS_TITLE_BORDER = "EOL_OPTIONS_TITLE_BORDER";
		/// <summary>
		/// The seven ERROR_HANDLER_ entries include one button,
		/// ERROR_HANDLER_REPORT_BUG_BUTTON_ACTION. The other six end in a plain description with no
		/// _MSG ending.
		/// </summary>
		public static readonly System.String ERROR_HANDLER_FILE_NOT_FOUND = "ERROR_HANDLER_FILE_NOT_FOUND";
		public static readonly System.String ERROR_HANDLER_INTERNAL_ERROR = "ERROR_HANDLER_INTERNAL_ERROR";
		public static readonly System.String ERROR_HANDLER_INTERNAL_SERVER_ERROR = "ERROR_HANDLER_INTERNAL_SERVER_ERROR";
		public static readonly System.String ERROR_HANDLER_IO_ERROR = "ERROR_HANDLER_IO_ERROR";
		public static readonly System.String ERROR_HANDLER_NETWORK_PROBLEM = "ERROR_HANDLER_NETWORK_PROBLEM";
		public static readonly System.String ERROR_HANDLER_REPORT_BUG_BUTTON_ACTION = "ERROR_HANDLER_REPORT_BUG_BUTTON_ACTION";
		public static readonly System.String ERROR_HANDLER_UNABLE_TO_CONNECT = "ERROR_HANDLER_UNABLE_TO_CONNECT";
		public static readonly System.String ESTIMATE_TAB_NAME = "ESTIMATE_TAB_NAME";
		/// <summary>
		/// Exclusion names fall under several prefixes: EXCLUDE_ALL_BUTTON_ACTION,
		/// EXCLUDE_E_BUTTON_ACTION, EXCLUDE_TAB_NAME, EXCLUDED_FILES_TITLE_BORDER,
		/// FILE_EXCLUSION_NOTE, the FOLDER_EXCLUDE_ run and REDISPLAY_EXCLUDED_FOLDERS_NOTE. The
		/// name EXCLUDE_E_BUTTON_ACTION is used as it stands.
		/// </summary>
		public static readonly System.String EXCLUDE_ALL_BUTTON_ACTION = "EXCLUDE_ALL_BUTTON_ACTION";
		public static readonly System.String EXCLUDE_E_BUTTON_ACTION = "EXCLUDE_E_BUTTON_ACTION";
		public static readonly System.String EXCLUDE_TAB_NAME = "EXCLUDE_TAB_NAME";
		public static readonly System.String EXCLUDED_FILES_TITLE_BORDER = "EXCLUDED_FILES_TITLE_BORDER";
		/// <summary>
		/// Sixteen fields begin EXPORT_, and eight of them begin EXPORT_DIALOG_.
		/// EXPORT_DELIMITER_LABEL_ACTION lands before the EXPORT_DIALOG_ run because DE sorts ahead
		/// of DI.
		/// </summary>
		public static readonly System.String EXPORT_AVAILABLE_FIELDS_LABEL_ACTION = "EXPORT_AVAILABLE_FIELDS_LABEL_ACTION";
		public static readonly System.String EXPORT_DELIMITER_LABEL_ACTION = "EXPORT_DELIMITER_LABEL_ACTION";
		public static readonly System.String EXPORT_DIALOG_ADD_BUTTON_ACTION = "EXPORT_DIALOG_ADD_BUTTON_ACTION";
		public static readonly System.String EXPORT_DIALOG_ADVANCED_FIELDS_CHECKBOX_ACTION = "EXPORT_DIALOG_ADVANCED_FIELDS_CHECKBOX_ACTION";
		public static readonly System.String EXPORT_DIALOG_ALL_ITEMS_RADIO_ACTION = "EXPORT_DIALOG_ALL_ITEMS_RADIO_ACTION";
		public static readonly System.String EXPORT_DIALOG_CURRENT_SELECTION_RADIO_ACTION = "EXPORT_DIALOG_CURRENT_SELECTION_RADIO_ACTION";
		public static readonly System.String EXPORT_DIALOG_EXPORT_FIELD_NAMES_CHECKBOX_ACTION = "EXPORT_DIALOG_EXPORT_FIELD_NAMES_CHECKBOX_ACTION";
		public static readonly System.String EXPORT_DIALOG_REMOVE_BUTTON_ACTION = "EXPORT_DIALOG_REMOVE_BUTTON_ACTION";
		public static readonly System.String EXPORT_DIALOG_REPLACE_EMBEDDED_CARRIAGE_CHECKBOX_ACTION = "EXPORT_DIALOG_REPLACE_EMBEDDED_CARRIAGE_CHECKBOX_ACTION";
		public static readonly System.String EXPORT_DIALOG_TITLE = "EXPORT_DIALOG_TITLE";
		public static readonly System.String EXPORT_ENCODING_LABEL_ACTION = "EXPORT_ENCODING_LABEL_ACTION";
		public static readonly System.String EXPORT_FOR_TITLE_BORDER = "EXPORT_FOR_TITLE_BORDER";
		/// <summary>
		/// EXPORT_OUTPUT_FILE_NAME_LABEL_ACTION, REPORT_OUTPUT_FILE_NAME_LABEL_ACTION and
		/// WORKSPACE_REPORT_OUTPUT_PATH_LABEL_ACTION are three different strings despite the shared
		/// words.
		/// </summary>
		public static readonly System.String EXPORT_OUTPUT_FILE_NAME_LABEL_ACTION = "EXPORT_OUTPUT_FILE_NAME_LABEL_ACTION";
		public static readonly System.String EXPORT_RETURNS_WITH_SPACES_LABEL_ACTION = "EXPORT_RETURNS_WITH_SPACES_LABEL_ACTION";
		public static readonly System.String EXPORT_SHOW_THESE_FIELDS_LABEL_ACTION = "EXPORT_SHOW_THESE_FIELDS_LABEL_ACTION";
		public static readonly System.String EXPORT_TEXT_QUALIFIER_LABEL_ACTION = "EXPORT_TEXT_QUALIFIER_LABEL_ACTION";
		/// <summary>
		/// Four fields end in COMPRESSION_LABEL_ACTION, with prefixes ADDFILE_CONTEXT_,
		/// CHECKIN_CONTEXT_, CONVERT_ARCHIVE_ and FILE_ARCHIVE_. SERVER_COMPRESSION stands apart.
		/// Changing one of them leaves the others as they are.
		/// </summary>
		public static readonly System.String FILE_ARCHIVE_ARCHIVE_FILENAME_LABEL_ACTION = "FILE_ARCHIVE_ARCHIVE_FILENAME_LABEL_ACTION";
		public static readonly System.String FILE_ARCHIVE_ARCHIVE_FORMAT_LABEL_ACTION = "FILE_ARCHIVE_ARCHIVE_FORMAT_LABEL_ACTION";
		public static readonly System.String FILE_ARCHIVE_ARCHIVE_TYPE_LABEL_ACTION = "FILE_ARCHIVE_ARCHIVE_TYPE_LABEL_ACTION";
		public static readonly System.String FILE_ARCHIVE_COMPRESSION_LABEL_ACTION = "FILE_ARCHIVE_COMPRESSION_LABEL_ACTION";
		public static readonly System.String FILE_ARCHIVE_FOREIGN_ARCHIVE_PATH_LABEL_ACTION = "FILE_ARCHIVE_FOREIGN_ARCHIVE_PATH_LABEL_ACTION";
		public static readonly System.String FILE_ARCHIVE_REVISIONS_AS_DELTAS_CHECKBOX_ACTION = "FILE_ARCHIVE_REVISIONS_AS_DELTAS_CHECKBOX_ACTION";
		/// <summary>
		/// The five FILE_CHOOSER_ entries carry no _ACTION or _TITLE ending, so they are missed by
		/// searches keyed on those endings.
		/// </summary>
		public static readonly System.String FILE_CHOOSER_OPEN = "FILE_CHOOSER_OPEN";
		public static readonly System.String FILE_CHOOSER_SAVE_AS = "FILE_CHOOSER_SAVE_AS";
		public static readonly System.String FILE_CHOOSER_SELECT_DIRECTORY = "FILE_CHOOSER_SELECT_DIRECTORY";
		public static readonly System.String FILE_CHOOSER_SELECT_FILE = "FILE_CHOOSER_SELECT_FILE";
		public static readonly System.String FILE_CHOOSER_SELECT_TEXT = "FILE_CHOOSER_SELECT_TEXT";
		/// <summary>
		/// FILE_DESCRIPTION_LABEL_ACTION, FILE_METHOD_DESCRIPTION,
		/// FILE_METHOD_DESCRIPTION_LABEL_ACTION and FOLDER_DESCRIPTION_LABEL_ACTION are four
		/// separate strings. Two of them differ only by METHOD_.
		/// </summary>
		public static readonly System.String FILE_DESCRIPTION_LABEL_ACTION = "FILE_DESCRIPTION_LABEL_ACTION";
		public static readonly System.String FILE_EXCLUSION_NOTE = "FILE_EXCLUSION_NOTE";
		public static readonly System.String FILE_EXECUTABLE_CHECKBOX_ACTION = "FILE_EXECUTABLE_CHECKBOX_ACTION";
		/// <summary>
		/// FILE_LOCKED_EXCLUSIVELY_BY_LABEL_ACTION and FILE_LOCKED_NON_EXCLUSIVELY_BY_LABEL_ACTION
		/// differ by NON_, and each is its own entry.
		/// </summary>
		public static readonly System.String FILE_LOCKED_EXCLUSIVELY_BY_LABEL_ACTION = "FILE_LOCKED_EXCLUSIVELY_BY_LABEL_ACTION";
		public static readonly System.String FILE_LOCKED_NON_EXCLUSIVELY_BY_LABEL_ACTION = "FILE_LOCKED_NON_EXCLUSIVELY_BY_LABEL_ACTION";
		/// <summary>
		/// The FILE_METHOD_ run has 17 fields. Names without a type ending, such as
		/// FILE_METHOD_COMMENT and FILE_METHOD_DESCRIPTION, sit beside _TITLE and _LABEL_ACTION
		/// variants with the same stem. Pick the exact variant, because each holds different text.
		/// </summary>
		public static readonly System.String FILE_METHOD_COMMENT = "FILE_METHOD_COMMENT";
		public static readonly System.String FILE_METHOD_DESCRIPTION = "FILE_METHOD_DESCRIPTION";
		public static readonly System.String FILE_METHOD_DESCRIPTION_LABEL_ACTION = "FILE_METHOD_DESCRIPTION_LABEL_ACTION";
		public static readonly System.String FILE_METHOD_FILE_COMMENT_TITLE = "FILE_METHOD_FILE_COMMENT_TITLE";
		public static readonly System.String FILE_METHOD_FILE_DESCRIPTION_TITLE = "FILE_METHOD_FILE_DESCRIPTION_TITLE";
		public static readonly System.String FILE_METHOD_FILE_NAME_LABEL_ACTION = "FILE_METHOD_FILE_NAME_LABEL_ACTION";
		/// <summary>
		/// FILE_METHOD_MERGE_NEITHER_CHANGED, FILE_METHOD_MERGE_SOURCE_CHANGED and
		/// FILE_METHOD_MERGE_SOURCE_TARGET_CHANGED are grouped together. FILE_METHOD_TARGET_CHANGED
		/// has no MERGE_ in its name, so the sort places it several entries later, after the
		/// STATUS_ label.
		/// </summary>
		public static readonly System.String FILE_METHOD_MERGE_NEITHER_CHANGED = "FILE_METHOD_MERGE_NEITHER_CHANGED";
		public static readonly System.String FILE_METHOD_MERGE_RESULTS_LABEL_ACTION = "FILE_METHOD_MERGE_RESULTS_LABEL_ACTION";
		public static readonly System.String FILE_METHOD_MERGE_SOURCE_CHANGED = "FILE_METHOD_MERGE_SOURCE_CHANGED";
		public static readonly System.String FILE_METHOD_MERGE_SOURCE_TARGET_CHANGED = "FILE_METHOD_MERGE_SOURCE_TARGET_CHANGED";
		public static readonly System.String FILE_METHOD_REASON_REQUIRED_WARNING_MSG = "FILE_METHOD_REASON_REQUIRED_WARNING_MSG";
		public static readonly System.String FILE_METHOD_SOURCE_CONTENTS_CHECKBOX_ACTION = "FILE_METHOD_SOURCE_CONTENTS_CHECKBOX_ACTION";
		public static readonly System.String FILE_METHOD_SOURCE_LABEL_ACTION = "FILE_METHOD_SOURCE_LABEL_ACTION";
		public static readonly System.String FILE_METHOD_STATUS_LABEL_ACTION = "FILE_METHOD_STATUS_LABEL_ACTION";
		public static readonly System.String FILE_METHOD_TARGET_CHANGED = "FILE_METHOD_TARGET_CHANGED";
		public static readonly System.String FILE_METHOD_TARGET_CONTENTS_LABEL_ACTION = "FILE_METHOD_TARGET_CONTENTS_LABEL_ACTION";
		public static readonly System.String FILE_METHOD_TARGET_LABEL_ACTION = "FILE_METHOD_TARGET_LABEL_ACTION";
		/// <summary>
		/// FILE_MODIFIED_BY, FILE_MODIFIED_ON, FILE_NAME, FILE_SIZE, FILE_STATUS and
		/// FILE_TIME_STAMP label entries parallel WORKING_FILE_ entries under W, such as
		/// WORKING_FILE_SIZE_LABEL_ACTION. Each pair holds two different strings.
		/// </summary>
		public static readonly System.String FILE_MODIFIED_BY_LABEL_ACTION = "FILE_MODIFIED_BY_LABEL_ACTION";
		public static readonly System.String FILE_MODIFIED_ON_LABEL_ACTION = "FILE_MODIFIED_ON_LABEL_ACTION";
		public static readonly System.String FILE_NAME_LABEL_ACTION = "FILE_NAME_LABEL_ACTION";
		public static readonly System.String FILE_SIZE_LABEL_ACTION = "FILE_SIZE_LABEL_ACTION";
		public static readonly System.String FILE_STATUS_LABEL_ACTION = "FILE_STATUS_LABEL_ACTION";
		public static readonly System.String FILE_STATUS_REPOSITORY_TITLE_BORDER = "FILE_STATUS_REPOSITORY_TITLE_BORDER";
		public static readonly System.String FILE_TAB_NAME = "FILE_TAB_NAME";
		public static readonly System.String FILE_TIME_STAMP_LABEL_ACTION = "FILE_TIME_STAMP_LABEL_ACTION";
		/// <summary>
		/// The five FILTER_ entries include FILTER_NAME_BLANK_WARNING_MSG and
		/// FILTER_WITH_NAME_EXISTS_WARNING_MSG. Their BLANK and EXISTS pattern resembles the
		/// ALTERNATE_ warnings but uses the _MSG ending.
		/// </summary>
		public static readonly System.String FILTER_DIALOG_PUBLIC_CHECKBOX_ACTION = "FILTER_DIALOG_PUBLIC_CHECKBOX_ACTION";
		public static readonly System.String FILTER_NAME_BLANK_WARNING_MSG = "FILTER_NAME_BLANK_WARNING_MSG";
		public static readonly System.String FILTER_NAME_LABEL_ACTION = "FILTER_NAME_LABEL_ACTION";
		public static readonly System.String FILTER_PRIVATIZE_WARNING_MSG = "FILTER_PRIVATIZE_WARNING_MSG";
		public static readonly System.String FILTER_WITH_NAME_EXISTS_WARNING_MSG = "FILTER_WITH_NAME_EXISTS_WARNING_MSG";
		/// <summary>
		/// The ten FIND_DIALOG_ entries split related choices because of the sort. FORWARD_ and
		/// BACKWARD_, ALL_FIELDS_ and THIS_FIELD_, and CURRENT_ITEM_, FIRST_ITEM_ and LAST_ITEM_
		/// are not adjacent.
		/// </summary>
		public static readonly System.String FIND_DIALOG_ALL_FIELDS_RADIO_ACTION = "FIND_DIALOG_ALL_FIELDS_RADIO_ACTION";
		public static readonly System.String FIND_DIALOG_BACKWARD_RADIO_ACTION = "FIND_DIALOG_BACKWARD_RADIO_ACTION";
		public static readonly System.String FIND_DIALOG_CURRENT_ITEM_RADIO_ACTION = "FIND_DIALOG_CURRENT_ITEM_RADIO_ACTION";
		public static readonly System.String FIND_DIALOG_FIND_BUTTON_ACTION = "FIND_DIALOG_FIND_BUTTON_ACTION";
		public static readonly System.String FIND_DIALOG_FIRST_ITEM_RADIO_ACTION = "FIND_DIALOG_FIRST_ITEM_RADIO_ACTION";
		public static readonly System.String FIND_DIALOG_FORWARD_RADIO_ACTION = "FIND_DIALOG_FORWARD_RADIO_ACTION";
		public static readonly System.String FIND_DIALOG_LAST_ITEM_RADIO_ACTION = "FIND_DIALOG_LAST_ITEM_RADIO_ACTION";
		public static readonly System.String FIND_DIALOG_MATCH_CASE_CHECKBOX_ACTION = "FIND_DIALOG_MATCH_CASE_CHECKBOX_ACTION";
		public static readonly System.String FIND_DIALOG_THIS_FIELD_RADIO_ACTION = "FIND_DIALOG_THIS_FIELD_RADIO_ACTION";
		public static readonly System.String FIND_DIALOG_TITLE = "FIND_DIALOG_TITLE";
		public static readonly System.String FINISH_WIZARD_BUTTON_ACTION = "FINISH_WIZARD_BUTTON_ACTION";
		public static readonly System.String FIRST_BY_TITLE_BORDER = "FIRST_BY_TITLE_BORDER";
		/// <summary>
		/// FOLDER_ has four sub-runs: six FOLDER_EXCLUDE_, five FOLDER_LABELS_, three FOLDER_SCOPE_
		/// and three FOLDER_WIZARD_ entries. Single labels such as FOLDER_NAME_LABEL_ACTION and
		/// FOLDER_VISIBLE_LABEL_ACTION are interleaved between these sub-runs.
		/// </summary>
		public static readonly System.String FOLDER_CHILD_FOLDERS_LABEL_ACTION = "FOLDER_CHILD_FOLDERS_LABEL_ACTION";
		public static readonly System.String FOLDER_DESCRIPTION_LABEL_ACTION = "FOLDER_DESCRIPTION_LABEL_ACTION";
		public static readonly System.String FOLDER_EXCLUDE_EXAMPLE_LABEL_ACTION = "FOLDER_EXCLUDE_EXAMPLE_LABEL_ACTION";
		public static readonly System.String FOLDER_EXCLUDE_INHERIT_RADIO_ACTION = "FOLDER_EXCLUDE_INHERIT_RADIO_ACTION";
		public static readonly System.String FOLDER_EXCLUDE_INHERITED_EXCLUDE_LIST_LABEL_ACTION = "FOLDER_EXCLUDE_INHERITED_EXCLUDE_LIST_LABEL_ACTION";
		public static readonly System.String FOLDER_EXCLUDE_LOCAL_EXCLUDE_LIST_LABEL_ACTION = "FOLDER_EXCLUDE_LOCAL_EXCLUDE_LIST_LABEL_ACTION";
		public static readonly System.String FOLDER_EXCLUDE_NO_LIST_RADIO_ACTION = "FOLDER_EXCLUDE_NO_LIST_RADIO_ACTION";
		public static readonly System.String FOLDER_EXCLUDE_USE_LOCAL_RADIO_ACTION = "FOLDER_EXCLUDE_USE_LOCAL_RADIO_ACTION";
		public static readonly System.String FOLDER_LABELS_ATTACH_BUTTON_ACTION = "FOLDER_LABELS_ATTACH_BUTTON_ACTION";
		public static readonly System.String FOLDER_LABELS_DETACH_BUTTON_ACTION = "FOLDER_LABELS_DETACH_BUTTON_ACTION";
		public static readonly System.String FOLDER_LABELS_DIALOG_TITLE_LABEL = "FOLDER_LABELS_DIALOG_TITLE_LABEL";
		public static readonly System.String FOLDER_LABELS_NEW_BUTTON_ACTION = "FOLDER_LABELS_NEW_BUTTON_ACTION";
		public static readonly System.String FOLDER_LABELS_PROPERTIES_BUTTON_ACTION = "FOLDER_LABELS_PROPERTIES_BUTTON_ACTION";
		public static readonly System.String FOLDER_NAME_LABEL_ACTION = "FOLDER_NAME_LABEL_ACTION";
		/// <summary>
		/// The three FOLDER_SCOPE_ radio entries are EVERYTHING_IN_SUBTREE, FOLDER_AND_ITEMS and
		/// FOLDER_ONLY. Alphabetical placement puts them in that sequence, which is unrelated to
		/// any widening or narrowing of scope.
		/// </summary>
		public static readonly System.String FOLDER_SCOPE_EVERYTHING_IN_SUBTREE_RADIO_ACTION = "FOLDER_SCOPE_EVERYTHING_IN_SUBTREE_RADIO_ACTION";
		public static readonly System.String FOLDER_SCOPE_FOLDER_AND_ITEMS_RADIO_ACTION = "FOLDER_SCOPE_FOLDER_AND_ITEMS_RADIO_ACTION";
		public static readonly System.String FOLDER_SCOPE_FOLDER_ONLY_RADIO_ACTION = "FOLDER_SCOPE_FOLDER_ONLY_RADIO_ACTION";
		public static readonly System.String FOLDER_VISIBLE_LABEL_ACTION = "FOLDER_VISIBLE_LABEL_ACTION";
		public static readonly System.String FOLDER_WIZARD_CHILD_FOLDERS_SUBTITLE = "FOLDER_WIZARD_CHILD_FOLDERS_SUBTITLE";
		public static readonly System.String FOLDER_WIZARD_CHILD_FOLDERS_TITLE = "FOLDER_WIZARD_CHILD_FOLDERS_TITLE";
		public static readonly System.String FOLDER_WIZARD_NAME_TITLE = "FOLDER_WIZARD_NAME_TITLE";
		/// <summary>
		/// FROZEN_CHECK_BOX_ACTION and LABEL_EDITOR_FROZEN_CHECK_BOX_ACTION are separate strings.
		/// Some names write CHECK_BOX and most write CHECKBOX, so text searches must try both.
		/// </summary>
		public static readonly System.String FROZEN_CHECK_BOX_ACTION = "FROZEN_CHECK_BOX_ACTION";
		public static readonly System.String GENERAL_TAB_NAME = "GENERAL_TAB_NAME";
		public static readonly System.String HISTORY_TAB_NAME = "HISTORY_TAB_NAME";
		/// <summary>
		/// INTEGER_ERROR_MSG, INVALID_NUMBER_ERROR_MSG and NUMBER_ERROR_MSG are three distinct
		/// strings, and NUMBER_ERROR_MSG sits under N.
		/// </summary>
		public static readonly System.String INTEGER_ERROR_MSG = "INTEGER_ERROR_MSG";
		public static readonly System.String INVALID_NUMBER_ERROR_MSG = "INVALID_NUMBER_ERROR_MSG";
		/// <summary>
		/// The ITEM_ run has 27 fields with sub-runs for ATTACHMENTS_, CELL_RENDERER_, COMMENT_,
		/// CUSTOM_, EDITOR_, LOCK_DIALOG_ and PROP_DIALOG_. ITEM_ATTACHMENTS_LABEL_ACTION is
		/// distinct from REQUIREMENT_ATTACHMENTS_LABEL_ACTION and TOPIC_ATTACHMENTS_LABEL_ACTION.
		/// </summary>
		public static readonly System.String ITEM_ALREADY_BRANCHED_NOTE = "ITEM_ALREADY_BRANCHED_NOTE";
		public static readonly System.String ITEM_ATTACHMENTS_ADD_BUTTON_ACTION = "ITEM_ATTACHMENTS_ADD_BUTTON_ACTION";
		public static readonly System.String ITEM_ATTACHMENTS_LABEL_ACTION = "ITEM_ATTACHMENTS_LABEL_ACTION";
		public static readonly System.String ITEM_ATTACHMENTS_REMOVE_BUTTON_ACTION = "ITEM_ATTACHMENTS_REMOVE_BUTTON_ACTION";
		public static readonly System.String ITEM_ATTACHMENTS_SAVE_AS_BUTTON_ACTION = "ITEM_ATTACHMENTS_SAVE_AS_BUTTON_ACTION";
		/// <summary>
		/// The three ITEM_CELL_RENDERER_ entries are GROUP_DISPLAY, MULTIPLE_ITEMS and SINGLE_ITEM,
		/// all without a type ending.
		/// </summary>
		public static readonly System.String ITEM_CELL_RENDERER_GROUP_DISPLAY = "ITEM_CELL_RENDERER_GROUP_DISPLAY";
		public static readonly System.String ITEM_CELL_RENDERER_MULTIPLE_ITEMS = "ITEM_CELL_RENDERER_MULTIPLE_ITEMS";
		public static readonly System.String ITEM_CELL_RENDERER_SINGLE_ITEM = "ITEM_CELL_RENDERER_SINGLE_ITEM";
		public static readonly System.String ITEM_CHANGED_WARNING_MSG = "ITEM_CHANGED_WARNING_MSG";
		public static readonly System.String ITEM_COMMENT_NEW_REVISION_LABEL_ACTION = "ITEM_COMMENT_NEW_REVISION_LABEL_ACTION";
		public static readonly System.String ITEM_COMMENT_THIS_REVISION_LABEL_ACTION = "ITEM_COMMENT_THIS_REVISION_LABEL_ACTION";
		public static readonly System.String ITEM_CUSTOM_DISPLAY_NAME_LABEL_ACTION = "ITEM_CUSTOM_DISPLAY_NAME_LABEL_ACTION";
		public static readonly System.String ITEM_CUSTOM_VALUE_LABEL_ACTION = "ITEM_CUSTOM_VALUE_LABEL_ACTION";
		public static readonly System.String ITEM_DOESNT_SUPPORT_BRANCHING_NOTE = "ITEM_DOESNT_SUPPORT_BRANCHING_NOTE";
		/// <summary>
		/// ITEM_EDITOR_LOCKED_EXCEPTION and ITEM_EDITOR_READ_ONLY_EXCEPTION are plain strings, not
		/// exception types. Nothing in this class throws, catches or constructs an exception with
		/// them.
		/// </summary>
		public static readonly System.String ITEM_EDITOR_LOCKED_EXCEPTION = "ITEM_EDITOR_LOCKED_EXCEPTION";
		public static readonly System.String ITEM_EDITOR_READ_ONLY_EXCEPTION = "ITEM_EDITOR_READ_ONLY_EXCEPTION";
		public static readonly System.String ITEM_FLOATING_AT_TIP_NOTE = "ITEM_FLOATING_AT_TIP_NOTE";
		public static readonly System.String ITEM_FROZEN_AT_REVISION_NOTE = "ITEM_FROZEN_AT_REVISION_NOTE";
		/// <summary>
		/// The ITEM_LOCK_DIALOG_ radio tails are EXCLUSIVE, NON_EXCLUSIVE and UNLOCKED, plus
		/// BREAK_LOCK and LOCK_STATUS_FORMAT entries. The same radio tails recur under
		/// ADDFILE_CONTEXT_ and CHECKOUT_CONTEXT_ as different strings, and CHECKIN_CONTEXT_ uses
		/// UNLOCK instead of UNLOCKED.
		/// </summary>
		public static readonly System.String ITEM_LOCK_DIALOG_BREAK_LOCK_CHECKBOX_ACTION = "ITEM_LOCK_DIALOG_BREAK_LOCK_CHECKBOX_ACTION";
		public static readonly System.String ITEM_LOCK_DIALOG_EXCLUSIVE_RADIO_ACTION = "ITEM_LOCK_DIALOG_EXCLUSIVE_RADIO_ACTION";
		public static readonly System.String ITEM_LOCK_DIALOG_LOCK_STATUS_FORMAT_LABEL_ACTION = "ITEM_LOCK_DIALOG_LOCK_STATUS_FORMAT_LABEL_ACTION";
		public static readonly System.String ITEM_LOCK_DIALOG_NON_EXCLUSIVE_RADIO_ACTION = "ITEM_LOCK_DIALOG_NON_EXCLUSIVE_RADIO_ACTION";
		public static readonly System.String ITEM_LOCK_DIALOG_UNLOCKED_RADIO_ACTION = "ITEM_LOCK_DIALOG_UNLOCKED_RADIO_ACTION";
		/// <summary>
		/// The four ITEM_PROP_DIALOG_ buttons are APPLY, NEXT, PREVIOUS and RESET. They are
		/// distinct from the generic NEXT_WIZARD_BUTTON_ACTION and BACK_WIZARD_BUTTON_ACTION.
		/// </summary>
		public static readonly System.String ITEM_PROP_DIALOG_APPLY_BUTTON_ACTION = "ITEM_PROP_DIALOG_APPLY_BUTTON_ACTION";
		public static readonly System.String ITEM_PROP_DIALOG_NEXT_BUTTON_ACTION = "ITEM_PROP_DIALOG_NEXT_BUTTON_ACTION";
		public static readonly System.String ITEM_PROP_DIALOG_PREVIOUS_BUTTON_ACTION = "ITEM_PROP_DIALOG_PREVIOUS_BUTTON_ACTION";
		public static readonly System.String ITEM_PROP_DIALOG_RESET_BUTTON_ACTION = "ITEM_PROP_DIALOG_RESET_BUTTON_ACTION";
		public static readonly System.String KEEP_OLD_ARCHIVES_MSG = "KEEP_OLD_ARCHIVES_MSG";
		public static readonly System.String KEEP_OLD_ARCHIVES_RADIO = "KEEP_OLD_ARCHIVES_RADIO";
		public static readonly System.String KNOWN_CACHE_AGENT_RADIO = "KNOWN_CACHE_AGENT_RADIO";
		/// <summary>
		/// LABEL_DESCRIPTION_LABEL_ACTION and LABEL_NAME_LABEL_ACTION have counterparts that add
		/// EDITOR_LABEL_, such as LABEL_EDITOR_LABEL_NAME_LABEL_ACTION. The sort places those
		/// counterparts between them, so four similar names alternate.
		/// </summary>
		public static readonly System.String LABEL_DESCRIPTION_LABEL_ACTION = "LABEL_DESCRIPTION_LABEL_ACTION";
		public static readonly System.String LABEL_EDITOR_BUILD_LABEL_CHECK_BOX_ACTION = "LABEL_EDITOR_BUILD_LABEL_CHECK_BOX_ACTION";
		public static readonly System.String LABEL_EDITOR_COPY_FROM_REVISION_LABEL_CHECK_BOX_ACTION = "LABEL_EDITOR_COPY_FROM_REVISION_LABEL_CHECK_BOX_ACTION";
		public static readonly System.String LABEL_EDITOR_FROZEN_CHECK_BOX_ACTION = "LABEL_EDITOR_FROZEN_CHECK_BOX_ACTION";
		public static readonly System.String LABEL_EDITOR_LABEL_DESCRIPTION_LABEL_ACTION = "LABEL_EDITOR_LABEL_DESCRIPTION_LABEL_ACTION";
		public static readonly System.String LABEL_EDITOR_LABEL_NAME_LABEL_ACTION = "LABEL_EDITOR_LABEL_NAME_LABEL_ACTION";
		public static readonly System.String LABEL_EDITOR_SELECT_BUTTON_ACTION = "LABEL_EDITOR_SELECT_BUTTON_ACTION";
		public static readonly System.String LABEL_NAME_LABEL_ACTION = "LABEL_NAME_LABEL_ACTION";
		public static readonly System.String LAST_BUILD_TESTED_TITLE_BORDER = "LAST_BUILD_TESTED_TITLE_BORDER";
		public static readonly System.String LAST_MODIFIED_TITLE_BORDER = "LAST_MODIFIED_TITLE_BORDER";
		/// <summary>
		/// Three prefixes share the LINK_PROP stem: LINK_PROP_DIALOG_, LINK_PROPERTIES_ and
		/// LINK_PROPS_. They sort in that sequence because '_' precedes 'E', which precedes 'S', at
		/// the first differing character.
		/// </summary>
		public static readonly System.String LINK_PROP_DIALOG_FLOAT_SOURCE_BUTTON_ACTION = "LINK_PROP_DIALOG_FLOAT_SOURCE_BUTTON_ACTION";
		public static readonly System.String LINK_PROP_DIALOG_FLOAT_TARGET_BUTTON_ACTION = "LINK_PROP_DIALOG_FLOAT_TARGET_BUTTON_ACTION";
		public static readonly System.String LINK_PROP_DIALOG_PIN_SOURCE_BUTTON_ACTION = "LINK_PROP_DIALOG_PIN_SOURCE_BUTTON_ACTION";
		public static readonly System.String LINK_PROP_DIALOG_PIN_TARGET_BUTTON_ACTION = "LINK_PROP_DIALOG_PIN_TARGET_BUTTON_ACTION";
		public static readonly System.String LINK_PROPERTIES_DIALOG_TITLE = "LINK_PROPERTIES_DIALOG_TITLE";
		public static readonly System.String LINK_PROPERTIES_READ_ONLY_DIALOG_TITLE = "LINK_PROPERTIES_READ_ONLY_DIALOG_TITLE";
		public static readonly System.String LINK_PROPS_COMMENT_LABEL_ACTION = "LINK_PROPS_COMMENT_LABEL_ACTION";
		public static readonly System.String LINK_PROPS_DIALOG_CREATED_BY_FORMAT_LABEL_ACTION = "LINK_PROPS_DIALOG_CREATED_BY_FORMAT_LABEL_ACTION";
		public static readonly System.String LINK_PROPS_DIALOG_CREATED_TIME_FORMAT_LABEL_ACTION = "LINK_PROPS_DIALOG_CREATED_TIME_FORMAT_LABEL_ACTION";
		public static readonly System.String LINK_PROPS_FOLDER_LABEL_ACTION = "LINK_PROPS_FOLDER_LABEL_ACTION";
		public static readonly System.String LINK_PROPS_ITEM_LABEL_ACTION = "LINK_PROPS_ITEM_LABEL_ACTION";
		public static readonly System.String LINK_PROPS_ITEM_TYPE_LABEL_ACTION = "LINK_PROPS_ITEM_TYPE_LABEL_ACTION";
		public static readonly System.String LINK_PROPS_VERSION_LABEL_ACTION = "LINK_PROPS_VERSION_LABEL_ACTION";
		public static readonly System.String LINK_PROPS_VIEW_LABEL_ACTION = "LINK_PROPS_VIEW_LABEL_ACTION";
		public static readonly System.String LINK_TAB_NAME = "LINK_TAB_NAME";
		public static readonly System.String LINKED_ITEM_LIST_COMPONENT_PROPERTIES_ACTION = "LINKED_ITEM_LIST_COMPONENT_PROPERTIES_ACTION";
		public static readonly System.String LINKED_TO_TARGER_TITLE_BORDER = "LINKED_TO_TARGER_TITLE_BORDER";
		public static readonly System.String LOCATE_CACHE_AGENT_RADIO = "LOCATE_CACHE_AGENT_RADIO";
		public static readonly System.String LOCKED_TITLE_BORDER = "LOCKED_TITLE_BORDER";
		public static readonly System.String LOCKING_OPTIONS_TITLE_BORDER = "LOCKING_OPTIONS_TITLE_BORDER";
		/// <summary>
		/// LOG_ON_DIALOG_TITLE uses LOG_ON and the next entries use LOGON_AS_. A search for one
		/// form misses the other.
		/// </summary>
		public static readonly System.String LOG_ON_DIALOG_TITLE = "LOG_ON_DIALOG_TITLE";
		public static readonly System.String LOGON_AS_DIALOG_SAVE_AS_DEFAULT_CHECKBOX_ACTION = "LOGON_AS_DIALOG_SAVE_AS_DEFAULT_CHECKBOX_ACTION";
		public static readonly System.String LOGON_AS_PASSWORD_LABEL_ACTION = "LOGON_AS_PASSWORD_LABEL_ACTION";
		public static readonly System.String LOGON_AS_USER_NAME_LABEL_ACTION = "LOGON_AS_USER_NAME_LABEL_ACTION";
		public static readonly System.String LOOK_IN_TITLE_BORDER = "LOOK_IN_TITLE_BORDER";
		/// <summary>
		/// The six MAIL_DIALOG_ entries are separate from PRIMARY_MAIL_RECIPIENTS_DIALOG_TITLE,
		/// SECONDARY_MAIL_RECIPIENTS_DIALOG_TITLE, RECIPIENTS_TITLE_BORDER and the two SEND_MAIL_
		/// labels, which the alphabet scatters to P, R and S.
		/// </summary>
		public static readonly System.String MAIL_DIALOG_ATTACH_SHORTCUT_CHECKBOX_ACTION = "MAIL_DIALOG_ATTACH_SHORTCUT_CHECKBOX_ACTION";
		public static readonly System.String MAIL_DIALOG_CC_BUTTON_ACTION = "MAIL_DIALOG_CC_BUTTON_ACTION";
		public static readonly System.String MAIL_DIALOG_INCLUDE_ATTACHMENTS_CHECKBOX_ACTION = "MAIL_DIALOG_INCLUDE_ATTACHMENTS_CHECKBOX_ACTION";
		public static readonly System.String MAIL_DIALOG_SEND_AS_HTML_CHECKBOX_ACTION = "MAIL_DIALOG_SEND_AS_HTML_CHECKBOX_ACTION";
		public static readonly System.String MAIL_DIALOG_SEND_COPY_TO_SELF_CHECKBOX_ACTION = "MAIL_DIALOG_SEND_COPY_TO_SELF_CHECKBOX_ACTION";
		public static readonly System.String MAIL_DIALOG_TO_BUTTON_ACTION = "MAIL_DIALOG_TO_BUTTON_ACTION";
		public static readonly System.String MAIN_BRANCH_OF_ITEM_NOTE = "MAIN_BRANCH_OF_ITEM_NOTE";
		public static readonly System.String MERGING_OPTIONS_TITLE_BORDER = "MERGING_OPTIONS_TITLE_BORDER";
		public static readonly System.String MODIFY_TAB_NAME = "MODIFY_TAB_NAME";
		/// <summary>
		/// The MPX_ run has 18 fields, including eight MPX_PROFILE_DLG_ and four
		/// MPX_PROFILE_VIEWER_DLG_ entries. These use DLG, BTN and LBL where most names write
		/// DIALOG, BUTTON and LABEL. STARTEAM_MPX_SERVER_TAB_NAME,
		/// SERVER_PROP_DLG_MPX_PROFILES_BUTTON_ACTION and UNABLE_TO_RETRIEVE_MPX_PROFILES_ERROR_MSG
		/// lie outside the run.
		/// </summary>
		public static readonly System.String MPX_AUTOMATIC_REFRESH_CHECKBOX_ACTION = "MPX_AUTOMATIC_REFRESH_CHECKBOX_ACTION";
		public static readonly System.String MPX_ENABLE_MPX_CHECKBOX_ACTION = "MPX_ENABLE_MPX_CHECKBOX_ACTION";
		public static readonly System.String MPX_MAX_DELAY_LABEL_ACTION = "MPX_MAX_DELAY_LABEL_ACTION";
		public static readonly System.String MPX_MIN_DELAY_LABEL_ACTION = "MPX_MIN_DELAY_LABEL_ACTION";
		public static readonly System.String MPX_PROFILE_DLG_CLOSE_BTN_ACTION = "MPX_PROFILE_DLG_CLOSE_BTN_ACTION";
		/// <summary>
		/// MPX_PROFILE_DLG_ column entries end in _COLUMN, while the viewer's end in _COLUMN_NAME.
		/// MPX_PROFILE_DLG_NAME_COLUMN and MPX_PROFILE_VIEWER_DLG_NAME_COLUMN_NAME are therefore
		/// distinct strings.
		/// </summary>
		public static readonly System.String MPX_PROFILE_DLG_DESCRIPTION_COLUMN = "MPX_PROFILE_DLG_DESCRIPTION_COLUMN";
		public static readonly System.String MPX_PROFILE_DLG_MPX_NOTE = "MPX_PROFILE_DLG_MPX_NOTE";
		public static readonly System.String MPX_PROFILE_DLG_MPX_PROFILES_LBL_ACTION = "MPX_PROFILE_DLG_MPX_PROFILES_LBL_ACTION";
		public static readonly System.String MPX_PROFILE_DLG_NAME_COLUMN = "MPX_PROFILE_DLG_NAME_COLUMN";
		public static readonly System.String MPX_PROFILE_DLG_PROPERTIES_BTN_ACTION = "MPX_PROFILE_DLG_PROPERTIES_BTN_ACTION";
		public static readonly System.String MPX_PROFILE_DLG_RESTORE_DEFAULT_BTN_ACTION = "MPX_PROFILE_DLG_RESTORE_DEFAULT_BTN_ACTION";
		public static readonly System.String MPX_PROFILE_DLG_SET_BTN_ACTION = "MPX_PROFILE_DLG_SET_BTN_ACTION";
		public static readonly System.String MPX_PROFILE_VIEWER_DLG_CLOSE_BTN_ACTION = "MPX_PROFILE_VIEWER_DLG_CLOSE_BTN_ACTION";
		public static readonly System.String MPX_PROFILE_VIEWER_DLG_DESCRIPTION_LBL_ACTION = "MPX_PROFILE_VIEWER_DLG_DESCRIPTION_LBL_ACTION";
		public static readonly System.String MPX_PROFILE_VIEWER_DLG_NAME_COLUMN_NAME = "MPX_PROFILE_VIEWER_DLG_NAME_COLUMN_NAME";
		public static readonly System.String MPX_PROFILE_VIEWER_DLG_VALUE_COLUMN_NAME = "MPX_PROFILE_VIEWER_DLG_VALUE_COLUMN_NAME";
		public static readonly System.String MPX_PROFILES_DIALOG_TITLE = "MPX_PROFILES_DIALOG_TITLE";
		public static readonly System.String MPX_SECONDS_LABEL_ACTION = "MPX_SECONDS_LABEL_ACTION";
		/// <summary>
		/// The four NAME_PROPS_ labels differ from NAME_TAB_NAME. They also differ from the
		/// CREATED_BY and CREATED_ON labels under REQUIREMENT_ and TOPIC_, which hold their own
		/// text.
		/// </summary>
		public static readonly System.String NAME_PROPS_CREATED_BY_LABEL_ACTION = "NAME_PROPS_CREATED_BY_LABEL_ACTION";
		public static readonly System.String NAME_PROPS_CREATED_ON_LABEL_ACTION = "NAME_PROPS_CREATED_ON_LABEL_ACTION";
		public static readonly System.String NAME_PROPS_DESCRIPTION_LABEL_ACTION = "NAME_PROPS_DESCRIPTION_LABEL_ACTION";
		public static readonly System.String NAME_PROPS_NAME_LABEL_ACTION = "NAME_PROPS_NAME_LABEL_ACTION";
		public static readonly System.String NAME_TAB_NAME = "NAME_TAB_NAME";
		/// <summary>
		/// NEW_FOLDER has no type ending and precedes the four NEW_FOLDER_WIZARD_ titles, since a
		/// shorter equal prefix sorts first.
		/// </summary>
		public static readonly System.String NEW_FOLDER = "NEW_FOLDER";
		public static readonly System.String NEW_FOLDER_WIZARD_CHILD_TITLE = "NEW_FOLDER_WIZARD_CHILD_TITLE";
		public static readonly System.String NEW_FOLDER_WIZARD_NAME_TITLE = "NEW_FOLDER_WIZARD_NAME_TITLE";
		public static readonly System.String NEW_FOLDER_WIZARD_STARTEAM_TITLE = "NEW_FOLDER_WIZARD_STARTEAM_TITLE";
		public static readonly System.String NEW_FOLDER_WIZARD_TITLE = "NEW_FOLDER_WIZARD_TITLE";
		public static readonly System.String NEXT_WIZARD_BUTTON_ACTION = "NEXT_WIZARD_BUTTON_ACTION";
		/// <summary>
		/// Eight fields begin NO_. NO_LABEL_SELECTED_ERROR_MSG and NO_LABEL_SELECTION_ERROR_MSG
		/// differ only by SELECTED versus SELECTION. NO_REPORTS_AVAILABLE_ERROR_MSG and
		/// NO_REPORTS_AVAILABLE_TEXT differ only in their endings.
		/// </summary>
		public static readonly System.String NO_ACCESS_RIGHTS_ERROR_MSG = "NO_ACCESS_RIGHTS_ERROR_MSG";
		public static readonly System.String NO_ENCRYPTION_RADIO_ACTION = "NO_ENCRYPTION_RADIO_ACTION";
		public static readonly System.String NO_LABEL_SELECTED_ERROR_MSG = "NO_LABEL_SELECTED_ERROR_MSG";
		public static readonly System.String NO_LABEL_SELECTION_ERROR_MSG = "NO_LABEL_SELECTION_ERROR_MSG";
		public static readonly System.String NO_REPORTS_AVAILABLE_ERROR_MSG = "NO_REPORTS_AVAILABLE_ERROR_MSG";
		public static readonly System.String NO_REPORTS_AVAILABLE_TEXT = "NO_REPORTS_AVAILABLE_TEXT";
		public static readonly System.String NO_TEMPLATE_SELECTED_ERROR_MSG = "NO_TEMPLATE_SELECTED_ERROR_MSG";
		public static readonly System.String NO_VALID_TYPES_WARNING_MESSAGE = "NO_VALID_TYPES_WARNING_MESSAGE";
		public static readonly System.String NOTES_TAB_NAME = "NOTES_TAB_NAME";
		public static readonly System.String NUMBER_ERROR_MSG = "NUMBER_ERROR_MSG";
		public static readonly System.String OK_BUTTON_ACTION = "OK_BUTTON_ACTION";
		public static readonly System.String OPTIONS_TAB_NAME = "OPTIONS_TAB_NAME";
		public static readonly System.String OPTIONS_TITLE_BORDER = "OPTIONS_TITLE_BORDER";
		/// <summary>
		/// PASSWORD_LENGTH_NOTE, PASSWORD_MIN_LENGTH_STRING, PASSWORD_STRONG_PASSWORD_NOTE and
		/// PASSWORDS_CASE_SENSITIVE_NOTE sort with PASSWORD_ before PASSWORDS_ because '_' outranks
		/// 'S'.
		/// </summary>
		public static readonly System.String PASSWORD_LENGTH_NOTE = "PASSWORD_LENGTH_NOTE";
		public static readonly System.String PASSWORD_MIN_LENGTH_STRING = "PASSWORD_MIN_LENGTH_STRING";
		public static readonly System.String PASSWORD_STRONG_PASSWORD_NOTE = "PASSWORD_STRONG_PASSWORD_NOTE";
		public static readonly System.String PASSWORDS_CASE_SENSITIVE_NOTE = "PASSWORDS_CASE_SENSITIVE_NOTE";
		public static readonly System.String PERSONAL_OPTIONS_TITLE = "PERSONAL_OPTIONS_TITLE";
		public static readonly System.String PLAN_TITLE_BORDER = "PLAN_TITLE_BORDER";
		public static readonly System.String PRIMARY_MAIL_RECIPIENTS_DIALOG_TITLE = "PRIMARY_MAIL_RECIPIENTS_DIALOG_TITLE";
		/// <summary>
		/// The three PROCESS_ITEM_DIALOG_LIST_ radio entries are separate from
		/// SELECT_PROCESS_ITEM_TITLE and SELECT_PROCESS_ITEM_WARNING_MESSAGE under S. The latter
		/// ends in _MESSAGE, not _MSG.
		/// </summary>
		public static readonly System.String PROCESS_ITEM_DIALOG_LIST_ASSIGNED_TO_ME_RADIO_ACTION = "PROCESS_ITEM_DIALOG_LIST_ASSIGNED_TO_ME_RADIO_ACTION";
		public static readonly System.String PROCESS_ITEM_DIALOG_LIST_LINKED_ITEMS_RADIO_ACTION = "PROCESS_ITEM_DIALOG_LIST_LINKED_ITEMS_RADIO_ACTION";
		public static readonly System.String PROCESS_ITEM_DIALOG_LIST_PERMITTED_RADIO_ACTION = "PROCESS_ITEM_DIALOG_LIST_PERMITTED_RADIO_ACTION";
		public static readonly System.String PROGRESS_COUNT_LABEL_ACTION = "PROGRESS_COUNT_LABEL_ACTION";
		public static readonly System.String PROGRESS_DIALOG_QUESTION_MSG = "PROGRESS_DIALOG_QUESTION_MSG";
		public static readonly System.String PROJECT_EXPANSION_NOTES = "PROJECT_EXPANSION_NOTES";
		public static readonly System.String PROJECT_PLAN_TAB_NAME = "PROJECT_PLAN_TAB_NAME";
		public static readonly System.String PROJECT_PLAN_TITLE_BORDER = "PROJECT_PLAN_TITLE_BORDER";
		public static readonly System.String PROVIDE_FOLDER_NAME_DESCRIPTION_NOTE = "PROVIDE_FOLDER_NAME_DESCRIPTION_NOTE";
		
		/// <summary>
		/// Report names fall under CREATE_REPORT_, NO_REPORTS_, REPORT_, REPORTS_ and
		/// WORKSPACE_REPORT_. The five REPORTS_ entries follow the two REPORT_ ones because '_'
		/// outranks 'S'.
		/// </summary>
		public static readonly System.String RECIPIENTS_TITLE_BORDER = "RECIPIENTS_TITLE_BORDER";
		public static readonly System.String REDISPLAY_EXCLUDED_FOLDERS_NOTE = "REDISPLAY_EXCLUDED_FOLDERS_NOTE";
		public static readonly System.String REPORT_OUTPUT_FILE_NAME_LABEL_ACTION = "REPORT_OUTPUT_FILE_NAME_LABEL_ACTION";
		public static readonly System.String REPORT_TITLE_LABEL_ACTION = "REPORT_TITLE_LABEL_ACTION";
		public static readonly System.String REPORTS_AVAILABLE_REPORTS_LABEL_ACTION = "REPORTS_AVAILABLE_REPORTS_LABEL_ACTION";
		public static readonly System.String REPORTS_DIALOG_CURRENT_SELECTION_RADIO_ACTION = "REPORTS_DIALOG_CURRENT_SELECTION_RADIO_ACTION";
		public static readonly System.String REPORTS_DIALOG_SELECT_ALL_RADIO_ACTION = "REPORTS_DIALOG_SELECT_ALL_RADIO_ACTION";
		public static readonly System.String REPORTS_DIALOG_TITLE = "REPORTS_DIALOG_TITLE";
		public static readonly System.String REPORTS_TITLE_BORDER = "REPORTS_TITLE_BORDER";
		/// <summary>
		/// Two prefixes serve the same stem. REQ_ has three AMBIGUITIES_ entries, four ESTIMATE_
		/// entries and REQ_RESPONSIBLE_LABEL_ACTION, while REQUIREMENT_ has 13 entries. Entries
		/// under one prefix never equal entries under the other.
		/// </summary>
		public static readonly System.String REQ_AMBIGUITIES_COMMENTS_LABEL_ACTION = "REQ_AMBIGUITIES_COMMENTS_LABEL_ACTION";
		public static readonly System.String REQ_AMBIGUITIES_NUMBER_FOUND_LABEL_ACTION = "REQ_AMBIGUITIES_NUMBER_FOUND_LABEL_ACTION";
		public static readonly System.String REQ_AMBIGUITIES_REVISED_DESCRIPTION_LABEL_ACTION = "REQ_AMBIGUITIES_REVISED_DESCRIPTION_LABEL_ACTION";
		public static readonly System.String REQ_ESTIMATE_EXPECTED_EFFORT_LABEL_ACTION = "REQ_ESTIMATE_EXPECTED_EFFORT_LABEL_ACTION";
		public static readonly System.String REQ_ESTIMATE_HIGH_EFFORT_LABEL_ACTION = "REQ_ESTIMATE_HIGH_EFFORT_LABEL_ACTION";
		public static readonly System.String REQ_ESTIMATE_LOW_EFFORT_LABEL_ACTION = "REQ_ESTIMATE_LOW_EFFORT_LABEL_ACTION";
		public static readonly System.String REQ_ESTIMATE_NOTES_LABEL_ACTION = "REQ_ESTIMATE_NOTES_LABEL_ACTION";
		public static readonly System.String REQ_RESPONSIBLE_LABEL_ACTION = "REQ_RESPONSIBLE_LABEL_ACTION";
		/// <summary>
		/// REQUIRED_PROPERTY_FORMAT sits between the REQ_ and REQUIREMENT_ runs because REQUIRED
		/// sorts before REQUIREM at the eighth character.
		/// </summary>
		public static readonly System.String REQUIRED_PROPERTY_FORMAT = "REQUIRED_PROPERTY_FORMAT";
		public static readonly System.String REQUIREMENT_ATTACHMENTS_LABEL_ACTION = "REQUIREMENT_ATTACHMENTS_LABEL_ACTION";
		public static readonly System.String REQUIREMENT_CREATED_BY_LABEL_ACTION = "REQUIREMENT_CREATED_BY_LABEL_ACTION";
		public static readonly System.String REQUIREMENT_CREATED_ON_LABEL_ACTION = "REQUIREMENT_CREATED_ON_LABEL_ACTION";
		public static readonly System.String REQUIREMENT_DESCRIPTION_LABEL_ACTION = "REQUIREMENT_DESCRIPTION_LABEL_ACTION";
		public static readonly System.String REQUIREMENT_DISPLAY_NAME_LOWER_CASE = "REQUIREMENT_DISPLAY_NAME_LOWER_CASE";
		public static readonly System.String REQUIREMENT_EXTERNAL_REFERENCE_LABEL_ACTION = "REQUIREMENT_EXTERNAL_REFERENCE_LABEL_ACTION";
		public static readonly System.String REQUIREMENT_MODIFIED_ON_LABEL_ACTION = "REQUIREMENT_MODIFIED_ON_LABEL_ACTION";
		public static readonly System.String REQUIREMENT_NAME_LABEL_ACTION = "REQUIREMENT_NAME_LABEL_ACTION";
		public static readonly System.String REQUIREMENT_OWNER_LABEL_ACTION = "REQUIREMENT_OWNER_LABEL_ACTION";
		public static readonly System.String REQUIREMENT_PRIORITY_LABEL_ACTION = "REQUIREMENT_PRIORITY_LABEL_ACTION";
		public static readonly System.String REQUIREMENT_STATUS_LABEL_ACTION = "REQUIREMENT_STATUS_LABEL_ACTION";
		public static readonly System.String REQUIREMENT_TAB_NAME = "REQUIREMENT_TAB_NAME";
		public static readonly System.String REQUIREMENT_TYPE_LABEL_ACTION = "REQUIREMENT_TYPE_LABEL_ACTION";
		public static readonly System.String REQUIRMENT_MODIFIED_BY_LABEL_ACTION = "REQUIRMENT_MODIFIED_BY_LABEL_ACTION";
		public static readonly System.String RESET_FOLDERS_BUTTON_ACTION = "RESET_FOLDERS_BUTTON_ACTION";
		public static readonly System.String RESOURCES_TAB_NAME = "RESOURCES_TAB_NAME";
		public static readonly System.String RESPONSIBILITY_TAB_NAME = "RESPONSIBILITY_TAB_NAME";
		public static readonly System.String RESPONSIBILITY_TITLE_BORDER = "RESPONSIBILITY_TITLE_BORDER";
		public static readonly System.String REVISION_LABEL_DIALOG_TITLE = "REVISION_LABEL_DIALOG_TITLE";
		public static readonly System.String REVISION_TAB_NAME = "REVISION_TAB_NAME";
		/// <summary>
		/// The four RSA_ radio entries are used by name only. Together with
		/// NO_ENCRYPTION_RADIO_ACTION under N and ENCRYPTION under E, they are the names containing
		/// ENCRYPTION or RSA, spread over three letters.
		/// </summary>
		public static readonly System.String RSA_R2_CHAINING_RADIO_ACTION = "RSA_R2_CHAINING_RADIO_ACTION";
		public static readonly System.String RSA_R2_CODEBOOK_RADIO_ACTION = "RSA_R2_CODEBOOK_RADIO_ACTION";
		public static readonly System.String RSA_R2_FEEDBACK_RADIO_ACTION = "RSA_R2_FEEDBACK_RADIO_ACTION";
		public static readonly System.String RSA_R4_STREAM_CIPHER_RADIO_ACTION = "RSA_R4_STREAM_CIPHER_RADIO_ACTION";
		public static readonly System.String RUN_COMMAND_BUTTON_ACTION = "RUN_COMMAND_BUTTON_ACTION";
		public static readonly System.String SAVE_BUG_TO_FILE_ACTION = "SAVE_BUG_TO_FILE_ACTION";
		public static readonly System.String SAVE_CURRENT_SETTINGS_TITLE = "SAVE_CURRENT_SETTINGS_TITLE";
		/// <summary>
		/// SEARCH_FIELD_EMPTY_WARNING_MSG, SEARCH_FOR_LABEL_ACTION and SEARCH_TITLE_BORDER are
		/// independent of FIND_DIALOG_ entries and LOOK_IN_TITLE_BORDER.
		/// </summary>
		public static readonly System.String SEARCH_FIELD_EMPTY_WARNING_MSG = "SEARCH_FIELD_EMPTY_WARNING_MSG";
		public static readonly System.String SEARCH_FOR_LABEL_ACTION = "SEARCH_FOR_LABEL_ACTION";
		public static readonly System.String SEARCH_TITLE_BORDER = "SEARCH_TITLE_BORDER";
		public static readonly System.String SECONDARY_MAIL_RECIPIENTS_DIALOG_TITLE = "SECONDARY_MAIL_RECIPIENTS_DIALOG_TITLE";
		/// <summary>
		/// Twelve fields begin SELECT_, and their second words (BY_LABEL, DATE, FLOATING, FOLDER,
		/// LABEL, PROCESS_ITEM, QUERY, REVISION_LABEL, VERSION) set the order.
		/// SELECT_LABEL_DIALOG_TITLE and VIEW_LABEL_DIALOG_TITLE are separate strings.
		/// </summary>
		public static readonly System.String SELECT_BY_LABEL_DIALOG_REVISION_LABELS_CHECKBOX_ACTION = "SELECT_BY_LABEL_DIALOG_REVISION_LABELS_CHECKBOX_ACTION";
		public static readonly System.String SELECT_BY_LABEL_DIALOG_VIEW_LABELS_CHECKBOX_ACTION = "SELECT_BY_LABEL_DIALOG_VIEW_LABELS_CHECKBOX_ACTION";
		public static readonly System.String SELECT_DATE_DIALOG_TITLE = "SELECT_DATE_DIALOG_TITLE";
		public static readonly System.String SELECT_FLOATING_OPTION_NOTE = "SELECT_FLOATING_OPTION_NOTE";
		public static readonly System.String SELECT_FOLDER_AUTOMATICALLY_NOTE = "SELECT_FOLDER_AUTOMATICALLY_NOTE";
		public static readonly System.String SELECT_LABEL_DIALOG_TITLE = "SELECT_LABEL_DIALOG_TITLE";
		public static readonly System.String SELECT_PROCESS_ITEM_TITLE = "SELECT_PROCESS_ITEM_TITLE";
		public static readonly System.String SELECT_PROCESS_ITEM_WARNING_MESSAGE = "SELECT_PROCESS_ITEM_WARNING_MESSAGE";
		public static readonly System.String SELECT_QUERY_DIALOG_TITLE = "SELECT_QUERY_DIALOG_TITLE";
		public static readonly System.String SELECT_QUERY_ERROR_MSG = "SELECT_QUERY_ERROR_MSG";
		public static readonly System.String SELECT_REVISION_LABEL_CLONE_ERROR_MSG = "SELECT_REVISION_LABEL_CLONE_ERROR_MSG";
		public static readonly System.String SELECT_VERSION_DIALOG_TITLE = "SELECT_VERSION_DIALOG_TITLE";
		/// <summary>
		/// SELECTED_SERVER_UNAVAILABLE_ERROR_MSG follows the entire SELECT_ run because SELECT_
		/// sorts ahead of SELECTE.
		/// </summary>
		public static readonly System.String SELECTED_SERVER_UNAVAILABLE_ERROR_MSG = "SELECTED_SERVER_UNAVAILABLE_ERROR_MSG";
		public static readonly System.String SEND_MAIL_ADD_TEXT_LABEL_ACTION = "SEND_MAIL_ADD_TEXT_LABEL_ACTION";
		public static readonly System.String SEND_MAIL_SUBJECT_LABEL_ACTION = "SEND_MAIL_SUBJECT_LABEL_ACTION";
		/// <summary>
		/// The four SERVER_ entries mix a label ending (ADDRESS_, DESCRIPTION_), a bare name
		/// (SERVER_COMPRESSION) and a DLG-style button. Each holds only its own name.
		/// </summary>
		public static readonly System.String SERVER_ADDRESS_LABEL_ACTION = "SERVER_ADDRESS_LABEL_ACTION";
		public static readonly System.String SERVER_COMPRESSION = "SERVER_COMPRESSION";
		public static readonly System.String SERVER_DESCRIPTION_LABEL_ACTION = "SERVER_DESCRIPTION_LABEL_ACTION";
		public static readonly System.String SERVER_PROP_DLG_MPX_PROFILES_BUTTON_ACTION = "SERVER_PROP_DLG_MPX_PROFILES_BUTTON_ACTION";
		
		public static readonly System.String SHARE_LINK_ACTIVE_NOTE = "SHARE_LINK_ACTIVE_NOTE";
		public static readonly System.String SHOW_CHECKOUT_STATS_CHECKBOX = "SHOW_CHECKOUT_STATS_CHECKBOX";
		public static readonly System.String SHOW_FIELDS_DIALOG_TITLE = "SHOW_FIELDS_DIALOG_TITLE";
		public static readonly System.String SIMPLE_EDITOR_FILE_ENCODING_MSG = "SIMPLE_EDITOR_FILE_ENCODING_MSG";
		public static readonly System.String SOLUTION_TAB_NAME = "SOLUTION_TAB_NAME";
		/// <summary>
		/// Sorting names are split into seven SORT_AND_GROUP_ entries, SORT_NONE_OPTION and four
		/// SORT_OPTIONS_ entries. SORT_AND_GROUP_SORT_OPTIONS_BUTTON_ACTION is distinct from
		/// SORT_OPTIONS_DIALOG_TITLE, although both contain SORT_OPTIONS.
		/// </summary>
		public static readonly System.String SORT_AND_GROUP_ADVANCED_FIELDS_CHECKBOX_ACTION = "SORT_AND_GROUP_ADVANCED_FIELDS_CHECKBOX_ACTION";
		public static readonly System.String SORT_AND_GROUP_ASCENDING_RADIO_ACTION = "SORT_AND_GROUP_ASCENDING_RADIO_ACTION";
		public static readonly System.String SORT_AND_GROUP_CLEAR_ALL_BUTTON_ACTION = "SORT_AND_GROUP_CLEAR_ALL_BUTTON_ACTION";
		public static readonly System.String SORT_AND_GROUP_DESCENDING_RADIO_ACTION = "SORT_AND_GROUP_DESCENDING_RADIO_ACTION";
		public static readonly System.String SORT_AND_GROUP_DIALOG_TITLE = "SORT_AND_GROUP_DIALOG_TITLE";
		public static readonly System.String SORT_AND_GROUP_GROUP_BY_CHECKBOX_ACTION = "SORT_AND_GROUP_GROUP_BY_CHECKBOX_ACTION";
		public static readonly System.String SORT_AND_GROUP_SORT_OPTIONS_BUTTON_ACTION = "SORT_AND_GROUP_SORT_OPTIONS_BUTTON_ACTION";
		public static readonly System.String SORT_NONE_OPTION = "SORT_NONE_OPTION";
		public static readonly System.String SORT_OPTIONS_AS_TEXT_RADIO_ACTION = "SORT_OPTIONS_AS_TEXT_RADIO_ACTION";
		public static readonly System.String SORT_OPTIONS_CASE_SENSITIVE_CHECKBOX_ACTION = "SORT_OPTIONS_CASE_SENSITIVE_CHECKBOX_ACTION";
		public static readonly System.String SORT_OPTIONS_DIALOG_TITLE = "SORT_OPTIONS_DIALOG_TITLE";
		public static readonly System.String SORT_OPTIONS_INTERNAL_KEY_RADIO_ACTION = "SORT_OPTIONS_INTERNAL_KEY_RADIO_ACTION";
		public static readonly System.String SOURCE_ITEM_TITLE_BORDER = "SOURCE_ITEM_TITLE_BORDER";
		public static readonly System.String SPECIFY_LABEL_TO_FREEZE_NOTE = "SPECIFY_LABEL_TO_FREEZE_NOTE";
		/// <summary>
		/// STARTEAM_FOLDER_TREE_LABEL_ACTION and STARTEAM_FOLDER_TREE_NOTE share a stem.
		/// STARTEAM_MPX_SERVER_TAB_NAME belongs with the MPX_ names by wording but sorts here.
		/// </summary>
		public static readonly System.String STARTEAM_FOLDER_TREE_LABEL_ACTION = "STARTEAM_FOLDER_TREE_LABEL_ACTION";
		public static readonly System.String STARTEAM_FOLDER_TREE_NOTE = "STARTEAM_FOLDER_TREE_NOTE";
		public static readonly System.String STARTEAM_MPX_SERVER_TAB_NAME = "STARTEAM_MPX_SERVER_TAB_NAME";
		public static readonly System.String STARTING_AT_TITLE_BORDER = "STARTING_AT_TITLE_BORDER";
		public static readonly System.String STORAGE_OPTIONS_TITLE_BORDER = "STORAGE_OPTIONS_TITLE_BORDER";
		public static readonly System.String SUBMIT_BUG_REPORT_TITLE = "SUBMIT_BUG_REPORT_TITLE";
		public static readonly System.String SYNOPSIS_TAB_NAME = "SYNOPSIS_TAB_NAME";
		public static readonly System.String SYSTEM_TRAY_NOTIFICATION_TITLE_BORDER = "SYSTEM_TRAY_NOTIFICATION_TITLE_BORDER";
		/// <summary>
		/// The TASK_ run is the longest with a single first word, 35 fields. It holds sub-runs of
		/// seven TASK_PROJECT_PLAN_, nine TASK_TIME_ and three TASK_WORK_ entries, and
		/// DEPENDENCIES_ radio entries for PREDECESSOR and SUCCESSOR.
		/// </summary>
		public static readonly System.String TASK_DEPENDENCIES_PREDECESSOR_RADIO_ACTION = "TASK_DEPENDENCIES_PREDECESSOR_RADIO_ACTION";
		public static readonly System.String TASK_DEPENDENCIES_SUCCESSOR_RADIO_ACTION = "TASK_DEPENDENCIES_SUCCESSOR_RADIO_ACTION";
		public static readonly System.String TASK_DISPLAY_NAME_LOWER_CASE = "TASK_DISPLAY_NAME_LOWER_CASE";
		public static readonly System.String TASK_DURATION_LABEL_ACTION = "TASK_DURATION_LABEL_ACTION";
		public static readonly System.String TASK_MILESTONE_CHECKBOX_ACTION = "TASK_MILESTONE_CHECKBOX_ACTION";
		public static readonly System.String TASK_NAME_LABEL_ACTION = "TASK_NAME_LABEL_ACTION";
		public static readonly System.String TASK_NEEDS_ATTENTION_CHECKBOX_ACTION = "TASK_NEEDS_ATTENTION_CHECKBOX_ACTION";
		public static readonly System.String TASK_NOTES_LABEL_ACTION = "TASK_NOTES_LABEL_ACTION";
		public static readonly System.String TASK_PERCENT_COMPLETE_LABEL_ACTION = "TASK_PERCENT_COMPLETE_LABEL_ACTION";
		public static readonly System.String TASK_PRIORITY_LABEL_ACTION = "TASK_PRIORITY_LABEL_ACTION";
		/// <summary>
		/// The TASK_PROJECT_PLAN_ entries differ from PROJECT_PLAN_TAB_NAME and
		/// PROJECT_PLAN_TITLE_BORDER under P. TASK_PROJECT_PLAN_TASK_TYPE_LABEL_ACTION and
		/// TASK_PROJECT_PLAN_TYPE_LABEL_ACTION differ only by TASK_.
		/// </summary>
		public static readonly System.String TASK_PROJECT_PLAN_DATE_LABEL_ACTION = "TASK_PROJECT_PLAN_DATE_LABEL_ACTION";
		public static readonly System.String TASK_PROJECT_PLAN_LAST_UPDATED_LABEL_ACTION = "TASK_PROJECT_PLAN_LAST_UPDATED_LABEL_ACTION";
		public static readonly System.String TASK_PROJECT_PLAN_REPLICATED_CHECKBOX_ACTION = "TASK_PROJECT_PLAN_REPLICATED_CHECKBOX_ACTION";
		public static readonly System.String TASK_PROJECT_PLAN_TASK_TYPE_LABEL_ACTION = "TASK_PROJECT_PLAN_TASK_TYPE_LABEL_ACTION";
		public static readonly System.String TASK_PROJECT_PLAN_TYPE_LABEL_ACTION = "TASK_PROJECT_PLAN_TYPE_LABEL_ACTION";
		public static readonly System.String TASK_PROJECT_PLAN_UNIQUE_ID_LABEL_ACTION = "TASK_PROJECT_PLAN_UNIQUE_ID_LABEL_ACTION";
		public static readonly System.String TASK_PROJECT_PLAN_WBS_CODE_LABEL_ACTION = "TASK_PROJECT_PLAN_WBS_CODE_LABEL_ACTION";
		public static readonly System.String TASK_RESOURCE_ASSIGNMENTS_LABEL_ACTION = "TASK_RESOURCE_ASSIGNMENTS_LABEL_ACTION";
		public static readonly System.String TASK_RESPONSIBILITY_LABEL_ACTION = "TASK_RESPONSIBILITY_LABEL_ACTION";
		public static readonly System.String TASK_STATUS_LABEL_ACTION = "TASK_STATUS_LABEL_ACTION";
		public static readonly System.String TASK_SUBTASK_OF_LABEL_ACTION = "TASK_SUBTASK_OF_LABEL_ACTION";
		public static readonly System.String TASK_TAB_NAME = "TASK_TAB_NAME";
		/// <summary>
		/// TASK_TIME_ holds ACTUAL_, plain and VARIANCE_ forms for FINISH, START and WORK. The sort
		/// groups them by the ACTUAL/plain/VARIANCE word, not by FINISH/START/WORK, so the three
		/// WORK entries are far apart.
		/// </summary>
		public static readonly System.String TASK_TIME_ACTUAL_FINISH_LABEL_ACTION = "TASK_TIME_ACTUAL_FINISH_LABEL_ACTION";
		public static readonly System.String TASK_TIME_ACTUAL_START_LABEL_ACTION = "TASK_TIME_ACTUAL_START_LABEL_ACTION";
		public static readonly System.String TASK_TIME_ACTUAL_WORK_LABEL_ACTION = "TASK_TIME_ACTUAL_WORK_LABEL_ACTION";
		public static readonly System.String TASK_TIME_FINISH_LABEL_ACTION = "TASK_TIME_FINISH_LABEL_ACTION";
		public static readonly System.String TASK_TIME_START_LABEL_ACTION = "TASK_TIME_START_LABEL_ACTION";
		public static readonly System.String TASK_TIME_VARIANCE_FINISH_LABEL_ACTION = "TASK_TIME_VARIANCE_FINISH_LABEL_ACTION";
		public static readonly System.String TASK_TIME_VARIANCE_START_LABEL_ACTION = "TASK_TIME_VARIANCE_START_LABEL_ACTION";
		public static readonly System.String TASK_TIME_VARIANCE_WORK_LABEL_ACTION = "TASK_TIME_VARIANCE_WORK_LABEL_ACTION";
		public static readonly System.String TASK_TIME_WORK_LABELACTION = "TASK_TIME_WORK_LABELACTION";
		public static readonly System.String TASK_TOTAL_ACTUAL_WORK_LABEL_ACTION = "TASK_TOTAL_ACTUAL_WORK_LABEL_ACTION";
		/// <summary>
		/// The three TASK_WORK_ buttons are ADD, DELETE and EDIT. The WORK_RECORD_ labels,
		/// DELETE_WORK_RECORD_CONFIRM_MSG and the two ENTER_*WORK_HOURS_ERROR_MSG entries share the
		/// word WORK but are separate strings.
		/// </summary>
		public static readonly System.String TASK_WORK_ADD_BUTTON_ACTION = "TASK_WORK_ADD_BUTTON_ACTION";
		public static readonly System.String TASK_WORK_DELETE_BUTTON_ACTION = "TASK_WORK_DELETE_BUTTON_ACTION";
		public static readonly System.String TASK_WORK_EDIT_BUTTON_ACTION = "TASK_WORK_EDIT_BUTTON_ACTION";
		public static readonly System.String TEST_COMMAND_TITLE_BORDER = "TEST_COMMAND_TITLE_BORDER";
		public static readonly System.String THEN_BY_TITLE_BORDER = "THEN_BY_TITLE_BORDER";
		public static readonly System.String TIME_TAB_NAME = "TIME_TAB_NAME";
		public static readonly System.String TO_LOCATION_TITLE_BORDER = "TO_LOCATION_TITLE_BORDER";
		/// <summary>
		/// The 11 TOPIC_ entries include TOPIC_OPTIONS_PRIORITY_LABEL_ACTION and
		/// TOPIC_OPTIONS_STATUS_LABEL_ACTION. These differ from REQUIREMENT_PRIORITY_,
		/// REQUIREMENT_STATUS_, TASK_PRIORITY_ and TASK_STATUS_ labels.
		/// </summary>
		public static readonly System.String TOPIC_ATTACHMENTS_LABEL_ACTION = "TOPIC_ATTACHMENTS_LABEL_ACTION";
		public static readonly System.String TOPIC_CONTENT_LABEL_ACTION = "TOPIC_CONTENT_LABEL_ACTION";
		public static readonly System.String TOPIC_CREATED_BY_LABEL_ACTION = "TOPIC_CREATED_BY_LABEL_ACTION";
		public static readonly System.String TOPIC_CREATED_ON_LABEL_ACTION = "TOPIC_CREATED_ON_LABEL_ACTION";
		public static readonly System.String TOPIC_DISPLAY_NAME_LOWER_CASE = "TOPIC_DISPLAY_NAME_LOWER_CASE";
		public static readonly System.String TOPIC_MODIFIED_BY_LABEL_ACTION = "TOPIC_MODIFIED_BY_LABEL_ACTION";
		public static readonly System.String TOPIC_MODIFIED_ON_LABEL_ACTION = "TOPIC_MODIFIED_ON_LABEL_ACTION";
		public static readonly System.String TOPIC_OPTIONS_PRIORITY_LABEL_ACTION = "TOPIC_OPTIONS_PRIORITY_LABEL_ACTION";
		public static readonly System.String TOPIC_OPTIONS_STATUS_LABEL_ACTION = "TOPIC_OPTIONS_STATUS_LABEL_ACTION";
		public static readonly System.String TOPIC_TAB_NAME = "TOPIC_TAB_NAME";
		public static readonly System.String TOPIC_TITLE_LABEL_ACTION = "TOPIC_TITLE_LABEL_ACTION";
		public static readonly System.String UNABLE_TO_RETRIEVE_MPX_PROFILES_ERROR_MSG = "UNABLE_TO_RETRIEVE_MPX_PROFILES_ERROR_MSG";
		public static readonly System.String UNKNOWN_FOLDER_STRING = "UNKNOWN_FOLDER_STRING";
		public static readonly System.String USE_ALTERNATE_APP_TITLE_BORDER = "USE_ALTERNATE_APP_TITLE_BORDER";
		/// <summary>
		/// USER_LIST_PICKER_ADD/REMOVE_BUTTON_ACTION and
		/// USER_PICKER_AVAILABLE/SELECTED_USERS_LABEL_ACTION are apart from the CUSTOM_USER_LIST_
		/// entries under C. USER_NAME_REQUIRED_WARNING_MSG falls between them alphabetically.
		/// </summary>
		public static readonly System.String USER_LIST_PICKER_ADD_BUTTON_ACTION = "USER_LIST_PICKER_ADD_BUTTON_ACTION";
		public static readonly System.String USER_LIST_PICKER_REMOVE_BUTTON_ACTION = "USER_LIST_PICKER_REMOVE_BUTTON_ACTION";
		public static readonly System.String USER_NAME_REQUIRED_WARNING_MSG = "USER_NAME_REQUIRED_WARNING_MSG";
		public static readonly System.String USER_PICKER_AVAILABLE_USERS_LABEL_ACTION = "USER_PICKER_AVAILABLE_USERS_LABEL_ACTION";
		public static readonly System.String USER_PICKER_SELECTED_USERS_LABEL_ACTION = "USER_PICKER_SELECTED_USERS_LABEL_ACTION";
		public static readonly System.String VARIANCE_TITLE_BORDER = "VARIANCE_TITLE_BORDER";
		public static readonly System.String VAULT_II_ARCHIVE_MSG = "VAULT_II_ARCHIVE_MSG";
		public static readonly System.String VAULT_II_LONG_ARCHIVE_MSG = "VAULT_II_LONG_ARCHIVE_MSG";
		/// <summary>
		/// The six VIEW_CONFIG_ entries are four radio entries (CONFIGURATION_AS_OF,
		/// CURRENT_CONFIGURATION, LABELED_CONFIGURATION, PROMOTION_STATE_CONFIG) and two bare
		/// names, DATE and TIME. The sort interleaves the bare names with the radio entries.
		/// </summary>
		public static readonly System.String VIEW_CONFIG_CONFIGURATION_AS_OF_RADIO_ACTION = "VIEW_CONFIG_CONFIGURATION_AS_OF_RADIO_ACTION";
		public static readonly System.String VIEW_CONFIG_CURRENT_CONFIGURATION_RADIO_ACTION = "VIEW_CONFIG_CURRENT_CONFIGURATION_RADIO_ACTION";
		public static readonly System.String VIEW_CONFIG_DATE = "VIEW_CONFIG_DATE";
		public static readonly System.String VIEW_CONFIG_LABELED_CONFIGURATION_RADIO_ACTION = "VIEW_CONFIG_LABELED_CONFIGURATION_RADIO_ACTION";
		public static readonly System.String VIEW_CONFIG_PROMOTION_STATE_CONFIG_RADIO_ACTION = "VIEW_CONFIG_PROMOTION_STATE_CONFIG_RADIO_ACTION";
		public static readonly System.String VIEW_CONFIG_TIME = "VIEW_CONFIG_TIME";
		/// <summary>
		/// VIEW_LABEL_DIALOG_TITLE and VIEW_LABELS_DIALOG_TITLE differ by a single S. They are two
		/// strings, and the six VIEW_LABELS_DIALOG_ entries sit between them and VIEW_TAB_NAME.
		/// </summary>
		public static readonly System.String VIEW_LABEL_DIALOG_TITLE = "VIEW_LABEL_DIALOG_TITLE";
		public static readonly System.String VIEW_LABELS_DIALOG_DELETE_BUTTON_ACTION = "VIEW_LABELS_DIALOG_DELETE_BUTTON_ACTION";
		public static readonly System.String VIEW_LABELS_DIALOG_FREEZE_BUTTON_ACTION = "VIEW_LABELS_DIALOG_FREEZE_BUTTON_ACTION";
		public static readonly System.String VIEW_LABELS_DIALOG_NEW_BUTTON_ACTION = "VIEW_LABELS_DIALOG_NEW_BUTTON_ACTION";
		public static readonly System.String VIEW_LABELS_DIALOG_PROPERTIES_BUTTON_ACTION = "VIEW_LABELS_DIALOG_PROPERTIES_BUTTON_ACTION";
		public static readonly System.String VIEW_LABELS_DIALOG_TITLE = "VIEW_LABELS_DIALOG_TITLE";
		public static readonly System.String VIEW_LABELS_DIALOG_UNFREEZE_BUTTON_ACTION = "VIEW_LABELS_DIALOG_UNFREEZE_BUTTON_ACTION";
		public static readonly System.String VIEW_TAB_NAME = "VIEW_TAB_NAME";
		public static readonly System.String WELCOME_TO_FOLDER_WIZARD_NOTE = "WELCOME_TO_FOLDER_WIZARD_NOTE";
		/// <summary>
		/// The seven WORK_RECORD_ labels and WORK_RECORD_DIALOG_TITLE precede
		/// WORK_RECORDS_TITLE_BORDER because WORK_RECORD_ sorts ahead of WORK_RECORDS.
		/// </summary>
		public static readonly System.String WORK_RECORD_COMMENTS_LABEL_ACTION = "WORK_RECORD_COMMENTS_LABEL_ACTION";
		public static readonly System.String WORK_RECORD_DATE_LABEL_ACTION = "WORK_RECORD_DATE_LABEL_ACTION";
		public static readonly System.String WORK_RECORD_DIALOG_TITLE = "WORK_RECORD_DIALOG_TITLE";
		public static readonly System.String WORK_RECORD_HOURS_LABEL_ACTION = "WORK_RECORD_HOURS_LABEL_ACTION";
		public static readonly System.String WORK_RECORD_REMAINING_WORK_LABEL_ACTION = "WORK_RECORD_REMAINING_WORK_LABEL_ACTION";
		public static readonly System.String WORK_RECORD_USER_NAME_LABEL_ACTION = "WORK_RECORD_USER_NAME_LABEL_ACTION";
		public static readonly System.String WORK_RECORD_WORK_LABEL_ACTION = "WORK_RECORD_WORK_LABEL_ACTION";
		public static readonly System.String WORK_RECORDS_TITLE_BORDER = "WORK_RECORDS_TITLE_BORDER";
		public static readonly System.String WORK_TAB_NAME = "WORK_TAB_NAME";
		/// <summary>
		/// The six WORKING_FILE_ entries end with WORKING_FILE_TIME_STAMP_LABEL_ACTION.
		/// WORKING_FILE_TAB_NAME sits among them because TAB precedes TIME.
		/// </summary>
		public static readonly System.String WORKING_FILE_EXECUTABLE_LABEL_ACTION = "WORKING_FILE_EXECUTABLE_LABEL_ACTION";
		public static readonly System.String WORKING_FILE_EXISTS_LABEL_ACTION = "WORKING_FILE_EXISTS_LABEL_ACTION";
		public static readonly System.String WORKING_FILE_PATH_LABEL_ACTION = "WORKING_FILE_PATH_LABEL_ACTION";
		public static readonly System.String WORKING_FILE_SIZE_LABEL_ACTION = "WORKING_FILE_SIZE_LABEL_ACTION";
		public static readonly System.String WORKING_FILE_TAB_NAME = "WORKING_FILE_TAB_NAME";
		public static readonly System.String WORKING_FILE_TIME_STAMP_LABEL_ACTION = "WORKING_FILE_TIME_STAMP_LABEL_ACTION";
		/// <summary>
		/// The eight WORKING_FOLDER_ entries pair ALTERNATE and DEFAULT radios with matching
		/// BROWSE_ALTERNATE and BROWSE_DEFAULT buttons, but the sort keeps each pair apart.
		/// </summary>
		public static readonly System.String WORKING_FOLDER_ALTERNATE_RADIO_ACTION = "WORKING_FOLDER_ALTERNATE_RADIO_ACTION";
		public static readonly System.String WORKING_FOLDER_BROWSE_ALTERNATE_BUTTON_ACTION = "WORKING_FOLDER_BROWSE_ALTERNATE_BUTTON_ACTION";
		public static readonly System.String WORKING_FOLDER_BROWSE_DEFAULT_BUTTON_ACTION = "WORKING_FOLDER_BROWSE_DEFAULT_BUTTON_ACTION";
		public static readonly System.String WORKING_FOLDER_COMPLETE_PATH_LABEL_ACTION = "WORKING_FOLDER_COMPLETE_PATH_LABEL_ACTION";
		public static readonly System.String WORKING_FOLDER_DEFAULT_RADIO_ACTION = "WORKING_FOLDER_DEFAULT_RADIO_ACTION";
		public static readonly System.String WORKING_FOLDER_LABEL_ACTION = "WORKING_FOLDER_LABEL_ACTION";
		public static readonly System.String WORKING_FOLDER_NON_EXISTANT_NOTE = "WORKING_FOLDER_NON_EXISTANT_NOTE";
		public static readonly System.String WORKING_FOLDER_TITLE_BORDER = "WORKING_FOLDER_TITLE_BORDER";
		/// <summary>
		/// The 14 WORKSPACE_ entries are mostly checkboxes. They also include
		/// WORKSPACE_MINUTES_LABEL_ACTION, WORKSPACE_REPORT_OUTPUT_PATH_LABEL_ACTION,
		/// WORKSPACE_TAB_NAME and WORKSPACE_BROWSE_LOG_PATH_BUTTON_ACTION.
		/// </summary>
		public static readonly System.String WORKSPACE_AUTOMATIC_REFRESH_CHECKBOX_ACTION = "WORKSPACE_AUTOMATIC_REFRESH_CHECKBOX_ACTION";
		public static readonly System.String WORKSPACE_BROWSE_LOG_PATH_BUTTON_ACTION = "WORKSPACE_BROWSE_LOG_PATH_BUTTON_ACTION";
		public static readonly System.String WORKSPACE_DELETE_CHECKBOX_ACTION = "WORKSPACE_DELETE_CHECKBOX_ACTION";
		public static readonly System.String WORKSPACE_MAINTAIN_GROUP_STATE_CHECKBOX_ACTION = "WORKSPACE_MAINTAIN_GROUP_STATE_CHECKBOX_ACTION";
		public static readonly System.String WORKSPACE_MINUTES_LABEL_ACTION = "WORKSPACE_MINUTES_LABEL_ACTION";
		public static readonly System.String WORKSPACE_MOVE_SHARE_CHECKBOX_ACTION = "WORKSPACE_MOVE_SHARE_CHECKBOX_ACTION";
		public static readonly System.String WORKSPACE_REPORT_OUTPUT_PATH_LABEL_ACTION = "WORKSPACE_REPORT_OUTPUT_PATH_LABEL_ACTION";
		public static readonly System.String WORKSPACE_RESET_SCOPE_CHECKBOX_ACTION = "WORKSPACE_RESET_SCOPE_CHECKBOX_ACTION";
		public static readonly System.String WORKSPACE_RESTORE_FOLDER_SELECTION_CHECKBOX_ACTION = "WORKSPACE_RESTORE_FOLDER_SELECTION_CHECKBOX_ACTION";
		public static readonly System.String WORKSPACE_SHOW_TIMES_AS_UTC_CHECKBOX_ACTION = "WORKSPACE_SHOW_TIMES_AS_UTC_CHECKBOX_ACTION";
		public static readonly System.String WORKSPACE_STATUS_BAR_CHECKBOX_ACTION = "WORKSPACE_STATUS_BAR_CHECKBOX_ACTION";
		public static readonly System.String WORKSPACE_TAB_NAME = "WORKSPACE_TAB_NAME";
		public static readonly System.String WORKSPACE_TOOLBARS_CHECKBOX_ACTION = "WORKSPACE_TOOLBARS_CHECKBOX_ACTION";
		public static readonly System.String WORKSPACE_WARNINGS_CHECKBOX_ACTION = "WORKSPACE_WARNINGS_CHECKBOX_ACTION";
		public static readonly System.String WORKSTAITON_FILE_EOL_FOR_ADD_CHECKBOX_ACTION = "WORKSTAITON_FILE_EOL_FOR_ADD_CHECKBOX_ACTION";
		/// <summary>
		/// Twenty-nine WORKSTATION_FILE_ entries run to the end of this prefix. Comparison, editor
		/// and merge settings each appear as a BROWSE_ button, a _UTILITY_ or _EDITOR_ checkbox and
		/// an _OPTIONS_ label, and the sort scatters the three parts.
		/// </summary>
		public static readonly System.String WORKSTATION_FILE_ALWAYS_POP_UP_RADIO_ACTION = "WORKSTATION_FILE_ALWAYS_POP_UP_RADIO_ACTION";
		public static readonly System.String WORKSTATION_FILE_BROWSE_COMPARISON_BUTTON_ACTION = "WORKSTATION_FILE_BROWSE_COMPARISON_BUTTON_ACTION";
		public static readonly System.String WORKSTATION_FILE_BROWSE_EDITOR_BUTTON_ACTION = "WORKSTATION_FILE_BROWSE_EDITOR_BUTTON_ACTION";
		public static readonly System.String WORKSTATION_FILE_BROWSE_MERGE_BUTTON_ACTION = "WORKSTATION_FILE_BROWSE_MERGE_BUTTON_ACTION";
		public static readonly System.String WORKSTATION_FILE_BROWSE_SYNC_BUTTON_ACTION = "WORKSTATION_FILE_BROWSE_SYNC_BUTTON_ACTION";
		public static readonly System.String WORKSTATION_FILE_CENTRAL_RADIO_ACTION = "WORKSTATION_FILE_CENTRAL_RADIO_ACTION";
		public static readonly System.String WORKSTATION_FILE_CENTRAL_REPOSITORY_LOCATION_LABEL_ACTION = "WORKSTATION_FILE_CENTRAL_REPOSITORY_LOCATION_LABEL_ACTION";
		public static readonly System.String WORKSTATION_FILE_CLEAR_FILE_LOCKS_CHECKBOX_ACTION = "WORKSTATION_FILE_CLEAR_FILE_LOCKS_CHECKBOX_ACTION";
		public static readonly System.String WORKSTATION_FILE_COMPARISON_OPTIONS_LABEL_ACTION = "WORKSTATION_FILE_COMPARISON_OPTIONS_LABEL_ACTION";
		public static readonly System.String WORKSTATION_FILE_COMPARISON_UTILITY_CHECKBOX_ACTION = "WORKSTATION_FILE_COMPARISON_UTILITY_CHECKBOX_ACTION";
		public static readonly System.String WORKSTATION_FILE_DEFAULT_ENCODING_LABEL = "WORKSTATION_FILE_DEFAULT_ENCODING_LABEL";
		public static readonly System.String WORKSTATION_FILE_DEFAULT_LABEL_ACTION = "WORKSTATION_FILE_DEFAULT_LABEL_ACTION";
		public static readonly System.String WORKSTATION_FILE_DEFAULT_SYNC_BUTTON_ACTION = "WORKSTATION_FILE_DEFAULT_SYNC_BUTTON_ACTION";
		public static readonly System.String WORKSTATION_FILE_EDITOR_CHECKBOX_ACTION = "WORKSTATION_FILE_EDITOR_CHECKBOX_ACTION";
		public static readonly System.String WORKSTATION_FILE_EDITOR_OPTIONS_LABEL_ACTION = "WORKSTATION_FILE_EDITOR_OPTIONS_LABEL_ACTION";
		public static readonly System.String WORKSTATION_FILE_EOL_FOR_CHECKOUT_CHECKBOX_ACTION = "WORKSTATION_FILE_EOL_FOR_CHECKOUT_CHECKBOX_ACTION";
		public static readonly System.String WORKSTATION_FILE_EOL_MAC_RADIO_ACTION = "WORKSTATION_FILE_EOL_MAC_RADIO_ACTION";
		public static readonly System.String WORKSTATION_FILE_EOL_UNIX_RADIO_ACTION = "WORKSTATION_FILE_EOL_UNIX_RADIO_ACTION";
		public static readonly System.String WORKSTATION_FILE_EOL_WINDOWS_RADIO_ACTION = "WORKSTATION_FILE_EOL_WINDOWS_RADIO_ACTION";
		public static readonly System.String WORKSTATION_FILE_EXCLUSIVELY_LOCK_FILES_CHECKBOX_ACTION = "WORKSTATION_FILE_EXCLUSIVELY_LOCK_FILES_CHECKBOX_ACTION";
		public static readonly System.String WORKSTATION_FILE_MARK_READONLY_CHECKBOX_ACTION = "WORKSTATION_FILE_MARK_READONLY_CHECKBOX_ACTION";
		public static readonly System.String WORKSTATION_FILE_MERGE_OPTIONS_LABEL_ACTION = "WORKSTATION_FILE_MERGE_OPTIONS_LABEL_ACTION";
		public static readonly System.String WORKSTATION_FILE_MERGE_UTILITY_CHECKBOX_ACTION = "WORKSTATION_FILE_MERGE_UTILITY_CHECKBOX_ACTION";
		public static readonly System.String WORKSTATION_FILE_OPTIMIZE_FOR_SLOW_CHECKBOX_ACTION = "WORKSTATION_FILE_OPTIMIZE_FOR_SLOW_CHECKBOX_ACTION";
		public static readonly System.String WORKSTATION_FILE_PER_FOLDER_RADIO_ACTION = "WORKSTATION_FILE_PER_FOLDER_RADIO_ACTION";
		public static readonly System.String WORKSTATION_FILE_POP_UP_MERGE_RADIO_ACTION = "WORKSTATION_FILE_POP_UP_MERGE_RADIO_ACTION";
		public static readonly System.String WORKSTATION_FILE_PURGE_BUTTON_ACTION = "WORKSTATION_FILE_PURGE_BUTTON_ACTION";
		public static readonly System.String WORKSTATION_FILE_USE_LAST_MODIFICATION_CHECKBOX_ACTION = "WORKSTATION_FILE_USE_LAST_MODIFICATION_CHECKBOX_ACTION";
		public static readonly System.String WORKSTATION_FILE_USE_NON_EXCLUSIVE_LOCKS_CHECKBOX_ACTION = "WORKSTATION_FILE_USE_NON_EXCLUSIVE_LOCKS_CHECKBOX_ACTION";
		/// <summary>
		/// The five WORKSTATION_ITEM_ entries end in _CHECK or _LABEL rather than _CHECKBOX_ACTION
		/// or _LABEL_ACTION. Searches keyed on the longer endings skip them.
		/// </summary>
		public static readonly System.String WORKSTATION_ITEM_CLEAR_LOCKS_CHECK = "WORKSTATION_ITEM_CLEAR_LOCKS_CHECK";
		public static readonly System.String WORKSTATION_ITEM_EXCLUSIVE_LOCK_CHECK = "WORKSTATION_ITEM_EXCLUSIVE_LOCK_CHECK";
		public static readonly System.String WORKSTATION_ITEM_SYSTEM_NOTIFICATION_CHECK = "WORKSTATION_ITEM_SYSTEM_NOTIFICATION_CHECK";
		public static readonly System.String WORKSTATION_ITEM_SYSTEM_TRAY_ICON_LABEL = "WORKSTATION_ITEM_SYSTEM_TRAY_ICON_LABEL";
		public static readonly System.String WORKSTATION_ITEM_SYSTEM_TRAY_INTERVAL_LABEL = "WORKSTATION_ITEM_SYSTEM_TRAY_INTERVAL_LABEL";
		
				
		/// <summary>
		/// MemberwiseClone is declared public virtual with the same signature as Object's
		/// protected, non-virtual one, so it hides that method rather than overriding it. Calls
		/// through a ResIDs-typed reference reach this version, and subclasses may override it. The
		/// thrown-exceptions attribute records CloneNotSupportedException as metadata only; C# has
		/// no checked exceptions, so callers are not required to catch it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227076)][com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object  MemberwiseClone()
		{
			// The return value of ObjectImpl.clone is discarded, so this call adds nothing to the
			// result. If it throws, the next line never runs and no copy is made.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// Object.MemberwiseClone makes a shallow copy with the runtime type of this. ResIDs
			// declares no instance fields, so for a plain ResIDs r the copy is a new object with
			// no data: ReferenceEquals(r, r.MemberwiseClone()) is false. Every ResIDs.NAME value
			// is unaffected, because static fields are not part of any instance.
			return base.MemberwiseClone();
		}
		
		/// <summary>
		/// This overrides Object.ToString, so string conversion of a ResIDs instance comes here.
		/// That includes concatenation with a string and string interpolation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String  ToString()
		{
			// The text comes entirely from ObjectImpl.jloToString applied to this instance. No
			// field of this class is passed in, so the result does not depend on any of the static
			// strings above.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
