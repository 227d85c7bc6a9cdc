/*
 * Holds a table of public static string fields that start out null, and fills them in one
 * reflection pass when the type is first used, so each field then holds exactly the text of its
 * own identifier. No method here uses the texts; other code reads a field and gets whatever it
 * holds at that moment. The type has an explicit static constructor, so the fill runs before the
 * first read, write or construction that touches the type. Instances have no state of their own:
 * the public constructor is empty, and the cloning and text overrides pass the instance to helpers
 * in the com.ms.vjsharp.lang namespace.
 */
using System;
namespace com.quavavio.starteam.commandline
{
    
    
    /// <summary>
    /// Every field below is a public static string with no initializer; the static constructor
    /// sets each one to its own name. The fields are not readonly, so any code can reassign them,
    /// and a lookup returns whatever was stored last.
    /// </summary>
    public class ResIDs
    {
        // The key texts are lost: each key is its field's name.
        static ResIDs()
        {
            // Public | Static without FlattenHierarchy returns only the public static fields
            // declared on ResIDs itself. Their order is not fixed, but that does not matter
            // because each field is handled on its own. The type test skips non-string fields. The
            // null test keeps any string that already has a value: static field initializers run
            // before this body, so a new field declared as public static System.String X = "Y"
            // keeps "Y", while one with no initializer becomes "X". Calling GetValue and SetValue
            // here does not restart initialization, because the runtime treats the type as already
            // initializing on this thread.
            foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                if (field.FieldType == typeof(string) && field.GetValue(null) == null)
                    field.SetValue(null, field.Name);
        }

        /// <summary>
        /// Any read or write of this field, or of any other field here, first runs the static
        /// constructor, because the type is initialized at first use. So even the very first read
        /// of ADD_FILE_ACTIVE_PROCESS_NOT_SET returns that text and never null.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_ACTIVE_PROCESS_NOT_SET;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_BAD_PROCESS_ITEM_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_BAD_PROCESS_ITEM_STATE;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_COMMENT;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_DESCRIPTION;
        
        /// <summary>
        /// The stored text follows the identifier character for character, including the repeated
        /// FILE, so this field reads back as ADD_FILE_FILE_ADDED_MSG. Renaming any field therefore
        /// also changes the string that every caller receives from it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_FILE_ADDED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_FILE_IN_PROJECT_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_FOLDER_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_LABEL_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_PROCESS_ITEM_LINKED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_PROCESS_ITEM_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_PROCESS_ITEM_NOT_SPECIFIED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_PROCESS_ITEM_UPDATED;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_READ_ONLY_SET_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FILE_READ_WRITE_SET_MSG;
        
        /// <summary>
        /// No two fields can share an identifier, so right after the fill no two fields share a
        /// value. ADD_FOLDER_DESCRIPTION and ADD_PROJECT_DESCRIPTION differ in one word, and so
        /// they yield two different strings.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_FOLDER_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_PROJECT_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_VIEW_ADDED_VIEW_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_VIEW_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_VIEW_LABEL_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String ADD_VIEW_PROMOTION_STATE_NOT_FOUND_ERROR_MSG;
        
        /// <summary>
        /// An outside assignment such as ResIDs.APPLY_LABELS_DESCRIPTION = "x" also triggers the
        /// static constructor before it stores "x". The fill can therefore never overwrite such a
        /// write: from then on this field returns "x", and every other field still holds its own
        /// name.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String APPLY_LABELS_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String APPLY_LABELS_LABEL_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String APPLY_LABELS_LABEL_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String APPLY_LABELS_LABELED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String APPLY_LABELS_SKIPPED_MSG;
        
        /// <summary>
        /// The fill happens once per application domain. If BAD_EXCLUDE_FLAG_ERROR_MSG is later set
        /// back to null, it stays null, because nothing in the class runs the null check again.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String BAD_EXCLUDE_FLAG_ERROR_MSG;
        
        /// <summary>
        /// This field shares its tail with ADD_FILE_ACTIVE_PROCESS_NOT_SET, but its identifier
        /// differs, so its text differs too. Comparing CHECK_IN_ACTIVE_PROCESS_NOT_SET with
        /// ADD_FILE_ACTIVE_PROCESS_NOT_SET gives false until one of them is reassigned.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_ACTIVE_PROCESS_NOT_SET;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_BAD_PROCESS_ITEM_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_BAD_PROCESS_ITEM_STATE_ERROR_MSG;
        
