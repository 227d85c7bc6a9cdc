/*
 * Defines integer access-right bit masks, grouped by prefix into generic, server, view, promotion
 * state, item, file and component rights. Many values repeat both across groups and within a
 * group, so a bit value on its own does not tell which right it names.
 */
namespace com.quavavio.starteam
{
    public class Permission
    {
        /// <summary>
        /// Generic rights use the low bits 1, 2 and 16 through 256; bits 4 and 8 are taken by the
        /// item locking constants below.
        /// </summary>
        public const int GENERIC_AQUIRE_OWNERSHIP = 1;
        public const int GENERIC_CHANGE_ACCESS_RIGHTS = 2;
        public const int GENERIC_SEE_OBJECT = 16;
        public const int GENERIC_MODIFY_OBJECT = 32;
        public const int GENERIC_DELETE_OBJECT = 64;
        public const int GENERIC_PURGE_OBJECT = 128;
        public const int GENERIC_CREATE_NEW_OBJECT = 256;
        public const int SERVER_MODIFY_SCHEMA = 4096;
        public const int SERVER_CREATE_PROJECT = 65536;
        public const int SERVER_ADMINISTER_COMPONENT_RIGHTS = 131072;
        public const int SERVER_REPLICATION_RIGHTS = 524288;
        public const int SERVER_VIEW_LOG = 1048576;
        public const int SERVER_VIEW_DIAGNOSTICS = 2097152;
        public const int SERVER_VIEW_CONFIGURATION = 4194304;
        public const int SERVER_MODIFY_CONFIGURATION = 8388608;
        public const int SERVER_VIEW_SYSTEM_POLICY = 16777216;
        public const int SERVER_MODIFY_SYSTEM_POLICY = 33554432;
        public const int SERVER_ADMIN_REMOTELY = 67108864;
        public const int SERVER_ADMIN_USER_ACCOUNTS = 134217728;
        public const int SERVER_VIEW_SECURITY_LOG = 268435456;
        public const int SERVER_ADD_COLLABORATION_USER = 536870912;
        public const int SERVER_VIEW_COMMAND_STATS = 1073741824;
        /// <summary>
        /// The plain label names equal their view-label forms, so VIEW_CREATE_LABEL and
        /// VIEW_CREATE_VIEW_LABEL are both 1048576. That same value is also SERVER_VIEW_LOG and
        /// FILE_CHECKIN.
        /// </summary>
        public const int VIEW_CREATE_LABEL = 1048576;
        public const int VIEW_CREATE_VIEW_LABEL = 1048576;
        public const int VIEW_CREATE_REVISION_LABEL = 65536;
        public const int VIEW_EDIT_LABEL = 2097152;
        public const int VIEW_EDIT_VIEW_LABEL = 2097152;
        public const int VIEW_EDIT_REVISION_LABEL = 131072;
        public const int VIEW_DELETE_LABEL = 4194304;
        public const int VIEW_DELETE_VIEW_LABEL = 4194304;
        public const int VIEW_DELETE_REVISION_LABEL = 262144;
        public const int VIEW_DEFINE_PROMOTION_MODEL = 16777216;
        public const int VIEW_MODIFY_PROMOTION_STATUS = 33554432;
        public const int PROMOTION_STATE_MODIFY_STATUS = 131072;
        public const int ITEM_SEE_HISTORY = 4096;
        public const int ITEM_SEE_LINKS = 8192;
        public const int ITEM_LOCK_EXCLUSIVELY = 4;
        public const int ITEM_BREAK_EXCLUSIVE_LOCK = 8;
        public const int ITEM_PERFORM_MAINTENANCE = 2048;
        /// <summary>
        /// ITEM_ADD_LABEL and ITEM_DETACH_LABEL equal their view-label forms, while the
        /// revision-label forms use separate high bits.
        /// </summary>
        public const int ITEM_ADD_LABEL = 16384;
        public const int ITEM_ADD_TO_VIEW_LABEL = 16384;
        public const int ITEM_ADD_TO_REVISION_LABEL = 67108864;
        public const int ITEM_ADJUST_LABEL = 32768;
        public const int ITEM_DETACH_LABEL = 65536;
        public const int ITEM_DETACH_FROM_VIEW_LABEL = 65536;
        public const int ITEM_DETACH_FROM_REVISION_LABEL = 134217728;
        public const int ITEM_CREATE_LINKS = 131072;
        public const int ITEM_MODIFY_LINKS = 262144;
        public const int ITEM_DELETE_LINKS = 524288;
        public const int ITEM_SHARE_MOVE = 512;
        public const int ITEM_MODIFY_BEHAVIOR = 1024;
        public const int FILE_CHECKIN = 1048576;
        public const int FILE_CHECKOUT = 2097152;
        /// <summary>
        /// This is not a single bit: 3145728 is 1048576 plus 2097152, the same two bits as
        /// FILE_CHECKIN and FILE_CHECKOUT.
        /// </summary>
        public const int COMPONENT_CREATE_FILTERS = 3145728;
        public const int COMPONENT_CREATE_QUERIES = 4194304;
    }
}
