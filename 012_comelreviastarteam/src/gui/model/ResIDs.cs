using System;
using System.ComponentModel;

namespace com.elrevia.starteam.gui.model
{
    /// <summary>
    /// Each field holds the resource key for one localized string, not the text shown to the user.
    /// The text comes from Res.getString or Res.formatKey using this key, so a key must match its
    /// entry in the resources exactly.
    /// </summary>
    public class ResIDs
    {
        /// <summary> Cancel button label.</summary>
        public static readonly System.String CANCEL =
            "{0568C0D0-CDB0-4D15-B2A5-9E6377248847}";

        /// <summary> Title for the confirmation dialog for changing the server password.</summary>
        public static readonly System.String CHANGE_SERVER_PASSWORD_TITLE =
            "{C98BDF88-7B76-4016-B07E-442A18942079}";

        /// <summary> Display string for the context filter.</summary>
        public static readonly System.String CHECKIN_CONTEXT_TEMPORARY_FILTER =
            "{6BEE9C25-D37B-4F87-8FAF-0971983D5391}";

        /// <summary> Default StarTeam column name for comment.</summary>
        public static readonly System.String COMMENT_COLUMN_NAME =
            "{26CEA30E-51CB-4937-BD9F-9E7E2B268038}";

        /// <summary>
        /// Resource key for the constraint type column name.
        /// </summary>
        public static readonly System.String CONSTRAINT_TYPE_COLUMN_NAME =
            "{635A2DAA-71E6-4BB4-8009-35884FFFF066}";

        /// <summary> Confirmation message for creating a folder that does not already exist.</summary>
        public static readonly System.String CREATE_FOLDER_CONFIRM_MSG =
            "{24AC7F36-D236-48A0-8E96-973E13A1E391}";

        /// <summary> StarTeam column name for Current Status column.</summary>
        public static readonly System.String CURRENT_STATUS_COLUMN_NAME =
            "{A4367024-AF8D-444A-B7EB-AAA4B53F10D2}";

        /// <summary> Default StarTeam column name for time.</summary>
        public static readonly System.String DATE_COLUMN_NAME =
            "{C4E9BD5A-3D01-4E18-B3C8-1FB10F583CAC}";

        /// <summary> Message indicating that the description field cannot have a value of blank.</summary>
        public static readonly System.String DESCRIPTION_BLANK_ERROR_MSG =
            "{B2C8CFE0-60DC-40B9-AE83-09736B0CE21F}";

        /// <summary>
        /// Resource key for the property column heading in the details component.
        /// </summary>
        public static readonly System.String DETAILS_COMPONENT_PROPERTY_COLUMN =
            "{C6F3A92C-8C4D-4624-A549-589E364D6A9A}";

        /// <summary>
        /// Resource key for the value column heading in the details component.
        /// </summary>
        public static readonly System.String DETAILS_COMPONENT_VALUE_COLUMN =
            "{6281AB6A-59F2-469F-8C94-FB3B5077CAC8}";

        /// <summary> Start of email text describing updated change requests.</summary>
        public static readonly System.String EMAIL_ITEMS_CHANGE_REQUEST_DISPLAY =
            "{B0B2F650-629D-40F9-9506-978E1D38B541}";

        /// <summary>
        /// Resource key for the embedded info data text in email items.
        /// </summary>
        public static readonly System.String EMAIL_ITEMS_EMBEDDED_INFO_DATA =
            "{BEF912A1-3201-44B2-89B9-9CAB35D335ED}";

        /// <summary>
        /// Resource key for the separator placed around the embedded info in email items.
        /// </summary>
        public static readonly System.String EMAIL_ITEMS_EMBEDDED_INFO_SEPARATOR =
            "{55AED79D-E787-4B8D-9DB7-A6A180E29359}";

        /// <summary>
        /// Start of email text describing updated/added/removed files. 
        /// This sentence is actually preceeded by one or more occurrences of EMAIL_ITEMS_SEPARATOR.
        /// </summary>
        public static readonly System.String EMAIL_ITEMS_FILE_DISPLAY = "{2115F8E1-CF42-4AAD-A37E-4F57F356486D}";

        /// <summary>Used as the body in the e-mail if we're sending the full body.</summary>
        public static readonly System.String EMAIL_ITEMS_FULL_BODY = "{AE1A2E80-B513-4CCC-AE97-88DF64724117}";

