/*
 * Gives every public static string field of ResIDs a value when the type is initialized. The
 * static constructor uses reflection to list the class's own public static string fields, and it
 * assigns each field that is still null the text of its own name. The fields are public and are
 * read directly. The first read, or the first new ResIDs(), runs that constructor once, and the
 * runtime makes other threads wait until it finishes. Because each value equals a distinct
 * identifier, no two keys are equal while no field has an initializer, and after initialization
 * none is null or empty. Adding, removing or renaming a field changes the key set with no other
 * edit. An exception in the constructor surfaces as TypeInitializationException on that access and
 * on every later one.
 */
using System;
namespace com.quavavio.starteam.names
{
	
	/// <summary>
	/// Holds one static string per server-object property name and per allowed property value.
	/// Other code uses these to look up localized display text. No field here has an initializer;
	/// the static constructor sets each one to its own name.
	/// </summary>
	public class ResIDs : System.Object
	{
		// The key texts are lost: each key is its field's name.
		static ResIDs()
		{
			// GetFields with Public | Static returns only the public static fields declared on
			// ResIDs itself, because base-type statics would need FlattenHierarchy. A subclass's
			// fields are never visited, since the type is fixed to typeof(ResIDs). Each result
			// must have the exact type string and a current value of null, and then SetValue(null,
			// ...) stores FieldInfo.Name: CR_STATUS_NEW becomes "CR_STATUS_NEW". Each field is
			// handled on its own, so the order GetFields returns does not matter. A field with an
			// initializer keeps that value, because initializers run before this body and the null
			// check then skips the field.
			foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (field.FieldType == typeof(string) && field.GetValue(null) == null)
					field.SetValue(null, field.Name);
		}

