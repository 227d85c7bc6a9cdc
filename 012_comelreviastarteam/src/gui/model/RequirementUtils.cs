using System;

namespace com.elrevia.starteam.gui.model
{
    /// <summary>
    ///	This class contains properties and their corresponding local column names.
    /// </summary>
    /// <synchronization>This class javaDoc has been reviewed for thread-safety </synchronization> 
    public class RequirementUtils
    {
        /// <summary>
        /// Defines the Comment view property name.
        /// </summary>
        public const System.String COMMENT = "Comment";

        /// <summary>
        /// Defines the ResponsibleNames view property name.
        /// </summary>
        public const System.String RESPONSIBLE_NAMES = "ResponsibleNames";

        /// <summary>
        /// Defines the DotNotation view property name.
        /// </summary>
        public const System.String DOT_NOTATION = "DotNotation";

        /// <summary>
        /// Defines the ConfigurationTime view property name.
        /// </summary>
        public const System.String CONFIGURATION_TIME = "ConfigurationTime";

        /// <summary>
        /// Defines the ExclusiveLocker view property name.
        /// </summary>
        public const System.String EXCLUSIVE_LOCKER = "ExclusiveLocker";

        /// <summary>
        /// Defines the NonExclusiveLocker view property name.
        /// </summary>
        public const System.String NON_EXCLUSIVE_LOCKER = "NonExclusiveLockers";

        /// <summary>
        /// Defines the ReadStatusUserList view property name.
        /// </summary>
        public const System.String READ_STATUS_USER_LIST = "ReadStatusUserList";

        /// <summary>
        /// Defines the FlagUserList view property name.
        /// </summary>
        public const System.String FLAG_USER_LIST = "FlagUserList";

        /// <summary>
        /// Defines the AttachmentNames view property name.
        /// </summary>
        public const System.String ATTACHMENT_NAMES = "AttachmentNames";

        /// <summary>
        /// Defines the Folder Path column name.
        /// </summary>
        public const System.String FOLDER_PATH = "Folder Path";

        // DataSource properties

        /// <summary>
        /// Defines the NewRevisionComment view property name.
        /// </summary>
        public const System.String NEW_REVISION_COMMENT = "NewRevisionComment";

        /// <summary>
        /// Defines the ChildrenCount view property name.
        /// </summary>
        public const System.String CHILDREN_COUNT = "ChildrenCount";

        /// <summary>
        /// Requirement object's ID.
        /// </summary>
        public const System.String OBJECT_ID = "ID";

        /// <summary>
        ///  Date and time the requirement was created.
        /// </summary>
        public const System.String CREATED_TIME = "CreatedTime";

        /// <summary>
        /// User that created the requirement.
        /// </summary>
        public const System.String CREATED_BY = "CreatedUserID";

        /// <summary>
        /// Date and time the requirement was deleted.
        /// </summary>
        public const System.String DELETED_TIME = "DeletedTime";

        /// <summary>
        /// The user that deleted the requirement.
        /// </summary>
        public const System.String DELETED_BY = "DeletedUserID";

        /// <summary>
        /// Date and time the requirement was last modified.
        /// </summary>
        public const System.String MODIFIED_TIME = "ModifiedTime";

        /// <summary>
        /// The user that last modified the requirement.
        /// </summary>
        public const System.String MODIFIED_BY = "ModifiedUserID";

        /// <summary>
        /// End Modified of the Requirement.
        /// </summary>
        public const System.String END_MODIFIED_TIME = "EndModifiedTime";

        /// <summary>
        /// Revision number.
        /// </summary>
        public const System.String VERSION = "RevisionNumber";

        /// <summary>
        /// Revision flags.
        /// </summary>
        public const System.String REVISION_FLAGS = "RevisionFlags";

        /// <summary>
        /// Description of the revision.
        /// </summary>
        public const System.String SHORT_COMMENT = "ShortComment";

        /// <summary>
        /// Comment identifier for the revision.
        /// </summary>
        public const System.String COMMENT_ID = "CommentID";

        /// <summary>
        ///  Requirement object identifier of the parent requirement.
        /// </summary>
        public const System.String PARENT_REQUIREMENT_ID = "ParentRequirementID";

        /// <summary>
        /// Requirement name.
        /// </summary>
        public const System.String NAME = "Name";

        /// <summary>
        /// Requirement description.
        /// </summary>
        public const System.String DESCRIPTION = "Description";

        /// <summary>
        /// Number of attachments.
        /// </summary>
        public const System.String ATTACHMENT_COUNT = "AttachmentCount";

        /// <summary>
        /// Attachment IDs.
        /// </summary>
        public const System.String ATTACHMENT_IDS = "AttachmentIDs";

        /// <summary>
        ///  Requirement number label.
        /// </summary>
        public const System.String NUMBER = "RequirementNumber";

        /// <summary>
        /// Number of responsible users.
        /// </summary>
        public const System.String RESPONSIBLE_COUNT = "ResponsibleCount";

        /// <summary>
        /// Responsible user IDs.
        /// </summary>
        public const System.String RESPONSIBLE_IDS = "ResponsibleIDs";

        /// <summary>
        /// External reference.
        /// </summary>
        public const System.String EXTERNAL_REFERENCE = "ExternalReference";

        /// <summary>
        /// Requirement owner.
        /// </summary>
        public const System.String OWNER = "Owner";

        /// <summary>
        /// Revised description.
        /// </summary>
        public const System.String REVISED_DESCRIPTION = "RevisedDescription";

        /// <summary>
        /// Ambiguities found.
        /// </summary>
        public const System.String AMBIGUITIES_FOUND = "AmbiguitiesFound";

        /// <summary>
        /// Comments.
        /// </summary>
        public const System.String COMMENTS = "Comments";

        /// <summary>
        /// Highest estimated effort in development units. 
        /// </summary>
        public const System.String HIGH_EFFORT = "HighEffort";

        /// <summary>
        /// Expected estimated effort in development units. 
        /// </summary> 
        public const System.String EXPECTED_EFFORT = "ExpectedEffort";

        /// <summary>
        /// Lowest estimated effort in development units. 
        /// </summary>
        public const System.String LOW_EFFORT = "LowEffort";

        /// <summary>
        /// Notes
        /// </summary>
        public const System.String NOTES = "Notes";

        // View properties
        /// <summary>
        /// Defines the AmIReponsible view property name.
        /// </summary>
        public const System.String AM_I_RESPONSIBLE = "AmIResponsible";

        /// <summary>
        /// Model view field.
        /// </summary>
        public const System.String READ_ONLY = "ReadOnly";

        /// <summary>
        /// Defines the ShareState view property name.
        /// </summary>
        public const System.String SHARE_STATE = "ShareState";

        /// <summary>
        /// Defines the MyLock view property name.
        /// </summary>
        public const System.String MY_LOCK = "MyLock";

        /// <summary>
        /// Defines the ReadStatus view property name.
        /// </summary>
        public const System.String READ_STATUS = "ReadStatus";

        /// <summary>
        /// Defines the Flag view property name.
        /// </summary>
        public const System.String FLAG = "Flag";

        /// <summary>
        /// Defines the Status view property name.
        /// </summary>
        public const System.String STATUS = "Status";

        /// <summary>
        /// Defines the Priority view property name.
        /// </summary>
        public const System.String PRIORITY = "Priority";

        /// <summary>
        /// Defines the Disabled view property name.
        /// </summary>
        public const System.String DISABLED = "Disabled";

        /// <summary>
        /// Defines the Type view property name.
        /// </summary>
        public const System.String TYPE = "Type";
    }
}