        /// <summary>
        /// The runtime runs a type's static constructor at most once, and any other thread that
        /// touches the type waits until it finishes. So a thread that reads CHECK_IN_CHECKED_IN
        /// while the type is first being used gets the filled text rather than null.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_CHECKED_IN;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_COMMAND_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_FILE_LOCKED_BY_USER_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_FILE_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_FILE_STATUS_IS_MERGE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_FILE_STATUS_IS_OUT_OF_DATE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_FOLDER_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_LABEL_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_PROCESS_ITEM_LINKED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_PROCESS_ITEM_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_PROCESS_ITEM_NOT_SPECIFIED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_PROCESS_ITEM_UPDATED;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_READ_ONLY_SET_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_READ_WRITE_SET_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_REASON_FILE_IS_DIR_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_REASON_FILE_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_REASON_FILE_UNREADABLE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_SKIPPED;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_STATUS_IS_UNKNOWN_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_STATUS_PROMPT_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_IN_UNKNOWN;
        
        /// <summary>
        /// The stored text has no spaces and no placeholders. CHECK_OUT_CALL_INTERRUPTED_MSG reads
        /// back as exactly those 30 characters: 5 for CHECK, 3 for OUT, 4 for CALL, 11 for
        /// INTERRUPTED, 3 for MSG and 4 underscores.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_CALL_INTERRUPTED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_CHECKED_OUT_MERGE_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_CHECKED_OUT_MSG;
        
        /// <summary>
        /// Letter case is kept as declared, so the value is all upper case. A case-sensitive
        /// comparison against check_out_common_title is false, while an ordinal ignore-case
        /// comparison is true.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_COMMON_TITLE;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_ERROR_CALLING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_ERROR_PERFORMING_MERGE_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_FAILED_CONFIRM_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_FILE_STATUS_IS_MERGE_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_FILE_STATUS_IS_MODIFIED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_FILE_STATUS_IS_UNKNOWN_MSG;
        
        /// <summary>
        /// CHECK_OUT_HAS_MERGE_CONFLICTS and CHECK_OUT_MERGE_HAS_CONFLICTS use the same words in a
        /// different order, so they are two separate fields with two different texts. Swapping one
        /// for the other changes the string a caller gets.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_HAS_MERGE_CONFLICTS;
        
        /// <summary>
        /// CHECK_OUT_HAS_NO_MERGE_CONFLICTS and CHECK_OUT_NO_MERGE_CONFLICTS differ only by HAS_,
        /// so they are distinct fields with distinct values. An equality test between them is
        /// false.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_HAS_NO_MERGE_CONFLICTS;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_INVALID_SPEC_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_LABEL_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_LABEL_NOT_ASSOCIATED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_LOCAL_TITLE;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_MERGE_CONFLICTS_RESULT;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_MERGE_HAS_CONFLICTS;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_NO_MERGE_CONFLICTS;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_NO_MERGE_CONFLICTS_RESULT;
        
        /// <summary>
        /// The fill sets no length limit, because SetValue stores field.Name whole. This field's
        /// value is 57 characters long: 11 words adding up to 47 letters, plus 10 underscores.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_NO_REVISION_OF_FILE_EXISTS_AS_OF_DATE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_NOT_CHECKED_OUT_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_NOT_IN_VIEW_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_PARAMETER_HELP_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_PROMPT_SAVE_CHANGES_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_READ_ONLY_SET_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_READ_WRITE_SET_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_REVISION_DOES_NOT_EXIST_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_SKIPPED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_STATUS_PROMPT_MSG;
        
        /// <summary>
        /// CHECK_OUT_UNABLE_TO_CREATE_TEMP_FILE_ERROR_MSG and
        /// DIFF_UNABLE_TO_CREATE_TEMP_FILE_ERROR_MSG end the same way but have different prefixes.
        /// They therefore hold different texts, and changing one does not change the other.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_UNABLE_TO_CREATE_TEMP_FILE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CHECK_OUT_UNEXPECTED_SOURCE_SPEC_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CLIENT_STATUS_COMMAND_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CLIENT_STATUS_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CLIENT_STATUS_NO_STATUS_FOUND;
        