        /// <summary> Start of email text describing updated items.</summary>
        public static readonly System.String EMAIL_ITEMS_ITEM_DISPLAY = "{0513CD40-46A3-4678-A32B-12E1E12A1EE8}";

        /// <summary> The few new lines appended to the body of the e-mail.</summary>
        public static readonly System.String EMAIL_ITEMS_SEPARATOR = "{E5178263-4903-41E4-A6D9-889581EE0930}";

        /// <summary> Start of subject text describing number of updates.</summary>
        public static readonly System.String EMAIL_ITEMS_SUBJECT_PLURAL =
            "{98AEA017-C633-4B15-9016-043E83B8766C}";

        /// <summary> Start of subject text describing number of updates.</summary>
        public static readonly System.String EMAIL_ITEMS_SUBJECT_SINGULAR =
            "{8879E7B7-D9A3-4B57-9412-C28D4A5C8145}";

        /// <summary> Last of e-mail subject; included whether we have one or multiple subjects.</summary>
        public static readonly System.String EMAIL_ITEMS_SUBJECT_SUFFIX =
            "{E0263BA3-E5BC-4D3E-891E-DD3F0CD7C6FF}";

        /// <summary> Start of email text describing updated items.</summary>
        public static readonly System.String EMAIL_ITEMS_TASK_DISPLAY = "{541EE7A7-49E7-493B-9F85-DD85F2EACDDE}";

        /// <summary> Start of email text describing updated topics.</summary>
        public static readonly System.String EMAIL_ITEMS_TOPIC_DISPLAY = "{0F0A7E5D-B398-4F21-87E3-A44D55F58CD9}";

        /// <summary> Used as the body in the e-mail if we're appending the checked in items.</summary>
        public static readonly System.String EMAIL_ITEMS_WRITE_INFO = "{4F0757CF-8B45-47BE-A0AC-1DBD6D42D94C}";

        /// <summary> Name for carriage return end of line.</summary>
        public static readonly System.String EOL_CR_NAME = "{1B69D43C-649B-4F34-94B0-F09F2B74CCB7}";

        /// <summary> Name for carriage return, linefeed end of line.</summary>
        public static readonly System.String EOL_CRLF_NAME = "{7B85B0C2-33DE-4119-9AE7-065F2A900905}";

        /// <summary> Name for linefeed end of line.</summary>
        public static readonly System.String EOL_LF_NAME = "{EABAAB08-C754-4375-8ECF-80F7E2FC6706}";

        /// <summary> Display string for the context filter.</summary>
        public static readonly System.String FILTER_NAME_TEMPORARY = "{380AE2E6-96B5-476E-857D-C5B3B691B722}";

        /// <summary>
        /// Resource key for the author column heading in the history table.
        /// </summary>
        public static readonly System.String HISTORY_TABLE_COLUMN_AUTHOR =
            "{77A95C51-64DC-4F29-B1BD-D17F1D69B23F}";

        /// <summary>
        /// Resource key for the branch revision column heading in the history table.
        /// </summary>
        public static readonly System.String HISTORY_TABLE_COLUMN_BRANCHREV =
            "{4273B419-706F-43AC-8C07-6CD9729FC491}";

        /// <summary>
        /// Resource key for the comment column heading in the history table.
        /// </summary>
        public static readonly System.String HISTORY_TABLE_COLUMN_COMMENT =
            "{97481EC4-987D-4B90-B766-0884909F5BB6}";

        /// <summary>
        /// Resource key for the time column heading in the history table.
        /// </summary>
        public static readonly System.String HISTORY_TABLE_COLUMN_TIME =
            "{EF156633-C22C-4387-B669-937BFADB0EDA}";

        /// <summary> Message indicating that the host field cannot have a value of blank.</summary>
        public static readonly System.String HOST_BLANK_ERROR_MSG =
            "{1995E8AE-8999-46E9-9CC4-A16FD2CF5164}";

        /// <summary> Name for Hours column.</summary>
        public static readonly System.String HOURS_COLUMN_NAME =
            "{77F0A796-8FD9-4B60-B937-114EC6B19448}";

        /// <summary> Ignore all button label.</summary>
        public static readonly System.String IGNORE_ALL = "{F9E0F255-E95C-4FC9-BB90-A92380214E2C}";

        /// <summary>Warning message for out of range values for minutes</summary>
        public static readonly System.String INTEGER_MINUTES_RANGE_WARNING_MSG =
            "{2A196062-A601-4651-BF87-83AB4A185468}";