		/// <summary>
		/// Every field in this class carries the same JavaFlags(25) attribute from
		/// com.ms.vjsharp.cor. The C# declarations are not readonly, so the reflection loop can
		/// write them, and later code can reassign them too. AM_I_RECIPIENT_NO and
		/// AM_I_RECIPIENT_YES receive "AM_I_RECIPIENT_NO" and "AM_I_RECIPIENT_YES", so a NO/YES
		/// pair can never compare equal.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AM_I_RECIPIENT_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AM_I_RECIPIENT_YES;
		/// <summary>
		/// AUDIT_CLASS_NAME and the numbered AUDIT_CLASS_NAME_1, _2 and _3 are four separate keys.
		/// The digit is part of the identifier, so AUDIT_CLASS_NAME_2 holds "AUDIT_CLASS_NAME_2",
		/// and nothing here builds these names from a number.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_CLASS_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_CLASS_NAME_1;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_CLASS_NAME_2;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_CLASS_NAME_3;
		/// <summary>
		/// AUDIT_EVENT is the only field with that exact stem and no suffix. The AUDIT_EVENT_ID_
		/// and AUDIT_EVENTID_ fields below are separate keys and are not derived from it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT;
		/// <summary>
		/// The AUDIT_EVENT_ID_ fields put an underscore between EVENT and ID, while the label and
		/// promotion fields further down use AUDIT_EVENTID_. Since each value is its name, code
		/// that joins a prefix and a suffix must use the spelling of the group it targets, or the
		/// result will match no field.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_ADDED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_BRANCHED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_CHECKED_IN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_CHECKED_OUT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_COMMENT_EDITED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_CREATED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_DELETED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_ITEM_OVERWRITTEN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_LOCK_BROKEN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_LOCKED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_MODIFIED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_MOVED_FROM;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_MOVED_TO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_SHARED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_UNLOCKED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENT_ID_VAULT_CONVERTED;
		/// <summary>
		/// With names as values, AUDIT_EVENTID_LABEL_FROZEN holds "AUDIT_EVENTID_LABEL_FROZEN". No
		/// field is named AUDIT_EVENT_ID_LABEL_FROZEN, so that spelling gives no key from this
		/// class.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENTID_LABEL_ATTACHED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENTID_LABEL_CREATED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENTID_LABEL_DELETED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENTID_LABEL_DETACHED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENTID_LABEL_FROZEN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENTID_LABEL_MODIFIED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENTID_LABEL_MOVED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENTID_LABEL_UNFROZEN;
		/// <summary>
		/// The two AUDIT_EVENTID_PROMOTION_ fields use the AUDIT_EVENTID_ spelling of the label
		/// block above, not the AUDIT_EVENT_ID_ spelling.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENTID_PROMOTION_MODEL_MODIFIED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_EVENTID_PROMOTION_STATUS_MODIFIED;
		/// <summary>
		/// AUDIT_FOLDER and AUDIT_FOLDER_VMID are distinct keys. The second is not computed from
		/// the first, even though its name extends it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_FOLDER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_FOLDER_VMID;
		/// <summary>
		/// AUDIT_ITEM stands alone. Indices 1 to 3 each have a plain key and an _INFO key, giving
		/// six numbered fields from AUDIT_ITEM_1 to AUDIT_ITEM_3_INFO. A fourth index would need
		/// two new declarations, which the static constructor would then fill with no further
		/// change.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_ITEM;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_ITEM_1;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_ITEM_1_INFO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_ITEM_2;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_ITEM_2_INFO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_ITEM_3;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_ITEM_3_INFO;
		/// <summary>
		/// AUDIT_PROJECT, AUDIT_USER and AUDIT_VIEW carry no index, unlike the numbered AUDIT_ITEM_
		/// and AUDIT_TARGET_ fields around them.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_PROJECT;
		/// <summary>
		/// AUDIT_TARGET_1 to AUDIT_TARGET_3 each take the same three suffixes, CLASS_ID, OBJECT_ID
		/// and REVISION_TIME, so this block has nine fields. AUDIT_TARGET_2_OBJECT_ID, for example,
		/// holds "AUDIT_TARGET_2_OBJECT_ID".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_TARGET_1_CLASS_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_TARGET_1_OBJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_TARGET_1_REVISION_TIME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_TARGET_2_CLASS_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_TARGET_2_OBJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_TARGET_2_REVISION_TIME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_TARGET_3_CLASS_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_TARGET_3_OBJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_TARGET_3_REVISION_TIME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_USER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String AUDIT_VIEW;
		/// <summary>
		/// BRANCH_ON_CHANGE_NO and _YES have no unprefixed stem field. The two fields ending in
		/// BRANCH_ON_CHANGE, CHANGEREQUEST_BRANCH_ON_CHANGE and FILE_BRANCH_ON_CHANGE, carry a type
		/// prefix, so appending _NO to either gives a string that no field holds.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String BRANCH_ON_CHANGE_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String BRANCH_ON_CHANGE_YES;
		/// <summary>
		/// There are three BRANCH_STATE_ keys: BRANCHED, NOT_BRANCHED and ROOT.
		/// CHANGEREQUEST_BRANCH_STATE and FILE_BRANCH_STATE add a prefix in front of BRANCH_STATE,
		/// so adding a suffix to them does not produce these names.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String BRANCH_STATE_BRANCHED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String BRANCH_STATE_NOT_BRANCHED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String BRANCH_STATE_ROOT;
		/// <summary>
		/// The ATTACHMENT_COUNT, ATTACHMENT_IDS and ATTACHMENT_NAMES trio here recurs under
		/// REQUIREMENT_, TASK_ and TOPIC_ with the same suffixes. Each copy is a different string
		/// because the prefix is part of the name, so "CHANGEREQUEST_ATTACHMENT_IDS" and
		/// "TASK_ATTACHMENT_IDS" never compare equal.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_ADDRESSED_BY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_ADDRESSED_IN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_ADDRESSED_IN_VIEW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_ATTACHMENT_COUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_ATTACHMENT_IDS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_ATTACHMENT_NAMES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_BRANCH_ON_CHANGE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_BRANCH_STATE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_CATEGORY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_CLOSED_ON;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_COMPONENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_CR_NUMBER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_DESCRIPTION;
		/// <summary>
		/// CHANGEREQUEST_DOT_NOTATION_ID has counterparts FILE_DOT_NOTATION_ID and
		/// FOLDER_DOT_NOTATION_ID. The GENERIC_ block has GENERIC_DOT_NOTATION, without the _ID
		/// suffix, so a lookup built from GENERIC_ plus DOT_NOTATION_ID finds nothing.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_DOT_NOTATION_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_ENTERED_BY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_ENTERED_ON;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_EXTERNAL_REFERENCE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_FIX;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_FOLDER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_LAST_BUILD_TESTED;
		/// <summary>
		/// CHANGEREQUEST_PARENT_BRANCH_REVISION, _PARENT_ID, _PARENT_REVISION and _ROOT_OBJECT_ID
		/// form a set of four suffixes. FILE_ and FOLDER_ each repeat this set exactly, which gives
		/// twelve such fields across the three prefixes.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_PARENT_BRANCH_REVISION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_PARENT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_PARENT_REVISION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_PLATFORM;
		/// <summary>
		/// These four platform keys keep the full CHANGEREQUEST_PLATFORM_WINDOWS_ prefix, while the
		/// other platform keys below use the short CR_PLATFORM_ prefix. Code that picks a platform
		/// key has to know which prefix each value uses, because no field exists under the other
		/// spelling.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_PLATFORM_WINDOWS_2000;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_PLATFORM_WINDOWS_95;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_PLATFORM_WINDOWS_98;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_PLATFORM_WINDOWS_XP;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_PRIORITY;
		/// <summary>
		/// CHANGEREQUEST_READ_STATUS and CHANGEREQUEST_READ_STATUS_USER_LIST have twins under
		/// REQUIREMENT_, TASK_ and TOPIC_. The two values READ_STATUS_READ and READ_STATUS_UNREAD
		/// are declared once, without any type prefix.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_READ_STATUS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_READ_STATUS_USER_LIST;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_RESOLVED_ON;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_RESPONSIBILITY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_ROOT_OBJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_SEVERITY;
		/// <summary>
		/// SHARESTATE is written as one word in CHANGEREQUEST_SHARESTATE_DERIVEDSHARE, and in the
		/// FILE_, REQUIREMENT_, TASK_ and TOPIC_ copies. GENERIC_SHARE_STATE and the SHARE_STATE_
		/// value keys keep the underscore, so the two spellings never produce the same string.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_SHARESTATE_DERIVEDSHARE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_STATUS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_SYNOPSIS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_TEST_COMMAND;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_VERIFIED_ON;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_VIEW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CHANGEREQUEST_WORK_AROUND;
		/// <summary>
		/// There are five CR_PLATFORM_ keys. With the four CHANGEREQUEST_PLATFORM_WINDOWS_ fields
		/// above, nine platform values are split across two prefixes, and CHANGEREQUEST_PLATFORM
		/// plus a suffix reaches only the four long-prefixed ones.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_PLATFORM_ALL;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_PLATFORM_MACOS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_PLATFORM_OTHER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_PLATFORM_UNIX;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_PLATFORM_WINDOWS_NT;
		/// <summary>
		/// CR_PRIORITY_ has only NO and YES, and CR_SEVERITY_ below has HIGH, LOW and MEDIUM.
		/// Neither set extends CHANGEREQUEST_PRIORITY or CHANGEREQUEST_SEVERITY, so those property
		/// keys plus a suffix match nothing.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_PRIORITY_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_PRIORITY_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_SEVERITY_HIGH;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_SEVERITY_LOW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_SEVERITY_MEDIUM;
		/// <summary>
		/// The plain CR_STATUS_ forms include six outcomes that also appear with CLOSED_ and
		/// VERIFIED_ in front: AS_DESIGNED, CANNOT_REPRODUCE, DEFERRED, DOCUMENTED, FIXED and
		/// IS_DUPLICATE. IN_PROGRESS, NEW and OPEN have no such forms. Each is its own declaration,
		/// so a closed or verified form of another outcome needs a new field.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_AS_DESIGNED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_CANNOT_REPRODUCE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_CLOSED_AS_DESIGNED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_CLOSED_CANNOT_REPRODUCE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_CLOSED_DEFERRED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_CLOSED_DOCUMENTED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_CLOSED_FIXED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_CLOSED_IS_DUPLICATE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_DEFERRED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_DOCUMENTED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_FIXED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_IN_PROGRESS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_IS_DUPLICATE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_NEW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_OPEN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_VERIFIED_AS_DESIGNED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_VERIFIED_CANNOT_REPRODUCE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_VERIFIED_DEFERRED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_VERIFIED_DOCUMENTED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_VERIFIED_FIXED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_STATUS_VERIFIED_IS_DUPLICATE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_TYPE_DEFECT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String CR_TYPE_SUGGESTION;
		/// <summary>
		/// FILE_ARCHIVE_TYPE is followed by three fields whose names extend it. Here, unlike in
		/// several other groups, the stem plus a suffix gives a real field: FILE_ARCHIVE_TYPE plus
		/// _NATIVE is FILE_ARCHIVE_TYPE_NATIVE, holding that same text.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_ARCHIVE_PATH;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_ARCHIVE_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_ARCHIVE_TYPE_NATIVE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_ARCHIVE_TYPE_PVCS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_ARCHIVE_TYPE_VSS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_BRANCH_ON_CHANGE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_BRANCH_STATE;
		/// <summary>
		/// FILE_COMPRESSION_LEVEL is followed by four extensions, DEFAULT, MAXIMIZE_COMPRESSION,
		/// MAXIMIZE_SPEED and NONE, so the stem plus a suffix again matches a field.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_COMPRESSION_LEVEL;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_COMPRESSION_LEVEL_DEFAULT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_COMPRESSION_LEVEL_MAXIMIZE_COMPRESSION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_COMPRESSION_LEVEL_MAXIMIZE_SPEED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_COMPRESSION_LEVEL_NONE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CONTENT_REVISION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_DESCRIPTION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_DOT_NOTATION_ID;
		/// <summary>
		/// No field is named FILE_ENCODING, so there is no single stem from which the ASCII, BINARY
		/// and UNICODE keys can be reached by adding a suffix.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_ENCODING_ASCII;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_ENCODING_BINARY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_ENCODING_UNICODE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_EOL_CHARACTER;
		/// <summary>
		/// FILE_EXECUTABLE with _NO and _YES is a complete stem-and-suffix triple.
		/// FILE_LOCAL_EXECUTABLE has no _NO or _YES fields. The working-file pair is spelled
		/// FILE_WORKINGFILEEXECUTABLE_NO and _YES and has no stem field.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_EXECUTABLE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_EXECUTABLE_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_EXECUTABLE_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_EXTENSION;
		/// <summary>
		/// FILE_FILE_TIME_STAMP_AT_CHECK_IN and FILE_FILE_TYPE repeat FILE in their names. The
		/// stored value is the name as declared, with the doubled word included.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_FILE_TIME_STAMP_AT_CHECK_IN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_FILE_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_FOLDER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_LOCAL_EXECUTABLE;
		/// <summary>
		/// FILE_LOCAL_FILE_EXISTS_NO and _YES have no FILE_LOCAL_FILE_EXISTS stem field. The
		/// similar-looking FILE_WORKING_FILE_EXISTS further down has no _NO or _YES forms.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_LOCAL_FILE_EXISTS_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_LOCAL_FILE_EXISTS_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_LOCAL_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_LOCAL_PATH;
		/// <summary>
		/// FILE_MD5_CHECKSUM and FILE_SYNC_MD5 are two separate keys. Only their names mention MD5,
		/// and nothing in this class computes a checksum.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_MD5_CHECKSUM;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_PARENT_BRANCH_REVISION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_PARENT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_PARENT_REVISION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_PATH;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_PROJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_PVCS_REVISION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_REVISION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_REVISION_ON_DISK;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_ROOT_OBJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SHARESTATE_DERIVEDSHARE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SIZE;
		/// <summary>
		/// FILE_STATUS is followed by seven extensions, from FILE_STATUS_CURRENT to
		/// FILE_STATUS_UNKNOWN. For each of them, the stem plus the suffix equals the field's
		/// value.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STATUS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STATUS_CURRENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STATUS_MERGE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STATUS_MISSING;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STATUS_MODIFIED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STATUS_NOT_IN_VIEW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STATUS_OUT_OF_DATE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STATUS_UNKNOWN;
		/// <summary>
		/// FILE_STORAGE_TYPE and its two extensions, _DELTA and _FULL_VERSIONS, follow the same
		/// stem-and-suffix pattern.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STORAGE_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STORAGE_TYPE_DELTA;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_STORAGE_TYPE_FULL_VERSIONS;
		/// <summary>
		/// The FILE_SYNC_ block mixes single keys, such as FILE_SYNC_LOCAL_SIZE and FILE_SYNC_MD5,
		/// with FILE_SYNC_KNOWN, which has matching _NO and _YES fields.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_BRANCH_VERSION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_CONTENT_VERSION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_KNOWN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_KNOWN_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_KNOWN_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_LOCAL_SIZE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_LOCAL_TIME_STAMP;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_MD5;
		/// <summary>
		/// FILE_SYNC_ON_PATH_TO_ROOT has no _NO or _YES fields of its own. The pair that follows is
		/// spelled FILE_SYNC_ON_ROOT_PATH_NO and _YES, so appending _NO to
		/// "FILE_SYNC_ON_PATH_TO_ROOT" gives a string that no field holds.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_ON_PATH_TO_ROOT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_ON_ROOT_PATH_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_SYNC_ON_ROOT_PATH_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_VAULT_BRANCH_VERSION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_VIEW;
		/// <summary>
		/// FILE_WORKING_FILE_EXISTS, _SIZE and _TIME_STAMP put underscores between WORKING, FILE
		/// and the rest. The two executable keys below run WORKINGFILEEXECUTABLE together, and each
		/// value keeps the spelling of its own name.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_WORKING_FILE_EXISTS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_WORKING_FILE_SIZE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_WORKING_FILE_TIME_STAMP;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_WORKINGFILEEXECUTABLE_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_WORKINGFILEEXECUTABLE_YES;
		/// <summary>
		/// FLAG_NO and FLAG_YES carry no type prefix. GENERIC_FLAG plus _NO is not a field, so
		/// these two are reached only by naming them directly.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FLAG_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FLAG_YES;
		/// <summary>
		/// FOLDER_WORKING_FOLDER and VIEW_WORKING_FOLDER end alike, but their prefixes make them
		/// distinct keys.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_CREATING_PROJECT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_DESCRIPTION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_DOT_NOTATION_ID;
		/// <summary>
		/// FOLDER_EXCLUDE_FLAGS is followed by three extensions: INHERIT_AND_LOCAL_EXCLUDE_LIST,
		/// LOCAL_EXCLUDE_LIST and NO_EXCLUDE_LIST. FOLDER_EXCLUDE_SPEC is a separate key with no
		/// extensions.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_EXCLUDE_FLAGS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_EXCLUDE_FLAGS_INHERIT_AND_LOCAL_EXCLUDE_LIST;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_EXCLUDE_FLAGS_LOCAL_EXCLUDE_LIST;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_EXCLUDE_FLAGS_NO_EXCLUDE_LIST;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_EXCLUDE_SPEC;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_PARENT_BRANCH_REVISION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_PARENT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_PARENT_REVISION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_ROOT_OBJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_VIEW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FOLDER_WORKING_FOLDER;
		/// <summary>
		/// GENERIC_COMMENT and GENERIC_COMMENTID differ only by a trailing ID with no underscore.
		/// GENERIC_SHORT_COMMENT and GENERIC_NEW_REVISION_COMMENT are further separate keys, and no
		/// value here is built from another.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_COMMENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_COMMENTID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_CONFIGURATION_TIME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_CREATED_BY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_CREATED_TIME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_DELETED_BY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_DELETED_TIME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_DOT_NOTATION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_END_MODIFIED_TIME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_FLAG;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_FLAG_USER_LIST;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_FOLDER_PATH;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_LOCKED_BY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_MODIFIED_BY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_MODIFIED_TIME;
		/// <summary>
		/// The three MY_LOCK_ fields declared later lack the GENERIC_ prefix, so GENERIC_MY_LOCK
		/// plus a suffix matches none of them. Likewise, GENERIC_READ_ONLY plus _NO is not
		/// READ_ONLY_NO.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_MY_LOCK;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_NEW_REVISION_COMMENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_NON_EXCLUSIVE_LOCKERS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_OBJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_READ_ONLY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_REVISION_FLAGS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_SHARE_STATE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_SHORT_COMMENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String GENERIC_VERSION;
		/// <summary>
		/// ITEMREFERENCE is a single word both here and in TYPE_NAME_ITEMREFERENCE, so every key in
		/// this block starts with "ITEMREFERENCE_", as in "ITEMREFERENCE_VIEW_PATH".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String ITEMREFERENCE_DERIVED_COUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String ITEMREFERENCE_FLAGS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String ITEMREFERENCE_FOLDER_ITEM_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String ITEMREFERENCE_ITEM_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String ITEMREFERENCE_ITEM_OBJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String ITEMREFERENCE_ITEM_REVISION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String ITEMREFERENCE_PROJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String ITEMREFERENCE_PROJECT_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String ITEMREFERENCE_VIEW_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String ITEMREFERENCE_VIEW_PATH;
		/// <summary>
		/// LABEL_LABEL_TIME repeats LABEL in the same way that FILE_FILE_TYPE repeats FILE, and the
		/// stored string is the full doubled name.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String LABEL_DESCRIPTION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String LABEL_FLAGS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String LABEL_LABEL_TIME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String LABEL_MEMBER_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String LABEL_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String LABEL_PROJECT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String LABEL_VIEW;
		/// <summary>
		/// Because values come from names, BY_ME is part of each of these three strings, as in
		/// "MY_LOCK_NOT_LOCKED_BY_ME".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String MY_LOCK_NOT_LOCKED_BY_ME;
		/// <summary>
		/// PROFILEDATA_ and PROFILETYPE_ are distinct one-word prefixes, spelled the same way in
		/// TYPE_NAME_PROFILEDATA and TYPE_NAME_PROFILETYPE. PROFILEDATA_PROFILE_TYPE_ID and
		/// PROFILEDATA_PROFILE_CLASS split PROFILE from the rest with an underscore.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILEDATA_FOLDER_ITEM_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILEDATA_GROUP_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILEDATA_PRIORITY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILEDATA_PROFILE_CLASS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILEDATA_PROFILE_TYPE_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILEDATA_PROJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILEDATA_USER_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILEDATA_VIEW_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILETYPE_DESCRIPTION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILETYPE_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROFILETYPE_SECURITY;
		/// <summary>
		/// PROJECT_CONFIG_SOURCE_1 and _2 are two fixed numbered keys, and no unnumbered
		/// PROJECT_CONFIG_SOURCE field exists.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_COMPACT_DATA;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_CONFIG_SOURCE_1;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_CONFIG_SOURCE_2;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_DEFAULT_VIEW_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_DESCRIPTION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_ENABLE_MAIL;
		/// <summary>
		/// PROJECT_ENCRYPTION_METHOD is followed by five PROJECT_ENCRYPTION_ fields that do not
		/// extend it, so the method key plus a suffix matches none of them. They are strings only,
		/// and nothing in this class configures or applies a cipher.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_ENCRYPTION_METHOD;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_ENCRYPTION_NONE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_ENCRYPTION_RC2_CBC;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_ENCRYPTION_RC2_CFB;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_ENCRYPTION_RC2_ECB;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_ENCRYPTION_RC4;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_FORCE_CHECKIN_REASON;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_KEYWORDS_FILE_EXTENSIONS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_MARK_UNLOCKED_FILES_READONLY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_NAME;
		/// <summary>
		/// PROJECT_PROCESS_SELECTCR runs SELECT and CR together, while PROJECT_PROCESS_SELECT_TASK
		/// keeps the underscore. The CR_INPROGRESS and TASK_INPROGRESS keys write INPROGRESS as one
		/// word, unlike CR_STATUS_IN_PROGRESS and TASK_STATUS_IN_PROGRESS.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_PROCESS_CR_INPROGRESS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_PROCESS_CR_OPEN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_PROCESS_REQUIRED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_PROCESS_SELECT_TASK;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_PROCESS_SELECTCR;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_PROCESS_TASK_INPROGRESS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_PROCESS_TASK_READY;
		/// <summary>
		/// PROJECT_PROJECT_TYPE repeats PROJECT, and the three PROJECT_TYPE_ fields after it drop
		/// the repeat, so PROJECT_PROJECT_TYPE plus a suffix matches none of them.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_PROJECT_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_REQUIRE_CHECKIN_LOCK;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_TYPE_PVCS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_TYPE_STARTEAM;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_TYPE_VISUAL_SOURCESAFE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJECT_USE_KEYWORDS;
		/// <summary>
		/// PROMOTIONMODEL_STATE_COUNT and PROMOTIONMODEL_STATE_IDS form a count and ids pair, with
		/// no _NAMES member like the one in the ATTACHMENT_ trios.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROMOTIONMODEL_DESCRIPTION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROMOTIONMODEL_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROMOTIONMODEL_STATE_COUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROMOTIONMODEL_STATE_IDS;
		/// <summary>
		/// PROMOTIONSTATE_ is one word here, but the matching type key is spelled
		/// TYPE_NAME_PROMOTION_STATE with an underscore. TYPE_NAME_PROMOTIONMODEL does match the
		/// PROMOTIONMODEL_ prefix.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROMOTIONSTATE_DESCRIPTION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROMOTIONSTATE_LABEL_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROMOTIONSTATE_NAME;
		/// <summary>
		/// READ_ONLY_NO, READ_ONLY_YES and the two READ_STATUS_ keys below carry no type prefix, so
		/// one copy of each exists in the class rather than one per group.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String READ_ONLY_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String READ_ONLY_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String READ_STATUS_READ;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String READ_STATUS_UNREAD;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_AM_I_RESPONSIBLE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_AMBIGUITIES_FOUND;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_AMIRESPONSIBLE_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_AMIRESPONSIBLE_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_ATTACHMENT_COUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_ATTACHMENT_IDS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_ATTACHMENT_NAMES;
		/// <summary>
		/// REQUIREMENT_CHILD_TYPE is followed by two extensions, _CHILD_REQUIREMENT and
		/// _REQUIREMENT. REQUIREMENT_CHILDREN_COUNT has counterparts TASK_CHILDREN_COUNT and
		/// TOPIC_CHILDREN_COUNT.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_CHILD_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_CHILD_TYPE_CHILD_REQUIREMENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_CHILD_TYPE_REQUIREMENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_CHILDREN_COUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_COMMENTS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_DESCRIPTION;
		/// <summary>
		/// REQUIREMENT_DISABLED with _NO and _YES is a complete stem-and-suffix triple, like
		/// FILE_EXECUTABLE.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_DISABLED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_DISABLED_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_DISABLED_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_EXPECTED_EFFORT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_EXTERNAL_REFERENCE;
		/// <summary>
		/// REQUIREMENT_HIGH_EFFORT and REQUIREMENT_LOW_EFFORT put the level before EFFORT, so they
		/// do not extend REQUIREMENT_EXPECTED_EFFORT, and no suffix joins them to it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_HIGH_EFFORT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_LOW_EFFORT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_NOTES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_NUMBER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_OWNER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_PARENT_REQUIREMENT_ID;
		/// <summary>
		/// REQUIREMENT_PRIORITY plus DESIRABLE, ESSENTIAL, UNASSIGNED or USEFUL names a field. None
		/// of these suffixes appears in the CR_PRIORITY_, TASK_PRIORITY_ or TOPIC_PRIORITY_ sets.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_PRIORITY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_PRIORITY_DESIRABLE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_PRIORITY_ESSENTIAL;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_PRIORITY_UNASSIGNED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_PRIORITY_USEFUL;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_READ_STATUS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_READ_STATUS_USER_LIST;
		/// <summary>
		/// REQUIREMENT_RESPONSIBLE_NAMES keeps an underscore before NAMES, while
		/// REQUIREMENT_RESPONSIBLECOUNT and REQUIREMENT_RESPONSIBLEIDS do not. The
		/// REQUIREMENT_ATTACHMENT_ trio uses underscores throughout.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_RESPONSIBLE_NAMES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_RESPONSIBLECOUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_RESPONSIBLEIDS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_REVIEWED_BY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_REVISED_DESCRIPTION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_SHARESTATE_DERIVEDSHARE;
		/// <summary>
		/// REQUIREMENT_STATUS plus one of ten suffixes names a field. READYFORCCB is a single
		/// run-together word in both the name and the stored string.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS_ACCEPTED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS_APPROVED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS_COMPLETE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS_DEFERRED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS_DRAFT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS_PENDING;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS_READYFORCCB;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS_REJECTED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS_REVIEW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_STATUS_SUBMITTED;
		/// <summary>
		/// REQUIREMENT_TYPE plus one of eight suffixes names a field, each a two-word suffix such
		/// as BUSINESS_REQUIREMENT or SOFTWARE_SPECIFICATION.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_TYPE_BUSINESS_REQUIREMENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_TYPE_BUSINESS_SPECIFICATION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_TYPE_HARDWARE_REQUIREMENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_TYPE_HARDWARE_SPECIFICATION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_TYPE_HUMAN_RESOURCES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_TYPE_INFORMATION_TECHNOLOGY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_TYPE_SOFTWARE_REQUIREMENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String REQUIREMENT_TYPE_SOFTWARE_SPECIFICATION;
		/// <summary>
		/// SERVER_MSG_INVALID_PASSWORD and SERVER_MSG_INVALID_USER_NAME are plain keys like the
		/// rest. They hold only their own names and no password or user name.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SERVER_MSG_INVALID_PASSWORD;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SERVER_MSG_INVALID_USER_NAME;
		/// <summary>
		/// SHARE_STATE_NOT_SHARED and SHARE_STATE_ROOT_SHARE exist once each without a prefix,
		/// whereas the DERIVEDSHARE key exists once per prefix.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SHARE_STATE_NOT_SHARED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SHARE_STATE_ROOT_SHARE;
		/// <summary>
		/// In the TASK_ESTIMATED_ keys, FINISH, HOURS and START each have a _VARIANCE twin. The
		/// TASK_ACTUAL_ keys with the same three endings have none.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ACTUAL_FINISH;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ACTUAL_HOURS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ACTUAL_START;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ATTACHMENT_COUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ATTACHMENT_IDS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ATTACHMENT_NAMES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ATTENTION_NOTES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CHILDREN_COUNT;
		/// <summary>
		/// TASK_CONSTRAINT_TYPE plus one of eight suffixes, from AS_LATE_AS_POSSIBLE to
		/// START_NO_LATER_THAN, names a field. TASK_CONSTRAINT_DATE has no extensions.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CONSTRAINT_DATE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CONSTRAINT_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CONSTRAINT_TYPE_AS_LATE_AS_POSSIBLE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CONSTRAINT_TYPE_AS_SOON_AS_POSSIBLE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CONSTRAINT_TYPE_FINISH_NO_EARLIER_THAN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CONSTRAINT_TYPE_FINISH_NO_LATER_THAN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CONSTRAINT_TYPE_MUST_FINISH_ON;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CONSTRAINT_TYPE_MUST_START_ON;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CONSTRAINT_TYPE_START_NO_EARLIER_THAN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_CONSTRAINT_TYPE_START_NO_LATER_THAN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ESTIMATED_FINISH;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ESTIMATED_FINISH_VARIANCE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ESTIMATED_HOURS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ESTIMATED_HOURS_VARIANCE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ESTIMATED_START;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ESTIMATED_START_VARIANCE;
		/// <summary>
		/// TASK_IS_MY_TASK, TASK_MILESTONE and TASK_NEEDS_ATTENTION each have matching _NO and _YES
		/// fields. TASK_IS_REPLICATED has none.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_IS_MY_TASK;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_IS_MY_TASK_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_IS_MY_TASK_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_IS_REPLICATED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_LAST_MS_PROJECT_UPDATE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_LAST_WORK_DEPENDENCY_UPDATE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_MILESTONE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_MILESTONE_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_MILESTONE_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_MS_PROJECT_FILE_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_MS_TASK_GUID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_MS_TASK_UNIQUE_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_MS_WBS_CODE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_NEEDS_ATTENTION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_NEEDS_ATTENTION_NO;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_NEEDS_ATTENTION_YES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_NOTES;
		/// <summary>
		/// The two TASK_ORIGIN_ fields do not extend TASK_TASK_ORIGIN, which repeats TASK, so that
		/// stem plus a suffix does not reach them.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ORIGIN_MSPROJECT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_ORIGIN_STARTEAM;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PARENT_TASK_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PERCENT_COMPLETE;
		/// <summary>
		/// TASK_PRIORITY plus one of ten suffixes, from DO_NOT_LEVEL through VERY_LOW, names a
		/// field. TASK_PRIORITY_HIGH and TOPIC_PRIORITY_HIGH share a suffix but hold different
		/// strings.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY_DO_NOT_LEVEL;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY_HIGH;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY_HIGHER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY_HIGHEST;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY_LOW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY_LOWER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY_LOWEST;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY_MEDIUM;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY_VERY_HIGH;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_PRIORITY_VERY_LOW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_READ_STATUS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_READ_STATUS_USER_LIST;
		/// <summary>
		/// TASK_RESOURCE_COUNT, _IDS and _NAMES repeat the suffixes of TASK_ATTACHMENT_, and the
		/// two sets differ only in the middle word. Code joining prefix, middle word and suffix
		/// must spell RESOURCE or ATTACHMENT exactly as declared.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_RESOURCE_COUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_RESOURCE_IDS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_RESOURCE_NAMES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_RESPONSIBILITY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_SHARESTATE_DERIVEDSHARE;
		/// <summary>
		/// TASK_STATUS plus one of six suffixes names a field. TASK_STATUS_IN_PROGRESS and
		/// CR_STATUS_IN_PROGRESS end alike but are separate keys.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_STATUS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_STATUS_CLOSED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_STATUS_FINISHED;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_STATUS_HOLD;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_STATUS_IN_PROGRESS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_STATUS_PENDING;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_STATUS_READY_TO_START;
		/// <summary>
		/// TASK_TASK_DURATION, _NAME, _NUMBER, _ORIGIN and _TYPE repeat TASK. TASK_TASK_TYPE plus a
		/// suffix does not give the TASK_TYPE_ fields that follow, which drop the repeat.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_TASK_DURATION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_TASK_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_TASK_NUMBER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_TASK_ORIGIN;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_TASK_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_TYPE_FIXED_DURATION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_TYPE_FIXED_UNITS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_TYPE_FIXED_WORK;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASK_WORK_RECORD_COUNT;
		/// <summary>
		/// TASKDEPENDENCY is one word here, as in TYPE_NAME_TASKDEPENDENCY.
		/// TASKDEPENDENCY_PREDECESSOR_TYPE plus a suffix matches none of the four
		/// TASKDEPENDENCY_TYPE_ fields, whose two-letter suffixes are kept exactly as written.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASKDEPENDENCY_LAG_TIME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASKDEPENDENCY_PREDECESSOR_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASKDEPENDENCY_PREDECESSOR_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASKDEPENDENCY_TASK_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASKDEPENDENCY_TYPE_FF;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASKDEPENDENCY_TYPE_FS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASKDEPENDENCY_TYPE_SF;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TASKDEPENDENCY_TYPE_SS;
		/// <summary>
		/// TOPIC_AM_I_RECIPIENT uses the separated AM_I spelling and has no _NO or _YES fields. The
		/// unprefixed AM_I_RECIPIENT_NO and _YES at the top are the only fields that add those
		/// suffixes to that name.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_AM_I_RECIPIENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_ATTACHMENT_COUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_ATTACHMENT_IDS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_ATTACHMENT_NAMES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_CHILDREN_COUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_CONTENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_PARENT_TOPIC_ID;
		/// <summary>
		/// TOPIC_PRIORITY plus HIGH, LOW or NORMAL names a field. NORMAL appears in no other
		/// priority or severity set here.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_PRIORITY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_PRIORITY_HIGH;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_PRIORITY_LOW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_PRIORITY_NORMAL;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_READ_STATUS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_READ_STATUS_USER_LIST;
		/// <summary>
		/// TOPIC_RECIPIENT_COUNT, _IDS and _NAMES use the same three suffixes as TOPIC_ATTACHMENT_,
		/// giving TOPIC_ two such sets, just as TASK_RESOURCE_ does for TASK_.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_RECIPIENT_COUNT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_RECIPIENT_IDS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_RECIPIENT_NAMES;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_SHARESTATE_DERIVEDSHARE;
		/// <summary>
		/// TOPIC_STATUS plus ACTIVE or INACTIVE names a field. The two strings differ by the IN
		/// prefix, so a check for one must compare the whole value, not a substring.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_STATUS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_STATUS_ACTIVE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_STATUS_INACTIVE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_TITLE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_TOPIC_NUMBER;
		/// <summary>
		/// TOPIC_TYPE_TOPIC and TOPIC_TOPIC_NUMBER both repeat TOPIC, and the stored strings keep
		/// the repeat, as in "TOPIC_TOPIC_NUMBER".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_TYPE_RESPONSE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TOPIC_TYPE_TOPIC;
		/// <summary>
		/// There are eighteen TYPE_NAME_ fields. For each one except TYPE_NAME_PROMOTION_STATE, the
		/// part after TYPE_NAME_ is also a prefix used by a block of fields in this class.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_AUDIT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_CHANGEREQUEST;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_FILE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_FOLDER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_ITEMREFERENCE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_LABEL;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_PROFILEDATA;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_PROFILETYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_PROJECT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_PROMOTION_STATE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_PROMOTIONMODEL;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_REQUIREMENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_TASK;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_TASKDEPENDENCY;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_TOPIC;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_USER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_VIEW;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String TYPE_NAME_WORKRECORD;
		/// <summary>
		/// USER_E_MAIL_ADDRESS separates E and MAIL with an underscore. These values hold only the
		/// field names and no user's contact data.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String USER_E_MAIL_ADDRESS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String USER_FAX;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String USER_FULL_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String USER_PAGER;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String USER_PHONE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String USER_VOICEMAIL;
		/// <summary>
		/// VIEW_DELETECOMPLETE and VIEW_PROMOTIONID run their words together, while
		/// VIEW_BASE_CONFIG_DATA and VIEW_BASE_CONFIG_TYPE use underscores. VIEW_FLAGS and
		/// VIEW_SHARE_FLAGS are separate keys.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_BASE_CONFIG_DATA;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_BASE_CONFIG_TYPE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_DELETECOMPLETE;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_DESCRIPTION;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_FLAGS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_NAME;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_PARENT_VIEW_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_PROJECT_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_PROMOTIONID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_ROOT_MEMBER_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_SHARE_FLAGS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String VIEW_WORKING_FOLDER;
		/// <summary>
		/// A field added after this block, or anywhere else in the class, needs nothing beyond
		/// being a public static string without an initializer, and the static constructor gives it
		/// its name as its value.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String WORKRECORD_COMMENT;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String WORKRECORD_HOURS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String WORKRECORD_REMAINING_HOURS;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String WORKRECORD_TASK_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String WORKRECORD_USER_ID;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String WORKRECORD_WORK_DATE;
		/// <summary>
		/// The constructor sets nothing because the class has no instance fields. Creating an
		/// instance still runs the static constructor first if it has not yet run, exactly as
		/// reading any field would.
		/// </summary>
		public ResIDs()
		{
		}
		/// <summary>
		/// This declaration has neither override nor new, so it hides Object.MemberwiseClone rather
		/// than overriding it. Subclasses may override it because it is virtual. The
		/// JavaThrownExceptions attribute lists CloneNotSupportedException as the exception it may
		/// throw.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32772)][com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			// The result of ObjectImpl.clone is not kept. Because this call comes first, an
			// exception from it leaves base.MemberwiseClone uncalled, and no copy is made.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// base.MemberwiseClone makes a shallow copy. With no instance fields the copy carries
			// no data, and the static keys belong to the type, so they are shared rather than
			// copied.
			return base.MemberwiseClone();
		}
		/// <summary>
		/// ToString overrides Object.ToString, so string formatting of a ResIDs instance comes
		/// here. It passes only this to ObjectImpl.jloToString and reads none of the static keys.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
