/*
 * Defines the numeric codes for server-level commands, each followed by a static string field
 * named after it, plus smaller option values that go with some of them: user and group selectors,
 * add or edit choices, admin operations, log filters and command modes. The integers are
 * compile-time constants, so any code using them has the values built in and must be rebuilt if
 * one changes. The option values reuse small numbers such as 0 to 4, which also appear as command
 * codes, so what a number means depends on where it is used. No name string gets a value here, so
 * each one is null until assigned.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;

namespace com.quavavio.starteam.vts.commands
{
    /// <summary>
    /// The class is sealed and has only static data, so an instance holds nothing of its own. The
    /// public constructor exists, but an object made with it offers only ToString and cloning.
    /// </summary>
    [JavaFlags(32)]
    sealed class ServerCommands
    {
        /// <summary>
        /// Codes 1 to 5 and 10 to 14 are the two lowest command blocks. No other constant in this
        /// class uses 6, 7 or 9, and 8 appears only as the SeverityAssert log bit.
        /// </summary>
        public const int SRVR_CMD_GET_SESSION_TAG = 1;
        /// <summary>
        /// This field has no initializer, so by the language default it is null until something
        /// assigns it. Every _NAME field in this class is the same.
        /// </summary>
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SESSION_TAG_NAME;
        public const int SRVR_CMD_GET_REQUIRED_ENCRYPTION_LEVEL = 2;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_REQUIRED_ENCRYPTION_LEVEL_NAME;
        public const int SRVR_CMD_GET_SERVER_PARAMS = 3;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SERVER_PARAMS_NAME;
        public const int SRVR_CMD_SERVER_CONNECT = 4;
        [JavaFlags(25)]
        public static string SRVR_CMD_SERVER_CONNECT_NAME;
        public const int SRVR_CMD_SERVER_RECONNECT = 5;
        [JavaFlags(25)]
        public static string SRVR_CMD_SERVER_RECONNECT_NAME;
        public const int SRVR_CMD_BEGIN_LOGIN = 10;
        [JavaFlags(25)]
        public static string SRVR_CMD_BEGIN_LOGIN_NAME;
        /// <summary>
        /// The key-exchange codes are the consecutive values 11, 12 and 13, so they sit between
        /// BEGIN_LOGIN (10) and SERVER_LOGIN (14) in numeric order.
        /// </summary>
        public const int SRVR_CMD_KEY_EXCHANGE_PHASE0 = 11;
        [JavaFlags(25)]
        public static string SRVR_CMD_KEY_EXCHANGE_PHASE0_NAME;
        public const int SRVR_CMD_KEY_EXCHANGE_PHASE12 = 12;
        [JavaFlags(25)]
        public static string SRVR_CMD_KEY_EXCHANGE_PHASE12_NAME;
        public const int SRVR_CMD_KEY_EXCHANGE_PHASE3 = 13;
        [JavaFlags(25)]
        public static string SRVR_CMD_KEY_EXCHANGE_PHASE3_NAME;
        public const int SRVR_CMD_SERVER_LOGIN = 14;
        [JavaFlags(25)]
        public static string SRVR_CMD_SERVER_LOGIN_NAME;
        /// <summary>
        /// 51 and 52 are a get and a set on adjacent codes. The same pattern recurs at 103/104,
        /// 105/106, 115/116, 2011/2012, 2032/2033 and 2037/2038, with the get always on the lower
        /// number.
        /// </summary>
        public const int SRVR_CMD_CONFIGURATION_GET = 51;
        [JavaFlags(25)]
        public static string SRVR_CMD_CONFIGURATION_GET_NAME;
        public const int SRVR_CMD_CONFIGURATION_SET = 52;
        [JavaFlags(25)]
        public static string SRVR_CMD_CONFIGURATION_SET_NAME;
        /// <summary>
        /// 102 starts a block that runs up to 118 (TEST_LDAP, declared much further down). Values
        /// 110 to 114 and 117 have no constant in this class.
        /// </summary>
        public const int SRVR_CMD_GET_MAIL_AVAILABILITY = 102;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_MAIL_AVAILABILITY_NAME;
        /// <summary>
        /// The event-handler and hive constants use the prefix SRVR_COMMAND_ rather than SRVR_CMD_,
        /// as TEST_LDAP does, so a search by prefix has to look for both.
        /// </summary>
        public const int SRVR_COMMAND_GET_EVENT_HANDLER_PROPERTIES = 103;
        [JavaFlags(25)]
        public static string SRVR_COMMAND_GET_EVENT_HANDLER_PROPERTIES_NAME;
        public const int SRVR_COMMAND_SET_EVENT_HANDLER_PROPERTIES = 104;
        [JavaFlags(25)]
        public static string SRVR_COMMAND_SET_EVENT_HANDLER_PROPERTIES_NAME;
        public const int SRVR_COMMAND_GET_EVENT_HANDLER_PROFILE = 105;
        [JavaFlags(25)]
        public static string SRVR_COMMAND_GET_EVENT_HANDLER_PROFILE_NAME;
        public const int SRVR_COMMAND_SET_EVENT_HANDLER_PROFILE = 106;
        [JavaFlags(25)]
        public static string SRVR_COMMAND_SET_EVENT_HANDLER_PROFILE_NAME;
        public const int SRVR_COMMAND_GET_EVENT_HANDLER_PROFILE_NAMES = 107;
        [JavaFlags(25)]
        public static string SRVR_COMMAND_GET_EVENT_HANDLER_PROFILE_NAMES_NAME;
        public const int SRVR_COMMAND_DELETE_EVENT_HANDLER_PROFILE = 108;
        [JavaFlags(25)]
        public static string SRVR_COMMAND_DELETE_EVENT_HANDLER_PROFILE_NAME;
        public const int SRVR_COMMAND_GET_EVENT_HANDLER_NAMES = 109;
        [JavaFlags(25)]
        public static string SRVR_COMMAND_GET_EVENT_HANDLER_NAMES_NAME;
        public const int SRVR_COMMAND_GET_HIVES = 115;
        [JavaFlags(25)]
        public static string SRVR_COMMAND_GET_HIVES_NAME;
        public const int SRVR_COMMAND_SET_HIVES = 116;
        [JavaFlags(25)]
        public static string SRVR_COMMAND_SET_HIVES_NAME;
        /// <summary>
        /// The 9034 to 9039 block is far from its neighbours in value. Declaration order here does
        /// not follow numeric order, since the next constant is 1001.
        /// </summary>
        public const int SRVR_CMD_VALIDATE_VSS_INI_PATH = 9034;
        [JavaFlags(25)]
        public static string SRVR_CMD_VALIDATE_VSS_INI_PATH_NAME;
        public const int SRVR_CMD_VALIDATE_PVCS_CFG_PATH = 9035;
        [JavaFlags(25)]
        public static string SRVR_CMD_VALIDATE_PVCS_CFG_PATH_NAME;
        public const int SRVR_CMD_GET_VSS_PROJECT_TREE = 9036;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_VSS_PROJECT_TREE_NAME;
        public const int SRVR_CMD_GET_ALL_PVCS_ARCHIVES = 9037;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_ALL_PVCS_ARCHIVES_NAME;
        public const int SRVR_CMD_INITIALIZE_FOREIGN_ACCESS = 9038;
        [JavaFlags(25)]
        public static string SRVR_CMD_INITIALIZE_FOREIGN_ACCESS_NAME;
        public const int SRVR_CMD_SET_FOREIGN_PROJECT_PW = 9039;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_FOREIGN_PROJECT_PW_NAME;
        /// <summary>
        /// The project block runs from 1001 to 1053 with gaps; for example, 1003 to 1010 and 1025
        /// to 1050 have no constant in this class.
        /// </summary>
        public const int SRVR_CMD_GET_PROJECT_LIST = 1001;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_PROJECT_LIST_NAME;
        public const int SRVR_CMD_GET_PROJECT_VIEWS = 1002;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_PROJECT_VIEWS_NAME;
        public const int SRVR_CMD_PROJECT_LOGIN = 1011;
        [JavaFlags(25)]
        public static string SRVR_CMD_PROJECT_LOGIN_NAME;
        public const int SRVR_CMD_PROJECT_LOGOUT = 1013;
        [JavaFlags(25)]
        public static string SRVR_CMD_PROJECT_LOGOUT_NAME;
        public const int SRVR_CMD_RELEASE_CLIENT = 1021;
        [JavaFlags(25)]
        public static string SRVR_CMD_RELEASE_CLIENT_NAME;
        public const int SRVR_CMD_UPDATE_SERVER_INFO = 1022;
        [JavaFlags(25)]
        public static string SRVR_CMD_UPDATE_SERVER_INFO_NAME;
        public const int SRVR_CMD_GET_USAGE_DATA = 1023;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_USAGE_DATA_NAME;
        public const int SRVR_CMD_GET_LICENSE_INFO = 1024;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LICENSE_INFO_NAME;
        public const int SRVR_CMD_PROJECT_CREATE = 1051;
        [JavaFlags(25)]
        public static string SRVR_CMD_PROJECT_CREATE_NAME;
        public const int SRVR_CMD_PROJECT_OPEN = 1052;
        [JavaFlags(25)]
        public static string SRVR_CMD_PROJECT_OPEN_NAME;
        public const int SRVR_CMD_PROJECT_CLOSE = 1053;
        [JavaFlags(25)]
        public static string SRVR_CMD_PROJECT_CLOSE_NAME;
        /// <summary>
        /// 2001 opens the user, group and administration range, which reaches 2060 with
        /// GET_GROUP_MEMBERS further down.
        /// </summary>
        public const int SRVR_CMD_GET_USERS_AND_GROUPS = 2001;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_USERS_AND_GROUPS_NAME;
        /// <summary>
        /// USERSONLY, GROUPSONLY and BOTH are 1, 2 and 3, the same numbers as GET_SESSION_TAG and
        /// the next two command codes, so their value alone cannot tell them apart from those
        /// codes. BOTH equals 1 | 2 = 3, the union of the other two.
        /// </summary>
        public const int SRVR_CMD_GET_USERSONLY = 1;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_USERSONLY_NAME;
        public const int SRVR_CMD_GET_GROUPSONLY = 2;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_GROUPSONLY_NAME;
        public const int SRVR_CMD_GET_BOTH_USERS_AND_GROUPS = 3;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_BOTH_USERS_AND_GROUPS_NAME;
        public const int SRVR_CMD_GET_EMAIL_USERS = 2003;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_EMAIL_USERS_NAME;
        public const int SRVR_CMD_GET_USER_PERSONAL_INFO = 2011;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_USER_PERSONAL_INFO_NAME;
        public const int SRVR_CMD_SET_USER_PERSONAL_INFO = 2012;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_USER_PERSONAL_INFO_NAME;
        public const int SRVR_CMD_SET_USER_PASSWORD = 2013;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_USER_PASSWORD_NAME;
        public const int SRVR_CMD_GET_GROUP_INFO = 2021;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_GROUP_INFO_NAME;
        public const int SRVR_CMD_ADD_EDIT_GROUP_INFO = 2022;
        [JavaFlags(25)]
        public static string SRVR_CMD_ADD_EDIT_GROUP_INFO_NAME;
        /// <summary>
        /// Group ADD and EDIT are 1 and 2, and the user add/edit pair below uses the same numbers.
        /// Changing one pair without the other breaks that match.
        /// </summary>
        public const int SRVR_CMD_ADD_EDIT_GROUP_INFO_ADD = 1;
        [JavaFlags(25)]
        public static string SRVR_CMD_ADD_EDIT_GROUP_INFO_ADD_NAME;
        public const int SRVR_CMD_ADD_EDIT_GROUP_INFO_EDIT = 2;
        [JavaFlags(25)]
        public static string SRVR_CMD_ADD_EDIT_GROUP_INFO_EDIT_NAME;
        public const int SRVR_CMD_DROP_GROUP = 2023;
        [JavaFlags(25)]
        public static string SRVR_CMD_DROP_GROUP_NAME;
        public const int SRVR_CMD_GET_USER_INFO = 2024;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_USER_INFO_NAME;
        public const int SRVR_CMD_ADD_EDIT_USER_INFO = 2025;
        [JavaFlags(25)]
        public static string SRVR_CMD_ADD_EDIT_USER_INFO_NAME;
        public const int SRVR_CMD_ADD_EDIT_USER_INFO_ADD = 1;
        [JavaFlags(25)]
        public static string SRVR_CMD_ADD_EDIT_USER_INFO_ADD_NAME;
        public const int SRVR_CMD_ADD_EDIT_USER_INFO_EDIT = 2;
        [JavaFlags(25)]
        public static string SRVR_CMD_ADD_EDIT_USER_INFO_EDIT_NAME;
        public const int SRVR_CMD_DROP_USER = 2026;
        [JavaFlags(25)]
        public static string SRVR_CMD_DROP_USER_NAME;
        public const int SRVR_CMD_GET_MIN_PASSWORD_LENGTH = 2027;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_MIN_PASSWORD_LENGTH_NAME;
        /// <summary>
        /// The operation values after 2028 are separate choices, not bits. Combined by OR, UNLOCK |
        /// REACTIVATE (1 | 2 = 3) would equal SUSPEND.
        /// </summary>
        public const int SRVR_CMD_USER_ADMIN_OPERATION = 2028;
        [JavaFlags(25)]
        public static string SRVR_CMD_USER_ADMIN_OPERATION_NAME;
        public const int SRVR_CMD_USER_ADMIN_OPERATION_UNLOCK = 1;
        [JavaFlags(25)]
        public static string SRVR_CMD_USER_ADMIN_OPERATION_UNLOCK_NAME;
        public const int SRVR_CMD_USER_ADMIN_OPERATION_REACTIVATE = 2;
        [JavaFlags(25)]
        public static string SRVR_CMD_USER_ADMIN_OPERATION_REACTIVATE_NAME;
        public const int SRVR_CMD_USER_ADMIN_OPERATION_SUSPEND = 3;
        [JavaFlags(25)]
        public static string SRVR_CMD_USER_ADMIN_OPERATION_SUSPEND_NAME;
        public const int SRVR_CMD_USER_ADMIN_OPERATION_FORCE_PASSWORD_CHANGE = 4;
        [JavaFlags(25)]
        public static string SRVR_CMD_USER_ADMIN_OPERATION_FORCE_PASSWORD_CHANGE_NAME;
        /// <summary>
        /// FORCE_LOGOUT jumps to 11, leaving 5 to 10 undefined here. The operation values are
        /// therefore not contiguous and cannot index a five-slot table directly.
        /// </summary>
        public const int SRVR_CMD_USER_ADMIN_OPERATION_FORCE_LOGOUT = 11;
        [JavaFlags(25)]
        public static string SRVR_CMD_USER_ADMIN_OPERATION_FORCE_LOGOUT_NAME;
        public const int SRVR_CMD_ACCESS_CHECK = 2029;
        [JavaFlags(25)]
        public static string SRVR_CMD_ACCESS_CHECK_NAME;
        public const int SRVR_CMD_ACCESS_TEST = 2030;
        [JavaFlags(25)]
        public static string SRVR_CMD_ACCESS_TEST_NAME;
        public const int SRVR_CMD_GET_MAIN_LOG_LAST64K = 2031;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_MAIN_LOG_LAST64K_NAME;
        /// <summary>
        /// GET_LOG is 2046 but is declared between 2031 and 2032. Its option values follow it here
        /// rather than sitting near 2046.
        /// </summary>
        public const int SRVR_CMD_GET_LOG = 2046;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_NAME;
        /// <summary>
        /// LogMain, LocaleDefault, SERVER and MODE_ALL are all 0, so each matches the value an
        /// unset int field already holds.
        /// </summary>
        public const int SRVR_CMD_GET_LOG_LogMain = 0;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_LogMain_NAME;
        /// <summary>
        /// LocaleDefault (0) and LocaleLocalized (1) are a two-way choice. They share 0 and 1 with
        /// other sets here, including MODE_ALL and MODE_ERRORS.
        /// </summary>
        public const int SRVR_CMD_GET_LOG_LocaleDefault = 0;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_LocaleDefault_NAME;
        public const int SRVR_CMD_GET_LOG_LocaleLocalized = 1;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_LocaleLocalized_NAME;
        /// <summary>
        /// SeverityAll is 15, the OR of the four single-bit severities below (1 | 2 | 4 | 8). A
        /// mask of Warning and Error alone would be 2 | 4 = 6, and (mask &amp; SeverityError) != 0
        /// tests for one level.
        /// </summary>
        public const int SRVR_CMD_GET_LOG_SeverityAll = 15;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_SeverityAll_NAME;
        public const int SRVR_CMD_GET_LOG_SeverityMessage = 1;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_SeverityMessage_NAME;
        public const int SRVR_CMD_GET_LOG_SeverityWarning = 2;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_SeverityWarning_NAME;
        public const int SRVR_CMD_GET_LOG_SeverityError = 4;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_SeverityError_NAME;
        public const int SRVR_CMD_GET_LOG_SeverityAssert = 8;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_SeverityAssert_NAME;
        public const int SRVR_CMD_GET_LOG_SERVER = 0;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_SERVER_NAME;
        /// <summary>
        /// MODE_ALL (0) and MODE_ERRORS (1) are plain alternatives, not bits, unlike the severity
        /// values just above.
        /// </summary>
        public const int SRVR_CMD_GET_LOG_MODE_ALL = 0;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_MODE_ALL_NAME;
        public const int SRVR_CMD_GET_LOG_MODE_ERRORS = 1;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_LOG_MODE_ERRORS_NAME;
        public const int SRVR_CMD_GET_SERVER_CONFIG = 2032;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SERVER_CONFIG_NAME;
        public const int SRVR_CMD_SET_SERVER_CONFIG = 2033;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_SERVER_CONFIG_NAME;
        /// <summary>
        /// TEST_LDAP is declared among the 2030s, but its value 118 belongs with the 102 to 116
        /// event-handler and hive codes.
        /// </summary>
        public const int SRVR_COMMAND_TEST_LDAP = 118;
        [JavaFlags(25)]
        public static string SRVR_COMMAND_TEST_LDAP_NAME;
        /// <summary>
        /// The ACL codes are three consecutive values: get at 2034, drop at 2035 and set at 2036.
        /// </summary>
        public const int SRVR_CMD_GET_SERVER_ACL = 2034;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SERVER_ACL_NAME;
        public const int SRVR_CMD_DROP_SERVER_ACL = 2035;
        [JavaFlags(25)]
        public static string SRVR_CMD_DROP_SERVER_ACL_NAME;
        public const int SRVR_CMD_SET_SERVER_ACL = 2036;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_SERVER_ACL_NAME;
        public const int SRVR_CMD_GET_SYSTEM_POLICY = 2037;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SYSTEM_POLICY_NAME;
        public const int SRVR_CMD_SET_SYSTEM_POLICY = 2038;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_SYSTEM_POLICY_NAME;
        public const int SRVR_CMD_GET_SECURITY_LOG = 2039;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SECURITY_LOG_NAME;
        public const int SRVR_CMD_GET_SERVER_COMMAND_STATS = 2040;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SERVER_COMMAND_STATS_NAME;
        /// <summary>
        /// The four values after SET_SERVER_COMMAND_MODE are 1 to 4. The GET_SERVER_COMMAND_MODE
        /// values at 2045 repeat the same numbers, so constants with the same suffix from either
        /// set compare equal.
        /// </summary>
        public const int SRVR_CMD_SET_SERVER_COMMAND_MODE = 2041;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_SERVER_COMMAND_MODE_NAME;
        public const int SRVR_CMD_SET_SERVER_COMMAND_MODE_LOCK = 1;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_SERVER_COMMAND_MODE_LOCK_NAME;
        public const int SRVR_CMD_SET_SERVER_COMMAND_MODE_UNLOCK = 2;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_SERVER_COMMAND_MODE_UNLOCK_NAME;
        public const int SRVR_CMD_SET_SERVER_COMMAND_MODE_EXCLUSIVE = 3;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_SERVER_COMMAND_MODE_EXCLUSIVE_NAME;
        public const int SRVR_CMD_SET_SERVER_COMMAND_MODE_BACKUP = 4;
        [JavaFlags(25)]
        public static string SRVR_CMD_SET_SERVER_COMMAND_MODE_BACKUP_NAME;
        /// <summary>
        /// SHUTDOWN and RESTART are 2042 and 2043, and GET_SERVER_COMMAND_MODE is 2045. No constant
        /// in this class uses 2044.
        /// </summary>
        public const int SRVR_CMD_SHUTDOWN = 2042;
        [JavaFlags(25)]
        public static string SRVR_CMD_SHUTDOWN_NAME;
        public const int SRVR_CMD_RESTART = 2043;
        [JavaFlags(25)]
        public static string SRVR_CMD_RESTART_NAME;
        public const int SRVR_CMD_GET_SERVER_COMMAND_MODE = 2045;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SERVER_COMMAND_MODE_NAME;
        public const int SRVR_CMD_GET_SERVER_COMMAND_MODE_LOCK = 1;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SERVER_COMMAND_MODE_LOCK_NAME;
        public const int SRVR_CMD_GET_SERVER_COMMAND_MODE_UNLOCK = 2;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SERVER_COMMAND_MODE_UNLOCK_NAME;
        public const int SRVR_CMD_GET_SERVER_COMMAND_MODE_EXCLUSIVE = 3;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SERVER_COMMAND_MODE_EXCLUSIVE_NAME;
        public const int SRVR_CMD_GET_SERVER_COMMAND_MODE_BACKUP = 4;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_SERVER_COMMAND_MODE_BACKUP_NAME;
        /// <summary>
        /// 2060 is declared before 2050, another place where the order here differs from numeric
        /// order.
        /// </summary>
        public const int SRVR_CMD_GET_GROUP_MEMBERS = 2060;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_GROUP_MEMBERS_NAME;
        public const int SRVR_CMD_GET_COMPONENT_LIST = 2050;
        [JavaFlags(25)]
        public static string SRVR_CMD_GET_COMPONENT_LIST_NAME;
        /// <summary>
        /// 65000 and 65001 are the largest codes here. Every constant in this class is below 65536,
        /// the unit that ServiceID's values are multiples of.
        /// </summary>
        public const int SRVR_CMD_TEST_COMMAND_EXCEPTION_1 = 65000;
        [JavaFlags(25)]
        public static string SRVR_CMD_TEST_COMMAND_EXCEPTION_1_NAME;
        public const int SRVR_CMD_TEST_COMMAND_EXCEPTION_2 = 65001;
        [JavaFlags(25)]
        public static string SRVR_CMD_TEST_COMMAND_EXCEPTION_2_NAME;

        public ServerCommands()
        {
        }

        /// <summary>
        /// The result of ObjectImpl.clone is discarded, so that call matters only for its side
        /// effects, such as the CloneNotSupportedException declared above. The returned object is
        /// the shallow copy from object.MemberwiseClone.
        /// </summary>
        [JavaFlags(0x8004)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// The string form comes from the runtime library's ObjectImpl helper rather than from
        /// object.ToString.
        /// </summary>
        [JavaFlags(0x8001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