        /// <summary> Message indicating that a specified input or output path is not valid.</summary>
        public static readonly System.String INVALID_FILE_PATH_ERROR_MSG =
            "{27A0B6D6-B299-49F1-90A5-60FFE0AF3284}";

        /// <summary> If the user types in bogus values for server parameters.</summary>
        public static readonly System.String INVALID_SERVER_PARAMETERS_WARNING_MSG =
            "{5147CC3F-00BF-4E45-A4C0-F3B365E87CF0}";

        /// <summary> Warning message that the comment editor closed and the comment was not saved.</summary>
        public static readonly System.String ITEM_EDITOR_COMMENT_NOT_SAVED_WARNING_MSG =
            "{21ACB990-C766-4A1F-9804-AC9CF8D510F9}";

        /// <summary>
        /// Resource key for the item exclusive lock error message.
        /// </summary>
        public static readonly System.String ITEM_EXCLUSIVE_LOCK_ERROR_MSG =
            "{8228EA88-1BEE-44FA-A3BA-229E95BBEB0A}";

        /// <summary> Item property editor bad item display string.</summary>
        public static readonly System.String ITEM_PROP_BAD_ITEM_DISPLAY =
            "{36AE733F-BAD7-455D-B7AA-B064F3558CEB}";

        /// <summary>Error message displayed when a bad userID is highlighted by the user property editor.</summary>
        public static readonly System.String ITEM_PROP_BAD_USERID =
            "{B880FC5F-AA31-4D29-8D16-D180F661ECA3}";

        /// <summary> Item property editor primary item string.</summary>
        public static readonly System.String ITEM_PROP_ITEM_PRIMARY_DISPLAY =
            "{D0483DAE-9780-4B3D-B013-259889002F96}";

        /// <summary>
        /// Resource key for the next build value shown by the item property editor.
        /// </summary>
        public static readonly System.String ITEM_PROP_NEXT_BUILD = "{0AE087CD-3B55-4DA7-8C8C-415CAAB13D73}";

        /// <summary>
        /// Resource key for the bad label ID message of the label editor.
        /// </summary>
        public static readonly System.String LABEL_EDITOR_BAD_LABEL_ID =
            "{5850126F-95C5-4813-BD5E-2DDBD3EA97CA}";

        /// <summary>
        /// Resource key for the label ID display string.
        /// </summary>
        public static readonly System.String LABEL_ID_DISPLAY_STRING =
            "{725E9974-7047-4D47-BB96-15C436E20D21}";

        /// <summary> Column name for the label table's Description column.</summary>
        public static readonly System.String LABEL_TABLE_DESCRIPTION_COLUMN =
            "{BE6C0D90-4105-4AC7-AF53-822D7D2C94BD}";

        /// <summary>
        /// Resource key for the Name column of the label table.
        /// </summary>
        public static readonly System.String LABEL_TABLE_NAME_COLUMN =
            "{06EA9385-C0A9-4658-A778-2DCAE0EBE56C}";

        /// <summary>
        /// Resource key for the Type column of the label table.
        /// </summary>
        public static readonly System.String LABEL_TABLE_TYPE_COLUMN =
            "{24424D20-865A-49FF-A4DB-A98318FA6276}";

        /// <summary>
        /// Resource key for the lag time column name.
        /// </summary>
        public static readonly System.String LAG_TIME_COLUMN_NAME = "{3E74A36C-0AB2-4E77-9EDD-499E65828F29}";

        /// <summary>
        /// Resource key for the floating value in link properties.
        /// </summary>
        public static readonly System.String LINK_PROPERTIES_FLOATING_VALUE =
            "{11C6C3D7-4567-4AA0-9064-B4CC902F5FBE}";

        /// <summary>
        /// Resource key for the warning shown when an item would be linked to itself.
        /// </summary>
        public static readonly System.String LINK_TO_SAME_ITEM_WARNING_MSG =
            "{FDC1C102-01D0-4BC2-9F1E-EFE1A5FA49DE}";

        /// <summary>
        /// Resource key for the comment column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_COMMENT_COLUMN_NAME =
            "{085DB5B7-FBF5-45E2-957E-F2259DB2C6A4}";

        /// <summary>
        /// Resource key for the created-by column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_CREATED_BY_COLUMN_NAME =
            "{3E05A117-D3BA-41D8-B2FF-7C9F8D54F330}";

        /// <summary>
        /// Resource key for the created-on column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_CREATED_ON_COLUMN_NAME =
            "{DD36CDFA-0E33-4DA0-B473-8262FF27DA5E}";