        /// <summary>
        /// The texts are plain strings, so string.IsNullOrEmpty(CLIENT_STATUS_STATUS_STORED) is
        /// false after the fill, because an identifier is never empty. It becomes true only if this
        /// field is later assigned null or an empty string.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CLIENT_STATUS_STATUS_STORED;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COLUMN_MASK_USAGE;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_FILES;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_INVALID_OPTION_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_MULTIPLE_OPTIONS_REQ_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_ONLY_ONE_OPTION_ALLOWED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_OPTION_MUST_BE_USED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_OPTION_OVERUSED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_OPTION_REQUIRED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_PARAMETERS_NOT_USED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_PARAMETERS_REQUIRED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_REQUIRES_ARG_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMAND_LINE_SPEC_UNKNOWN_OPTION_ERROR_MSG;
        
        /// <summary>
        /// The value is COMMON_COMAND_OK_RESPONSE, spelled exactly as the identifier with one M in
        /// COMAND, unlike the COMMON_COMMAND_ fields around it. A string spelled
        /// COMMON_COMMAND_OK_RESPONSE therefore compares unequal to this field's value.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMAND_OK_RESPONSE;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_AMBIGUOUS_SUBFOLDER_REFERENCE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_BAD_PORT_SPECIFIED_ERROR_MSG;
        
        /// <summary>
        /// COMMON_COMMAND_CANCEL_RESPONSE, COMMON_COMMAND_NO_RESPONSE and
        /// COMMON_COMMAND_YES_RESPONSE all hold different texts. String comparisons can tell the
        /// three apart unless one is reassigned to match another.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_CANCEL_RESPONSE;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_COMMAND_USAGE_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_COPYRIGHT_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_ENTER_USERNAME_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_ERROR_OCCURRED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_EXISTING_SUBFOLDERS_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_ILLEGAL_ENCODING_ERROR_MSG;
        
        /// <summary>
        /// COMMON_COMMAND_INVALID_COMMAND_LINE_SPEC_ERROR_MSG and
        /// COMMAND_LINE_SPEC_INVALID_OPTION_ERROR_MSG both mention the command line spec, but they
        /// have different identifiers. They are therefore independent values.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_INVALID_COMMAND_LINE_SPEC_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_INVALID_RESPONSE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_LABEL_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_LOCAL_SERVER_UNMATCHED_FILES_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_LOCAL_UNMATCHED_FILES_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_NO_PROJECT_NAME_SPECIFIED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_NO_PROJECT_SPECIFIED_ERROR_MSG;
        
        /// <summary>
        /// These fields are filled at run time, not declared const. So COMMON_COMMAND_NO_RESPONSE
        /// and the other fields cannot be used as case labels in a switch or as attribute
        /// arguments; the language requires compile-time constants there.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_NO_RESPONSE;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_OK_CANCEL_CONFIRM_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_PASSWORD_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_PASSWORD_REQUIRED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_POSSIBLE_VIEWS_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_PROJECT_HAS_NO_VIEWS_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_PROJECT_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_PROMOTION_STATE_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_SERVER_UNMATCHED_FILES_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_STARTEAM_USAGE_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_STARTUP_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_SUBFOLDER_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_SUBFOLDER_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_UNMATCHED_FILES_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_VIEW_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_VIEW_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_YES_NO_CANCEL_CONFIRM_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String COMMON_COMMAND_YES_RESPONSE;
        
        /// <summary>
        /// CREATE_LABEL_AS_OF_DATE_MSG holds its identifier text and nothing else. The word DATE in
        /// the name adds no date value to the string.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CREATE_LABEL_AS_OF_DATE_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CREATE_LABEL_CREATED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CREATE_LABEL_CURRENT_SERVER_TIME;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CREATE_LABEL_DESCRIPTION;
        
        /// <summary>
        /// CREATE_LABEL_DESCRIPTION is a prefix of CREATE_LABEL_DESCRIPTION_MSG. An equality test
        /// tells the two apart, but
        /// CREATE_LABEL_DESCRIPTION_MSG.StartsWith(CREATE_LABEL_DESCRIPTION) is true.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CREATE_LABEL_DESCRIPTION_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CREATE_LABEL_LABEL_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CREATE_LABEL_PROMOTION_STATE_LABEL_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CREATE_LABEL_PROMOTION_STATE_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CREATE_LABEL_SOURCE_LABEL_NOT_REVISION_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String CREATE_LABEL_SOURCE_LABEL_NOT_VIEW_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DELETE_LOCAL_FILES_DELETED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DELETE_LOCAL_FILES_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DELETE_LOCAL_FILES_UNABLE_TO_DELETE_MSG;
        
