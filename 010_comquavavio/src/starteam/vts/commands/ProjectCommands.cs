/*
 * Holds the numeric codes for the project-level commands of this vts layer, each paired with a
 * static string that repeats the constant's own identifier, so code can use the integer and report
 * it by name. The codes fall into ranges by topic: session, project, view, folder, item,
 * access-control and ownership commands in the 10000s, labels from 10201, links from 10300,
 * promotion at 10400 and view comparison at 20070. A few entries are small argument values rather
 * than command codes: ACL container selectors, container classes, label scopes and a link-create
 * option. The class also hides MemberwiseClone and overrides ToString, routing both through the
 * vjsharp runtime's object helpers.
 */
namespace com.quavavio.starteam.vts.commands
{
 using System;
	
/// <summary>
/// Sealed and internal, so nothing outside this assembly can subclass or reference it; every member
/// except the two object overrides is static, because const fields are implicitly static.
/// </summary>
internal sealed class ProjectCommands
{
/// <summary>
/// The integers are const and fixed at compile time, while each _NAME string is a static field;
/// when adding a command, add both and keep the string equal to the identifier, as every existing
/// pair does.
/// </summary>
public const int PROJ_CMD_PING = 10001;
public static System.String PROJ_CMD_PING_NAME = "PROJ_CMD_PING";
public const int PROJ_CMD_SET_LOCALE = 10005;
public static System.String PROJ_CMD_SET_LOCALE_NAME = "PROJ_CMD_SET_LOCALE";
/// <summary>
/// Project deletion and property get/set use 10083, 10085 and 10086; 10084 is not assigned in this
/// table.
/// </summary>
public const int PROJ_CMD_DELETE_PROJECT = 10083;
public static System.String PROJ_CMD_DELETE_PROJECT_NAME = "PROJ_CMD_DELETE_PROJECT";
public const int PROJ_CMD_GET_PROJECT_PROPERTIES = 10085;
public static System.String PROJ_CMD_GET_PROJECT_PROPERTIES_NAME = "PROJ_CMD_GET_PROJECT_PROPERTIES";
public const int PROJ_CMD_SET_PROJECT_PROPERTIES = 10086;
public static System.String PROJ_CMD_SET_PROJECT_PROPERTIES_NAME = "PROJ_CMD_SET_PROJECT_PROPERTIES";
/// <summary>
/// View commands occupy 10090 to 10099, with gaps at 10096 and 10097; the folder-path code sits
/// just past them at 10100.
/// </summary>
public const int PROJ_CMD_GET_VIEW_INFO = 10090;
public static System.String PROJ_CMD_GET_VIEW_INFO_NAME = "PROJ_CMD_GET_VIEW_INFO";
public const int PROJ_CMD_ADD_VIEW = 10091;
public static System.String PROJ_CMD_ADD_VIEW_NAME = "PROJ_CMD_ADD_VIEW";
public const int PROJ_CMD_GET_VIEWS = 10092;
public static System.String PROJ_CMD_GET_VIEWS_NAME = "PROJ_CMD_GET_VIEWS";
public const int PROJ_CMD_GET_VIEW_PROPERTIES = 10093;
public static System.String PROJ_CMD_GET_VIEW_PROPERTIES_NAME = "PROJ_CMD_GET_VIEW_PROPERTIES";
public const int PROJ_CMD_SET_VIEW_PROPERTIES = 10094;
public static System.String PROJ_CMD_SET_VIEW_PROPERTIES_NAME = "PROJ_CMD_SET_VIEW_PROPERTIES";
public const int PROJ_CMD_DELETE_VIEW = 10095;
public static System.String PROJ_CMD_DELETE_VIEW_NAME = "PROJ_CMD_DELETE_VIEW";
public const int PROJ_CMD_SWITCH_VIEW = 10098;
public static System.String PROJ_CMD_SWITCH_VIEW_NAME = "PROJ_CMD_SWITCH_VIEW";
public const int PROJ_CMD_SWITCH_VIEW_CONFIG = 10099;
public static System.String PROJ_CMD_SWITCH_VIEW_CONFIG_NAME = "PROJ_CMD_SWITCH_VIEW_CONFIG";
/// <summary>
/// Codes are not listed in numeric order: after the view block reaches 10099, folder commands drop
/// back to 10021, so check the whole table for a clash before choosing a new number.
/// </summary>
public const int PROJ_CMD_GET_FOLDERS = 10021;
public static System.String PROJ_CMD_GET_FOLDERS_NAME = "PROJ_CMD_GET_FOLDERS";
public const int PROJ_CMD_ADD_FOLDERS = 10023;
public static System.String PROJ_CMD_ADD_FOLDERS_NAME = "PROJ_CMD_ADD_FOLDERS";
public const int PROJ_CMD_DELETE_FOLDER = 10024;
public static System.String PROJ_CMD_DELETE_FOLDER_NAME = "PROJ_CMD_DELETE_FOLDER";
public const int PROJ_CMD_MOVE_FOLDER = 10025;
public static System.String PROJ_CMD_MOVE_FOLDER_NAME = "PROJ_CMD_MOVE_FOLDER";
public const int PROJ_CMD_SHARE_FOLDER = 10026;
public static System.String PROJ_CMD_SHARE_FOLDER_NAME = "PROJ_CMD_SHARE_FOLDER";
public const int PROJ_CMD_GET_FOLDER_PROPERTIES = 10053;
public static System.String PROJ_CMD_GET_FOLDER_PROPERTIES_NAME = "PROJ_CMD_GET_FOLDER_PROPERTIES";
public const int PROJ_CMD_SET_FOLDER_PROPERTIES = 10054;
public static System.String PROJ_CMD_SET_FOLDER_PROPERTIES_NAME = "PROJ_CMD_SET_FOLDER_PROPERTIES";
public const int PROJ_CMD_GET_FOLDER_PATH = 10100;
public static System.String PROJ_CMD_GET_FOLDER_PATH_NAME = "PROJ_CMD_GET_FOLDER_PATH";
/// <summary>
/// Item commands take 10060 to 10065, leaving 10064 unassigned here.
/// </summary>
public const int PROJ_CMD_GET_ITEM_PROPERTIES = 10060;
public static System.String PROJ_CMD_GET_ITEM_PROPERTIES_NAME = "PROJ_CMD_GET_ITEM_PROPERTIES";
public const int PROJ_CMD_SET_ITEM_PROPERTIES = 10061;
public static System.String PROJ_CMD_SET_ITEM_PROPERTIES_NAME = "PROJ_CMD_SET_ITEM_PROPERTIES";
public const int PROJ_CMD_GET_ITEM_REFERENCES = 10062;
public static System.String PROJ_CMD_GET_ITEM_REFERENCES_NAME = "PROJ_CMD_GET_ITEM_REFERENCES";
public const int PROJ_CMD_GET_ITEM_REFERENCE = 10063;
public static System.String PROJ_CMD_GET_ITEM_REFERENCE_NAME = "PROJ_CMD_GET_ITEM_REFERENCE";
public const int PROJ_CMD_GET_ITEM_REVISIONS = 10065;
public static System.String PROJ_CMD_GET_ITEM_REVISIONS_NAME = "PROJ_CMD_GET_ITEM_REVISIONS";
/// <summary>
/// Container ACL get and set are 10011 and 10012; the three constants between them are not command
/// codes but selector values.
/// </summary>
public const int PROJ_CMD_GET_CONTAINER_ACL = 10011;
public static System.String PROJ_CMD_GET_CONTAINER_ACL_NAME = "PROJ_CMD_GET_CONTAINER_ACL";
/// <summary>
/// These selectors (0 folder, 1 view, 2 project) overlap the label scope values and the link-create
/// option, so a bare 0, 1 or 2 does not say which group it came from; read it only together with
/// the command it accompanies.
/// </summary>
public const int PROJ_CMD_CONTAINER_ACL_FOLDER = 0;
public static System.String PROJ_CMD_CONTAINER_ACL_FOLDER_NAME = "PROJ_CMD_CONTAINER_ACL_FOLDER";
public const int PROJ_CMD_CONTAINER_ACL_VIEW = 1;
public static System.String PROJ_CMD_CONTAINER_ACL_VIEW_NAME = "PROJ_CMD_CONTAINER_ACL_VIEW";
public const int PROJ_CMD_CONTAINER_ACL_PROJECT = 2;
public static System.String PROJ_CMD_CONTAINER_ACL_PROJECT_NAME = "PROJ_CMD_CONTAINER_ACL_PROJECT";
public const int PROJ_CMD_SET_CONTAINER_ACL = 10012;
public static System.String PROJ_CMD_SET_CONTAINER_ACL_NAME = "PROJ_CMD_SET_CONTAINER_ACL";
public const int PROJ_CMD_GET_CONTAINER_LEVEL_ACL = 10013;
public static System.String PROJ_CMD_GET_CONTAINER_LEVEL_ACL_NAME = "PROJ_CMD_GET_CONTAINER_LEVEL_ACL";
/// <summary>
/// Container classes are negative, which keeps them apart from the non-negative selectors above;
/// note the two schemes order the kinds differently: selectors go folder 0, view 1, project 2,
/// while classes go project -2, view -3, folder -4.
/// </summary>
public const int PROJ_CMD_CONTAINER_CLASS_PROJECT = -2;
public static System.String PROJ_CMD_CONTAINER_CLASS_PROJECT_NAME = "PROJ_CMD_CONTAINER_CLASS_PROJECT";
public const int PROJ_CMD_CONTAINER_CLASS_VIEW = -3;
public static System.String PROJ_CMD_CONTAINER_CLASS_VIEW_NAME = "PROJ_CMD_CONTAINER_CLASS_VIEW";
public const int PROJ_CMD_CONTAINER_CLASS_FOLDER = -4;
public static System.String PROJ_CMD_CONTAINER_CLASS_FOLDER_NAME = "PROJ_CMD_CONTAINER_CLASS_FOLDER";
public const int PROJ_CMD_SET_CONTAINER_LEVEL_ACL = 10014;
public static System.String PROJ_CMD_SET_CONTAINER_LEVEL_ACL_NAME = "PROJ_CMD_SET_CONTAINER_LEVEL_ACL";
/// <summary>
/// Object ACL get/set (10015, 10016), item access check/test (10017, 10018) and owner get/acquire
/// (10019, 10020) form one run that ends just below the folder block at 10021.
/// </summary>
public const int PROJ_CMD_GET_OBJECT_ACL = 10015;
public static System.String PROJ_CMD_GET_OBJECT_ACL_NAME = "PROJ_CMD_GET_OBJECT_ACL";
public const int PROJ_CMD_SET_OBJECT_ACL = 10016;
public static System.String PROJ_CMD_SET_OBJECT_ACL_NAME = "PROJ_CMD_SET_OBJECT_ACL";
public const int PROJ_CMD_ITEM_ACCESS_CHECK = 10017;
public static System.String PROJ_CMD_ITEM_ACCESS_CHECK_NAME = "PROJ_CMD_ITEM_ACCESS_CHECK";
public const int PROJ_CMD_ITEM_ACCESS_TEST = 10018;
public static System.String PROJ_CMD_ITEM_ACCESS_TEST_NAME = "PROJ_CMD_ITEM_ACCESS_TEST";
public const int PROJ_CMD_GET_OWNER = 10019;
public static System.String PROJ_CMD_GET_OWNER_NAME = "PROJ_CMD_GET_OWNER";
public const int PROJ_CMD_ACQUIRE_OWNERSHIP = 10020;
public static System.String PROJ_CMD_ACQUIRE_OWNERSHIP_NAME = "PROJ_CMD_ACQUIRE_OWNERSHIP";
public const int PROJ_CMD_CONTAINER_ACCESS_CHECK = 10031;
public static System.String PROJ_CMD_CONTAINER_ACCESS_CHECK_NAME = "PROJ_CMD_CONTAINER_ACCESS_CHECK";
public const int PROJ_CMD_CONTAINER_ACCESS_TEST = 10032;
public static System.String PROJ_CMD_CONTAINER_ACCESS_TEST_NAME = "PROJ_CMD_CONTAINER_ACCESS_TEST";
/// <summary>
/// The OBJECT2 family repeats that run exactly 20 higher: 10035 to 10040 follow the same get, set,
/// check, test, owner, acquire order as 10015 to 10020.
/// </summary>
public const int PROJ_CMD_GET_OBJECT2_ACL = 10035;
public static System.String PROJ_CMD_GET_OBJECT2_ACL_NAME = "PROJ_CMD_GET_OBJECT2_ACL";
public const int PROJ_CMD_SET_OBJECT2_ACL = 10036;
public static System.String PROJ_CMD_SET_OBJECT2_ACL_NAME = "PROJ_CMD_SET_OBJECT2_ACL";
public const int PROJ_CMD_OBJECT_ACCESS_CHECK = 10037;
public static System.String PROJ_CMD_OBJECT_ACCESS_CHECK_NAME = "PROJ_CMD_OBJECT_ACCESS_CHECK";
public const int PROJ_CMD_OBJECT_ACCESS_TEST = 10038;
public static System.String PROJ_CMD_OBJECT_ACCESS_TEST_NAME = "PROJ_CMD_OBJECT_ACCESS_TEST";
public const int PROJ_CMD_GET_OBJECT_OWNER = 10039;
public static System.String PROJ_CMD_GET_OBJECT_OWNER_NAME = "PROJ_CMD_GET_OBJECT_OWNER";
public const int PROJ_CMD_ACQUIRE_OBJECT_OWNERSHIP = 10040;
public static System.String PROJ_CMD_ACQUIRE_OBJECT_OWNERSHIP_NAME = "PROJ_CMD_ACQUIRE_OBJECT_OWNERSHIP";
/// <summary>
/// Label commands start at 10201; 10204 is unassigned, and the EX variants resume at 10221.
/// </summary>
public const int PROJ_CMD_LABEL_GET_INFO = 10201;
public static System.String PROJ_CMD_LABEL_GET_INFO_NAME = "PROJ_CMD_LABEL_GET_INFO";
public const int PROJ_CMD_LABEL_GET_PROPERTIES = 10202;
public static System.String PROJ_CMD_LABEL_GET_PROPERTIES_NAME = "PROJ_CMD_LABEL_GET_PROPERTIES";
public const int PROJ_CMD_LABEL_SET_PROPERTIES = 10203;
public static System.String PROJ_CMD_LABEL_SET_PROPERTIES_NAME = "PROJ_CMD_LABEL_SET_PROPERTIES";
public const int PROJ_CMD_LABEL_CREATE = 10205;
public static System.String PROJ_CMD_LABEL_CREATE_NAME = "PROJ_CMD_LABEL_CREATE";
public const int PROJ_CMD_LABEL_DELETE = 10206;
public static System.String PROJ_CMD_LABEL_DELETE_NAME = "PROJ_CMD_LABEL_DELETE";
public const int PROJ_CMD_LABEL_ATTACH = 10207;
public static System.String PROJ_CMD_LABEL_ATTACH_NAME = "PROJ_CMD_LABEL_ATTACH";
public const int PROJ_CMD_LABEL_MOVE = 10208;
public static System.String PROJ_CMD_LABEL_MOVE_NAME = "PROJ_CMD_LABEL_MOVE";
public const int PROJ_CMD_LABEL_DETACH = 10209;
public static System.String PROJ_CMD_LABEL_DETACH_NAME = "PROJ_CMD_LABEL_DETACH";
public const int PROJ_CMD_LABEL_GET_INFO_EX = 10221;
public static System.String PROJ_CMD_LABEL_GET_INFO_EX_NAME = "PROJ_CMD_LABEL_GET_INFO_EX";
public const int PROJ_CMD_LABEL_CREATE_EX = 10222;
public static System.String PROJ_CMD_LABEL_CREATE_EX_NAME = "PROJ_CMD_LABEL_CREATE_EX";
/// <summary>
/// Scope values 0, 1 and 2 are arguments, not command codes; they sit between the 10222 and 10223
/// entries only in the listing.
/// </summary>
public const int PROJ_CMD_LABEL_ScopeItemOnly = 0;
public static System.String PROJ_CMD_LABEL_ScopeItemOnly_NAME = "PROJ_CMD_LABEL_ScopeItemOnly";
public const int PROJ_CMD_LABEL_ScopeItemAndContents = 1;
public static System.String PROJ_CMD_LABEL_ScopeItemAndContents_NAME = "PROJ_CMD_LABEL_ScopeItemAndContents";
public const int PROJ_CMD_LABEL_ScopeItemTree = 2;
public static System.String PROJ_CMD_LABEL_ScopeItemTree_NAME = "PROJ_CMD_LABEL_ScopeItemTree";
/// <summary>
/// 15 is binary 1111, so ANDing a value with it keeps the low four bits; for example 18 &amp; 15
/// gives 2, the item-tree scope, and any scope added later must stay within 0 to 15 to survive the
/// mask.
/// </summary>
public const int PROJ_CMD_LABEL_ScopeMask = 15;
public static System.String PROJ_CMD_LABEL_ScopeMask_NAME = "PROJ_CMD_LABEL_ScopeMask";
public const int PROJ_CMD_LABEL_ATTACH_EX = 10223;
public static System.String PROJ_CMD_LABEL_ATTACH_EX_NAME = "PROJ_CMD_LABEL_ATTACH_EX";
public const int PROJ_CMD_LABEL_ATTACH_ITEMS = 10224;
public static System.String PROJ_CMD_LABEL_ATTACH_ITEMS_NAME = "PROJ_CMD_LABEL_ATTACH_ITEMS";
public const int PROJ_CMD_LABEL_DETACH_EX = 10225;
public static System.String PROJ_CMD_LABEL_DETACH_EX_NAME = "PROJ_CMD_LABEL_DETACH_EX";
public const int PROJ_CMD_LABEL_DETACH_ITEMS = 10226;
public static System.String PROJ_CMD_LABEL_DETACH_ITEMS_NAME = "PROJ_CMD_LABEL_DETACH_ITEMS";
/// <summary>
/// Codes 10227 and 10228 are not used here; the item-ID request for labels is at 10229.
/// </summary>
public const int PROJ_CMD_LABEL_GETITEMIDS = 10229;
public static System.String PROJ_CMD_LABEL_GETITEMIDS_NAME = "PROJ_CMD_LABEL_GETITEMIDS";
/// <summary>
/// Link commands put info, create and delete at 10300 to 10302, and property and pin updates at
/// 10310 and 10311.
/// </summary>
public const int PROJ_CMD_LINK_GET_INFO = 10300;
public static System.String PROJ_CMD_LINK_GET_INFO_NAME = "PROJ_CMD_LINK_GET_INFO";
public const int PROJ_CMD_LINK_CREATE = 10301;
public static System.String PROJ_CMD_LINK_CREATE_NAME = "PROJ_CMD_LINK_CREATE";
/// <summary>
/// Value 1 is an option for link creation, not a command code, and it equals both the
/// item-and-contents scope and the view ACL selector.
/// </summary>
public const int PROJ_CMD_LINK_CREATE_UpdateExisting = 1;
public static System.String PROJ_CMD_LINK_CREATE_UpdateExisting_NAME = "PROJ_CMD_LINK_CREATE_UpdateExisting";
public const int PROJ_CMD_LINK_DELETE = 10302;
public static System.String PROJ_CMD_LINK_DELETE_NAME = "PROJ_CMD_LINK_DELETE";
public const int PROJ_CMD_LINK_UPDATE_PROPERTIES = 10310;
public static System.String PROJ_CMD_LINK_UPDATE_PROPERTIES_NAME = "PROJ_CMD_LINK_UPDATE_PROPERTIES";
public const int PROJ_CMD_LINK_UPDATE_PINS = 10311;
public static System.String PROJ_CMD_LINK_UPDATE_PINS_NAME = "PROJ_CMD_LINK_UPDATE_PINS";
/// <summary>
/// Promotion get and set are the only codes in the 10400 range.
/// </summary>
public const int PROJ_CMD_PROMOTION_GET = 10400;
public static System.String PROJ_CMD_PROMOTION_GET_NAME = "PROJ_CMD_PROMOTION_GET";
public const int PROJ_CMD_PROMOTION_SET = 10401;
public static System.String PROJ_CMD_PROMOTION_SET_NAME = "PROJ_CMD_PROMOTION_SET";
/// <summary>
/// View comparison codes jump to 20070 and 20071, the only entries outside the 10000s.
/// </summary>
public const int PROJ_CMD_VIEW_COMPARE_GET_FOLDER_DETAILS = 20070;
public static System.String PROJ_CMD_VIEW_COMPARE_GET_FOLDER_DETAILS_NAME = "PROJ_CMD_VIEW_COMPARE_GET_FOLDER_DETAILS";
public const int PROJ_CMD_VIEW_COMPARE_RELATE_ITEMS = 20071;
public static System.String PROJ_CMD_VIEW_COMPARE_RELATE_ITEMS_NAME = "PROJ_CMD_VIEW_COMPARE_RELATE_ITEMS";

/// <summary>
/// Hides Object.MemberwiseClone with a protected internal version; the runtime's clone hook runs
/// first, and the shallow copy from the base call is made only if that hook returns normally. The
/// second attribute declares CloneNotSupportedException in the Java style.
/// </summary>
[com.ms.vjsharp.cor.JavaFlags(32772)]
[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
protected internal new object MemberwiseClone()
{
  // The hook's return value is discarded; the object handed back is always the base shallow copy,
  // which carries no instance fields for this class.
  com.ms.vjsharp.lang.ObjectImpl.clone(this);
  return base.MemberwiseClone();
}

/// <summary>
/// The text comes entirely from the runtime's Java-object string helper; the class adds no fields
/// or formatting of its own.
/// </summary>
[com.ms.vjsharp.cor.JavaFlags(32769)]
public override System.String ToString()
{
  return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
}
}
}