        /// <summary>
        /// Resource key for the folder column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_FOLDER_COLUMN_NAME =
            "{E8325FF0-DCED-451C-BC2E-F59E792DE6F9}";

        /// <summary>
        /// Resource key for the folder path column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_FOLDER_PATH_COLUMN_NAME =
            "{AB5C3430-313F-43B4-8216-B113549EFA9A}";

        /// <summary>
        /// This field has no initializer, so the static constructor sets it to its own name.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_FOLDER_PATH_UNAVAILABLE;

        /// <summary>
        /// Resource key for the item column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_ITEM_COLUMN_NAME =
            "{FE9FAAA6-FD3C-4D5C-AB5D-7FAFDFA92EE5}";

        /// <summary>
        /// Resource key for the item details column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_ITEM_DETAILS_COLUMN_NAME =
            "{AA3B8820-0239-4D92-A40A-AF05DF9ECD0E}";

        /// <summary>
        /// Resource key for the item type column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_ITEM_TYPE_COLUMN_NAME =
            "{02C2342F-8C09-45AE-9407-71AAD566A93F}";

        /// <summary>
        /// Resource key for the item version column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_ITEM_VERSION_COLUMN_NAME =
            "{586AAD99-1E1E-4E85-851F-03291ED3E95C}";

        /// <summary>
        /// Resource key for the selection version column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_SELECTION_VERSION_COLUMN_NAME =
            "{01C83065-4AC7-441F-B2EA-11F96A1FF388}";

        /// <summary>
        /// Resource key for the view column name in the links component.
        /// </summary>
        public static readonly System.String LINKS_COMPONENT_VIEW_COLUMN_NAME =
            "{881CF9A4-BFCD-417A-BEE0-974E7D30539A}";

        /// <summary> MultiConfirm dialog:  No, don't update the file, but tell me about the others.</summary>
        public static readonly System.String MULTI_CONFIRM_DIALOG_NO_TO_ALL_BUTTON_ACTION =
            "{591A8D6D-D3D6-4776-8EE4-B2FCEB76F3F1}";

        /// <summary> MultiConfirm dialog:  Yes, update the file, and tell me about the others.</summary>
        public static readonly System.String MULTI_CONFIRM_DIALOG_YES_TO_ALL_BUTTON_ACTION =
            "{CAF11838-86BC-4C5E-872A-53E23CA48B17}";

        /// <summary> Warning message to user that they must change their password now to log in.</summary>
        public static readonly System.String MUST_CHANGE_PASSWORD_WARNING_MSG =
            "{54F5037E-4B5C-489A-91B9-2BA0376975F5}";

        /// <summary> Default StarTeam column name for name.</summary>
        public static readonly System.String NAME_COLUMN_NAME =
            "{8E948D2A-4D26-40f7-8142-E5BCE85D15AD}";

        /// <summary>
        /// Resource key for the next build label.
        /// </summary>
        public static readonly System.String NEXT_BUILD = "{B28A4F7F-2837-4D1C-8DCB-347718B28F6B}";

        /// <summary> Message indicating that no process item is selected.</summary>
        public static readonly System.String NO_PROCESS_ITEM_SELECTED_ERROR_MSG =
            "{3DF24A06-A078-43BB-944C-C62AADD58631}";

        /// <summary> Generic OK button label.</summary>
        public static readonly System.String OK = "{8900A743-6BA6-4038-8A3F-0D071C46601E}";

        /// <summary> Generic NO button label.</summary>
        public static readonly System.String OPTION_DIALOG_NO_OPTION = "{AD9B78DD-BC41-468E-8433-926095855354}";

        /// <summary> Generic YES button label.</summary>
        public static readonly System.String OPTION_DIALOG_YES_OPTION =
            "{8E3CA3F3-896F-47F9-A3E1-22BC39E61FDE}";

        /// <summary> message indicating that the users password has expired.</summary>
        public static readonly System.String PASSWORD_HAS_EXPIRED_WARNING_MSG =
            "{D76FA4B6-9CB3-4B10-8BC8-89E5038E86DA}";

        /// <summary> message indicating that the users password does not meet the minimum length requirement.</summary>
        public static readonly System.String PASSWORD_MIN_LENGTH_REQUIRED_WARNING_MSG =
            "{0BDA389A-3EF1-441F-99DE-5CD3A6E37B7E}";