        /// <summary>
        /// DIFF_BINARY_FILES_DIFFER_MSG and DIFF_BINARY_FILES_IDENTICAL_MSG differ only in their
        /// fourth word. They are distinct fields, and each is reassigned separately.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_BINARY_FILES_DIFFER_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_BINARY_FILES_IDENTICAL_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_ENCODING_NOT_SUPPORTED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_LABEL_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_LABEL_NOT_ASSOCIATED_WITH_FILE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_NO_REVISION_EXISTS_AS_OF_DATE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_REVISION_DOES_NOT_EXIST_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_REVISIONS_ARE_IDENTICAL_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_TARGET_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_TWO_OPTIONS_ALLOWED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String DIFF_UNABLE_TO_CREATE_TEMP_FILE_ERROR_MSG;
        
        /// <summary>
        /// EXCLUDE_FILE_IS_DIRECTORY_ERROR_MSG and KEYWORD_FILE_IS_DIRECTORY_ERROR_MSG share
        /// everything after their first word. Each still gets its own text from its own name.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String EXCLUDE_FILE_IS_DIRECTORY_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String EXCLUDE_FILE_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String EXCLUDE_FILE_NOT_READABLE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String FILES_STORE_STATUS_LOCALLY_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String FOLDER_ADDED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String FOLDER_INFORMATION_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String FOLDER_NOT_FOUND_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String FOLDER_SKIPPED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String HISTORY_AUTHOR_INFO_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String HISTORY_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String HISTORY_DESCRIPTION_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String HISTORY_HISTORY_FOR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String HISTORY_LOCKED_BY_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String HISTORY_REVISION_INFO_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String HISTORY_STATUS_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String HISTORY_UNKNOWN;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String KEYWORD_FILE_IS_DIRECTORY_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String KEYWORD_FILE_MISSING_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String KEYWORD_FILE_NOT_READABLE_ERROR_MSG;
        
        /// <summary>
        /// A short identifier gives a short value: LIST_DESCRIPTION reads back as 16 characters, 4
        /// for LIST, 1 underscore and 11 for DESCRIPTION.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LIST_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_COMMAND_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_FILE_NOT_IN_PROJECT_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_INVALID_LOCK_STATUS_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_LOCK_UNCHANGED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_LOCKED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_NON_EXCLUSIVE_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_NOT_UNLOCKED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_READ_ONLY_SET_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_READ_WRITE_SET_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String LOCK_UNLOCKED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String MAKE_DIRS_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String MAKE_DIRS_FILE_ALREADY_EXISTS_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String MAKE_DIRS_FOLDER_CREATED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String MAKE_DIRS_UNABLE_TO_CREATE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String NOT_IMPLEMENTED;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_ALL_WHITE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_ALWAYS_PROMPT_PARAM_DESC;
        
        /// <summary>
        /// OPTION_APPLY_LABEL_PARAM is a prefix of OPTION_APPLY_LABEL_PARAM_DESC. Equality
        /// separates the two, but a StartsWith test with this shorter text also matches the longer
        /// one. The same holds for every _PARAM field that has a _PARAM_DESC partner below.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_APPLY_LABEL_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_APPLY_LABEL_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_AUTOEOL_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_BREAKLOCK_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_BYPASS_ERRORS_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_CASE_SENSITIVE_FOLDERS_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_COLUMN_MASK_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_COLUMN_MASK_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_COMPRESS_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_CONTEXT_LINES_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_CONTEXT_LINES_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_DELETE_LOCAL_FILE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_DESCRIPTION_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_DESCRIPTION_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_DIFF_ERROR_CODE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_DONT_UPDATE_STATUS_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_DONTMOVELABELS_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_ELOCK_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_ENCRYPT_CONNECTION_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_EOL_SPECIFIER_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_DESCRIPTION_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_DESCRIPTION_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_EXCLUDE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_EXCLUDEFILE_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_EXCLUDEFILE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_EXCLUDELIST_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_EXCLUDELIST_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_NAME_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_NAME_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_PATH_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FOLDER_PATH_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FORCECHECKIN_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_FORCECHECKOUT_PARAM_DESC;
        