        /// <summary> indicating the users password was the same as the old password.</summary>
        public static readonly System.String PASSWORD_SAME_WARNING_MSG =
            "{72664510-B1E0-470B-8FF9-073DF8D0D7E4}";

        /// <summary> message indicating that users password will expire in X day(s).</summary>
        public static readonly System.String PASSWORD_WILL_EXPIRE_WARNING_MSG =
            "{9EA851C1-D35A-4CCC-A17C-FD9E9E44E113}";

        /// <summary> Warning message for planned finish time before minimum value.</summary>
        public static readonly System.String PLANNED_FINISH_TIME_WARNING_MSG =
            "{D0E477F2-B256-4B50-ACAA-B072E5A51137}";

        /// <summary> Message indicating that the port field cannot have a value of blank.</summary>
        public static readonly System.String PORT_BLANK_ERROR_MSG =
            "{C6541599-D428-41D2-AB28-CBCD13FD0123}";

        /// <summary> Message indicating that a specified port is not valid.</summary>
        public static readonly System.String PORT_RANGE_ERROR_MSG =
            "{E624205C-ED89-4343-B560-DCB1A039A5E8}";

        /// <summary> Message indicating that a process item does not have one of the valid statuses.</summary>
        public static readonly System.String PROCESS_ITEM_BAD_STATUS_ERROR_MSG =
            "{992502A7-FC64-4DBE-A558-590BF14EE3B9}";

        /// <summary> Message indicating that a process item is not of a valid type.</summary>
        public static readonly System.String PROCESS_ITEM_BAD_TYPE_ERROR_MSG =
            "{B7FD8316-CCEA-4F8B-AEC4-CD4A8F336F3C}";

        /// <summary> String describing the change request process item type.</summary>
        public static readonly System.String PROCESS_ITEM_CHANGE_REQUEST_NAME =
            "{680BCAC1-8862-4E5E-B0D0-2598ABF556A4}";

        /// <summary> Message indicating that a process item is already locked.</summary>
        public static readonly System.String PROCESS_ITEM_LOCKED_BY_USER_ERROR_MSG =
            "{432E8272-BFA5-441F-9AF5-7049BFCF7268}";

        /// <summary> String describing the requirement process item type.</summary>
        public static readonly System.String PROCESS_ITEM_REQUIREMENT_NAME =
            "{4AF76E87-7A00-447D-8AC8-AAF5585665E2}";

        /// <summary> String describing the task process item type.</summary>
        public static readonly System.String PROCESS_ITEM_TASK_NAME = "{43C6E761-B141-40C7-8552-F6CD58CAC066}";

        /// <summary> Name for the project unique ID column.</summary>
        public static readonly System.String PROJECT_UNIQUE_ID_COLUMN_NAME =
            "{7844BC85-87F9-4B10-9A9F-633B00081DF7}";

        /// <summary> Name for Remaining Hours column.</summary>
        public static readonly System.String REMAINING_HOURS_COLUMN_NAME =
            "{7DB786C1-CE9A-4CD3-8F74-516FFE55741C}";

        /// <summary> Confirmation message to overwrite or delete a template.</summary>
        public static readonly System.String REPORT_EXISTS_CONFIRM_MSG =
            "{7F09EF6E-B0F1-49C4-813C-54A7FBACD634}";

        /// <summary>Exception message when a template cannot be found.</summary>
        public static readonly System.String REPORT_FILE_NOT_FOUND_EX =
            "{44BA26A0-0814-42B2-BB71-E67255E57E80}";

        /// <summary>
        /// Resource key for the report group info string.
        /// </summary>
        public static readonly System.String REPORT_GROUP_INFO_STRING =
            "{2DE677D8-F9EE-4AE4-9510-03F6653A3A82}";

        /// <summary>Exception message when the given key pair is invalid.</summary>
        public static readonly System.String REPORT_INVALID_KEYWORD_FOUND_EX =
            "{82FBA414-171E-449D-85D4-340E76EB4A6C}";

        /// <summary>Exception message when a key pair cannot be found.</summary>
        public static readonly System.String REPORT_KEY_PAIR_NOT_FOUND_EX =
            "{77F742D0-5A34-45F2-80E5-E9A27A1964B4}";

        /// <summary>Exception message when no template files can be found.</summary>
        public static readonly System.String REPORT_NO_TEMPLATE_FILES_FOUND_EX =
            "{22979F14-47A9-4BB5-9CFC-82E4D489422F}";