        /// <summary>
        /// Right after the fill, ResIDs.OPTION_HELP_PARAM_DESC ==
        /// nameof(ResIDs.OPTION_HELP_PARAM_DESC) is true, and the same holds for every other field
        /// here. It stays true until the field is reassigned.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_HELP_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_HIDE_DIFF_OUTPUT_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_HIDE_LINE_NUMBERS_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_IGNORE_CASE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_LABEL_DATE_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_LABEL_DATE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_LABEL_DESCRIPTION_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_LABEL_DESCRIPTION_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_LABEL_FROZEN_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_LABEL_PROMOTION_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_LABEL_PROMOTION_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_LABEL_REVISION_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_LABEL_WORKFLOW_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_MERGE_CONFLICT_PROMPT_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_MERGE_DRYRUN_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_MERGE_HOOK_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_MERGE_HOOK_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_MERGE_NEVER_PROMPT_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_MERGE_ON_CHECKOUT_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_NEEDINGCHECKIN_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_NEEDINGCHECKOUT_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_NELLOCK_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_NETMON_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_NEWLABEL_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_NEWLABEL_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_NOLOGO_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PASSWORD_FILE_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PASSWORD_FILE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PERSONAL_CENTRAL_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PERSONAL_LIST_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PERSONAL_PERFOLDER_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PERSONAL_REPOSITORY_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PERSONAL_REPOSITORY_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROCESS_ACTIVE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROCESS_CR_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROCESS_CR_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROCESS_MARK_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROCESS_REQ_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROCESS_REQ_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROCESS_TASK_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROCESS_TASK_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_DESCRIPTION_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_DESCRIPTION_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_KEYWORD_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_KEYWORD_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_KWFILE_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_KWFILE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_NAME_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_NAME_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_ROOT_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROJECT_ROOT_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROMPT_FOR_CI_ACTION_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PROMPT_FOR_CO_ACTION_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_PVCS_WHITE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_QUIET_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_READ_ONLY_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_READ_WRITE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_REASON_FILE_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_REASON_FILE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_REASON_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_REASON_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_RECURSE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_ROOT_PATH_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_ROOT_PATH_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_SENDCONTENTS_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_SERVER_MODE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_SERVER_SPEC_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_SERVER_SPEC_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_SHORT_LIST_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_SHOWSUBFOLDERS_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_SRC_TGT_ENCODING_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_SRC_TGT_ENCODING_PARAM_DESC;
        
        /// <summary>
        /// OPTION_STATUS_FILTER_PARAM_DESC has an underscore between STATUS and FILTER, while
        /// OPTION_STATUSFILTER_PARAM has none. The stored texts keep that difference, so removing
        /// _DESC from the first does not give the second.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_STATUS_FILTER_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_STATUSFILTER_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_STOP_ON_ERROR_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_TAB_CONVERT_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_TAB_CONVERT_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_TIMESTAMP_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_TIMING_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_UNIXDIFF_WHITE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_UNLOCK_PARAM_DESC;
        
        /// <summary>
        /// The value is OPTION_USAGE_ARG_FMT, which contains no {0}-style placeholders. If it is
        /// passed to String.Format as the pattern, it comes back unchanged and any arguments are
        /// left out. Only a reassigned text that has placeholders would have them filled.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_USAGE_ARG_FMT;
        
        /// <summary>
        /// OPTION_USAGE_FMT likewise holds just its identifier, with no braces. Formatting with it
        /// as the pattern returns OPTION_USAGE_FMT whatever arguments are given.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_USAGE_FMT;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VERBOSE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VERSION_DATE_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VERSION_DATE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VERSION_LABEL_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VERSION_LABEL_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VERSION_NUMBER_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VERSION_NUMBER_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_BRANCHALL_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_BRANCHNONE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_DERIVE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_DESCRIPTION_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_DESCRIPTION_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_NAME_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_NAME_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_PROMOTIONSTATE_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_PROMOTIONSTATE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_READONLY_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_ROOT_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEW_ROOT_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEWDATE_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEWDATE_PARAM_DESC;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEWLABEL_PARAM;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String OPTION_VIEWLABEL_PARAM_DESC;
        