        /// <summary>Exception message when non-group templates cannot be found.</summary>
        public static readonly System.String REPORT_NON_GROUP_TEMPLATES_MISSING_EX =
            "{1BE1E134-34BD-4EB6-B231-CC5F0A4ED3C3}";

        /// <summary>
        /// Resource key for the report write group info string.
        /// </summary>
        public static readonly System.String REPORT_WRITE_GROUP_INFO_STRING =
            "{6C1D02DB-20D7-4398-8D8F-10DA812CAF86}";

        /// <summary> Warning message that the default encryption level will be raised to the level of the server.</summary>
        public static readonly System.String REQUIRED_ENCRYPTION_IS_HIGHER_INFO_MSG =
            "{B618631C-E502-4B51-A6F3-693B45DA7E2B}";

        /// <summary> Default resource string for displaying read-only or required properties</summary>
        public static readonly System.String REQUIRED_PROPERTY_FORMAT =
            "{FC65E3F2-9545-4711-A8DD-FD1BC6A40379}";

        /// <summary>
        /// Resource key for the revision label.
        /// </summary>
        public static readonly System.String REVISION = "{61D96A93-3C2F-4076-85C4-90D5FE0747A4}";

        /// <summary> StarTeam column name for Revision.</summary>
        public static readonly System.String REVISION_COLUMN_HEADING =
            "{F8F51333-D6E6-4A2E-A1A4-3A13914E1EEB}";

        /// <summary> Display string for secondary descriptor builder.</summary>
        public static readonly System.String SECONDARY_DESCRIPTOR_BUILDER =
            "{7D55D645-47D2-47A2-BEE8-0E51CC5129F8}";

        /// <summary> Warning message indicating the server already exists.</summary>
        public static readonly System.String SERVER_ALREADY_EXISTS_WARNING_MSG =
            "{F1CC201C-6379-42BB-A11D-DD5500F052DC}";

        /// <summary> Error message indicating the server is not connected.</summary>
        public static readonly System.String SERVER_NOT_CONNECTED_ERROR_MSG =
            "{CB25DC75-8067-4FEF-91AC-09299C800F0D}";

        /// <summary> Message indicating that specified server properties were not valid.</summary>
        public static readonly System.String SERVER_PROP_ERROR_FORMAT =
            "{47B81A32-4257-43CE-BEA2-8A9062FD0A3A}";

        /// <summary>
        /// Resource key for the message shown when MPX multicast is not supported.
        /// </summary>
        public static readonly System.String SERVER_UTIL_MPX_MULTICAST_NOT_SUPPORTED_INFO_MSG =
            "{0A4FA902-228C-41CE-89BE-F66F51E174B6}";

        /// <summary>
        /// Resource key for the message shown when MPX has not started.
        /// </summary>
        public static readonly System.String SERVER_UTIL_MPX_NOT_STARTED_INFO_MSG =
            "{0D0A5D63-7804-4FB6-8AD0-0319F08E501B}";

        /// <summary> Message indicating number of days.</summary>
        public static readonly System.String SERVER_UTIL_NUM_DAYS = "{B41E2BAE-BC47-48BE-91CF-DC2B3B3034C6}";

        /// <summary> Message indicating today.</summary>
        public static readonly System.String SERVER_UTIL_TODAY = "{3FCB6269-65FC-4492-BD61-EC7393607391}";

        /// <summary>
        /// Resource key for the active user count line in the server tooltip.
        /// </summary>
        public static readonly System.String SERVER_UTIL_TOOLTIP_ACTIVE_USER_COUNT =
            "{E119C3D6-B508-4EA6-A948-943E04E22DA2}";

        /// <summary> Second line of tooltip if the user is the default user.</summary>
        public static readonly System.String SERVER_UTIL_TOOLTIP_DEFAULT_USER_MSG =
            "{812E7636-2ED9-4E01-B357-4F33E1ED4CEC}";

        /// <summary> Asterisk indicating the default server.</summary>
        public static readonly System.String SERVER_UTIL_TOOLTIP_DEFAULT_USER_SYMBOL =
            "{75E80DEB-6EB7-431B-AC13-986D61CD7522}";

        /// <summary> First line of server tooltip.</summary>
        public static readonly System.String SERVER_UTIL_TOOLTIP_SERVER_DISPLAY =
            "{365A01E9-DAC7-46C7-A2FD-366A1E55448C}";

        /// <summary> Tooltip telling user which user they are in a project.</summary>
        public static readonly System.String SERVER_UTIL_TOOLTIP_USER_DISPLAY =
            "{55EBC116-7151-4B33-A451-2DB8BF9BB2F5}";

        /// <summary> Error message indicating that a shortcut could not be handled because of an unknown attribute.</summary>
        public static readonly System.String SHORTCUT_ATTRIBUTE_NOT_FOUND_ERROR_MSG =
            "{9630DA97-A5A0-4F8E-95F6-218D0E0B48EB}";

        /// <summary>
        /// Resource key for the error shown when a shortcut has a bad port value.
        /// </summary>
        public static readonly System.String SHORTCUT_BAD_PORT_VALUE_ERROR_MSG =
            "{8777EFEA-5C3C-4502-9763-7F18E0E8F62D}";

        /// <summary>
        /// Resource key for the error shown when a shortcut has a bad protocol value.
        /// </summary>
        public static readonly System.String SHORTCUT_BAD_PROTOCOL_VALUE_ERROR_MSG =
            "{C259EE50-2EE9-4C3D-887F-1E7F16EA4CBA}";

        /// <summary>
        /// Resource key for the error shown when a shortcut's type cannot be found.
        /// </summary>
        public static readonly System.String SHORTCUT_CANNOT_FIND_TYPE_ERROR_MSG =
            "{FF291967-0C14-41C3-9F1A-0B7048FD5B02}";

        /// <summary> Error message indicating that a create shortcut could not save the shortcut.</summary>
        public static readonly System.String SHORTCUT_CREATE_CANNOT_SAVE_ERROR_MSG =
            "{3F8F4FBB-C7F2-4A2C-83A6-51FAD123BF66}";

        /// <summary> Error message indicating that the specified folder was not found.</summary>
        public static readonly System.String SHORTCUT_FOLDER_NOT_FOUND_ERROR_MSG =
            "{768B273A-9B2D-42C8-9ACD-28F922477229}";

        /// <summary>
        /// Resource key for the error shown when a shortcut's view configuration label ID is not
        /// valid.
        /// </summary>
        public static readonly System.String SHORTCUT_INVALID_VIEW_CONFIGURATION_LABEL_ID_ERROR_MSG =
            "{C34629A1-FD27-43A4-A1E1-6F556DA74D4C}";

        /// <summary>
        /// Resource key for the error shown when a shortcut's view configuration promotion state ID
        /// is not valid.
        /// </summary>
        public static readonly System.String SHORTCUT_INVALID_VIEW_CONFIGURATION_PROMOTION_STATE_ID_ERROR_MSG
            = "{B473C42E-1062-42EC-A542-BC467C17B2E2}";

        /// <summary> Error message indicating that a shortcut has a bad view config date.</summary>
        public static readonly System.String SHORTCUT_INVALID_VIEW_CONFIGURATION_TIME_ERROR_MSG
            = "{A7C4E950-7BEA-4CEA-8E70-5C3F4D712E74}";

        /// <summary> Error message indicating that a shortcut could not be handled because of an item did not exist.</summary>
        public static readonly System.String SHORTCUT_ITEM_NOT_FOUND_ERROR_MSG =
            "{38A71B47-57BD-41E4-873F-D2042A46E0BA}";

        /// <summary> Error message indicating that a shortcut did not parse correctly.</summary>
        public static readonly System.String SHORTCUT_PARSE_BAD_FILE_ERROR_MSG =
            "{9D3EC165-FA21-4510-BE51-CDE8C670C6CA}";

        /// <summary> Error message indicating that the specified project was not found.</summary>
        public static readonly System.String SHORTCUT_PROJECT_NOT_FOUND_ERROR_MSG =
            "{89F467C1-E9BB-4338-A49C-234C95193FFF}";

        /// <summary> Error message indicating that a shortcut specified subnodes for a project.</summary>
        public static readonly System.String SHORTCUT_PROJECT_SUBNODES_DEFINED_ERROR_MSG =
            "{1BD31B38-2F37-40E4-A2FA-D103EA6CC7EF}";

        /// <summary> Error message indicating that a specific shorcut tag must be defined.</summary>
        public static readonly System.String SHORTCUT_TAG_MUST_BE_DEFINED_ERROR_MSG =
            "{F39DDE17-E446-486B-B350-872D2E3FC984}";

        /// <summary> Error message indicating that a specific shorcut tag must be defined.</summary>
        public static readonly System.String SHORTCUT_TAGS_MUST_BE_DEFINED_ERROR_MSG =
            "{C96FA6DC-C579-40C6-9670-99129A2171C3}";