        /// <summary>
        /// PERSONAL_OPTIONS_CENTRAL_REPOSITORY is a prefix of
        /// PERSONAL_OPTIONS_CENTRAL_REPOSITORY_MSG. The two are separate fields, and reassigning
        /// the shorter one leaves the longer one's text as it was.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PERSONAL_OPTIONS_CENTRAL_REPOSITORY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PERSONAL_OPTIONS_CENTRAL_REPOSITORY_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PERSONAL_OPTIONS_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PERSONAL_OPTIONS_NO_OPTIONS_SPECIFIED_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PERSONAL_OPTIONS_PER_FOLDER;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PERSONAL_OPTIONS_REPOSITORY_SET_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PERSONAL_OPTIONS_STATUS_METHOD_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PERSONAL_OPTIONS_STATUS_SET_CENTRAL_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PERSONAL_OPTIONS_STATUS_SET_FOLDER_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_BAD_CR_STATE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_BAD_REQUIREMENT_STATE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_BAD_TASK_STATE_ERROR_MSG;
        
        /// <summary>
        /// PROCESS_ITEM_CHANGE_REQUEST_DISPLAY and PROCESS_ITEM_CHANGE_REQUEST_ITEM_DISPLAY differ
        /// by one ITEM_, and their values differ in the same way.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_CHANGE_REQUEST_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_CHANGE_REQUEST_ITEM_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_INVALID_PROCESS_ITEM_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_INVALID_PROCESS_ITEM_TYPE_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_LOCKED_BY_USER_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_REQUIREMENT_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_REQUIREMENT_ITEM_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROCESS_ITEM_TASK_ITEM_DISPLAY;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String PROJECT_ADDED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String REMOVE_FILES_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String REMOVE_FILES_REMOVED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String SERVER_MODE_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String SERVER_MODE_EXLOCKED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String SERVER_MODE_LOCKED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String SERVER_MODE_UNLOCKED_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String SET_DESCRIPTION_DESCRIPTION;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String SET_DESCRIPTION_SET_MSG;
        
        /// <summary>
        /// The text is STCMD_UNCAUGHT_ERROR_MSG, prefix included. Like every field here, it is
        /// filled before the first access, so it is not null when first read.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String STCMD_UNCAUGHT_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String TIME_OPTION_VALID_DATE_TIME_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String UNABLE_TO_CONNECT_ERROR_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String UPDATE_STATUS_DESCRIPTION;
        
        /// <summary>
        /// This field ends in MESSAGE rather than MSG, and its value does too. A test for the
        /// suffix _MSG on the stored texts is false for this one.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String UPDATE_STATUS_UPDATED_MESSAGE;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String USAGE_CMD_HELP_MSG;
        
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String USAGE_HELP_MSG;
        
        /// <summary>
        /// A string field added after this one with no initializer needs no other registration: the
        /// same reflection pass finds it and sets it to its own name.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static System.String USAGE_VERSION_INFO_MSG;
        
        /// <summary>
        /// Does nothing itself, but creating an instance first runs the static fill if no field has
        /// been touched yet. An instance has no fields, so every instance reads and writes the same
        /// static strings.
        /// </summary>
        public ResIDs()
        {
        }
        
        /// <summary>
        /// Declaring MemberwiseClone without override hides object.MemberwiseClone rather than
        /// overriding it. Inside this class and in derived classes the name now binds to this
        /// virtual method, which derived classes may override in turn.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(32772)]
        protected internal virtual System.Object MemberwiseClone()
        {
            // The helper's return value is discarded, so the call matters only for what it does or
            // throws. If it throws, the copy on the next step is never made.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // The base. prefix is needed: a bare MemberwiseClone() here would bind to this same
            // method and recurse until the stack overflows. object.MemberwiseClone makes a shallow
            // copy; since ResIDs has no instance fields, the copy carries no data, and both
            // objects see the same static strings.
            return base.MemberwiseClone();
        }
        
        /// <summary>
        /// This override replaces object.ToString, whose default returns the type's full name,
        /// com.quavavio.starteam.commandline.ResIDs. Calls made through an object reference reach
        /// this method as well.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public override System.String ToString()
        {
            // Passes this instance to the helper and returns its result unchanged. No field of
            // ResIDs feeds into that text, because the instance holds no state.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