        /// <summary> Error message indicating that the version contained by the shortcut is not supported.</summary>
        public static readonly System.String SHORTCUT_VERSION_NOT_SUPPORTED_ERROR_MSG =
            "{11E386C3-5ACE-4D85-8421-A532A4BC1BBA}";

        /// <summary> Error message indicating that the view could not be found.</summary>
        public static readonly System.String SHORTCUT_VIEW_NOT_FOUND_ERROR_MSG =
            "{414752F4-B4B6-4F2C-B877-5FCF5BACC42C}";

        /// <summary>
        /// Resource key for the error shown when view-compare shortcuts are not supported.
        /// </summary>
        public static readonly System.String SHORTCUT_VIEWCOMPARE_SHORTCUT_NOT_SUPPORTED_ERROR_MSG
            = "{6A9122B4-0841-4713-AAE8-6BF20762C4C4}";

        /// <summary> Name for Task Id column.</summary>
        public static readonly System.String TASK_ID_COLUMN_NAME = "{ED586ABA-8226-45E7-9550-3033102D3F20}";

        /// <summary> Warning message what to do when percent complete is zero or 100.</summary>
        public static readonly System.String TASK_PERCENT_COMPLETE_WARNING_MESSAGE =
            "{3F475CA9-87A5-4EDC-83E7-3D9375280912}";

        /// <summary> Warning message that protocol is changing.</summary>
        public static readonly System.String TCP_IP_ONLY_SUPPORTED_WARNING_MSG =
            "{9E1B1670-F5F3-4856-B6D9-0A723D2618A7}";

        /// <summary> Warning message that protocol is changing.</summary>
        public static readonly System.String TCPIP_ONLY_SUPPORTED_WARNING_MSG =
            "{DA4D3FDA-93D3-47FE-8558-D651FD3DB379}";

        /// <summary> Type submenu string for display in CR.</summary>
        public static readonly System.String TYPE_MENU_AUDIT = "{D7A9A916-903C-4854-B2DF-E6D3FFD2F7E5}";

        /// <summary> Type submenu string for display in CR.</summary>
        public static readonly System.String TYPE_MENU_CHANGEREQUEST =
            "{D442C1D2-C534-4765-94B0-500BA8426EE8}";

        /// <summary>
        /// Resource key for the file entry in the type submenu.
        /// </summary>
        public static readonly System.String TYPE_MENU_FILE = "{6A32EB6C-6C62-4A5A-B9A5-09E3E08F867F}";

        /// <summary> Type submenu string for display in requirements.</summary>
        public static readonly System.String TYPE_MENU_REQUIREMENT = "{C27441A5-94F7-4816-8B68-C88CBF16B3E8}";

        /// <summary> Type submenu string for display in tasks.</summary>
        public static readonly System.String TYPE_MENU_TASK = "{12DC9499-FEC6-487E-80F9-B26D87A37D5C}";

        /// <summary> Type submenu string for display in topics.</summary>
        public static readonly System.String TYPE_MENU_TOPIC = "{D1A68A96-7192-4AA1-A7FC-F5D7A9FDBF01}";

        /// <summary> Default StarTeam column name for user.</summary>
        public static readonly System.String USER_COLUMN_NAME = "{78B4F62E-AA34-4B7F-8F1F-F3E74824771E}";

        /// <summary> Message indicating that a value has been entered that is not valid.</summary>
        public static readonly System.String USER_PROPERTY_EDITOR_VALUE_DISPLAY =
            "{95D90ABB-24FA-412B-94D2-F08C38739F23}";

        /// <summary> View string for display in CR.</summary>
        public static readonly System.String VIEW = "{97CBCA2D-2012-4989-96C3-E50FB119D2C8}";

        /// <summary> StarTeam column name for View column.</summary>
        public static readonly System.String VIEW_NAME_COLUMN_HEADING = "{620FD6E6-1A46-46C4-9C5D-7CE01F6B06B4}";
        public static readonly System.String YES;
        public static readonly System.String YES_TO_ALL;
        public static readonly System.String NO;
        public static readonly System.String NO_TO_ALL;

        /// <summary>
        /// A key whose value is not given is its own name.
        /// </summary>
        static ResIDs()
        {
            foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                if (field.FieldType == typeof(System.String) && field.GetValue(null) == null)
                    field.SetValue(null, field.Name);
        }
    }
}
