/*
 * Holds the integer codes for enumerated property values, such as lock state, file status,
 * change-request status and task priority, as public int fields grouped by a shared name prefix.
 * The internal constructor gives every field its value in one pass, so callers read a code from an
 * already built instance. The codes are plain ints, so nothing ties a value to its group. The same
 * number recurs across groups, and comparing a property against another group's field compiles and
 * runs without complaint. Cloning copies every field, and ToString hands off to a runtime helper.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	/// <summary>
	/// Every field is an instance field, not static, so each object carries its own set of codes.
	/// Two instances agree only because the constructor writes the same literals into each.
	/// </summary>
	public class PropertyEnums
	{
		/// <summary>
		/// Lock codes run from 0 to 2, and 0 means not locked by me. The two locked-by-me states
		/// are 1 and 2, so a test for any lock of mine is a check for a nonzero value.
		/// </summary>
		[JavaFlags(17)]
		public int MY_LOCK_NOT_LOCKED_BY_ME;
		[JavaFlags(17)]
		public int MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME;
		[JavaFlags(17)]
		public int MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME;
		/// <summary>
		/// Every two-state field in this class, from READ_ONLY through TASK_IS_MY_TASK, pairs NO
		/// with 0 and YES with 1 in the constructor. Such a property can therefore be read as a
		/// boolean by testing it against 0.
		/// </summary>
		[JavaFlags(17)]
		public int READ_ONLY_NO;
		[JavaFlags(17)]
		public int READ_ONLY_YES;
		[JavaFlags(17)]
		public int AM_I_RECIPIENT_NO;
		[JavaFlags(17)]
		public int AM_I_RECIPIENT_YES;
		[JavaFlags(17)]
		public int FLAG_NO;
		[JavaFlags(17)]
		public int FLAG_YES;
		[JavaFlags(17)]
		public int TOPIC_TYPE_TOPIC;
		[JavaFlags(17)]
		public int TOPIC_TYPE_RESPONSE;
		[JavaFlags(17)]
		public int TOPIC_STATUS_ACTIVE;
		[JavaFlags(17)]
		public int TOPIC_STATUS_INACTIVE;
		[JavaFlags(17)]
		public int READ_STATUS_READ;
		[JavaFlags(17)]
		public int READ_STATUS_UNREAD;
		[JavaFlags(17)]
		public int TOPIC_PRIORITY_LOW;
		[JavaFlags(17)]
		public int TOPIC_PRIORITY_NORMAL;
		[JavaFlags(17)]
		public int TOPIC_PRIORITY_HIGH;
		/// <summary>
		/// Share states start at 1, not 0. A property value of 0 matches none of these three codes,
		/// not even NOT_SHARED.
		/// </summary>
		[JavaFlags(17)]
		public int SHARE_STATE_NOT_SHARED;
		[JavaFlags(17)]
		public int SHARE_STATE_ROOT_SHARE;
		[JavaFlags(17)]
		public int SHARE_STATE_DERIVED_SHARE;
		/// <summary>
		/// Compression levels are not contiguous: the constructor assigns 0, 1, 6 and 9. Values 2
		/// to 5, 7 and 8 have no named field, so stepping through the levels by adding 1 lands on
		/// unnamed values.
		/// </summary>
		[JavaFlags(17)]
		public int FILE_COMPRESSION_LEVEL_NONE;
		[JavaFlags(17)]
		public int FILE_COMPRESSION_LEVEL_MAXIMIZE_SPEED;
		[JavaFlags(17)]
		public int FILE_COMPRESSION_LEVEL_DEFAULT;
		[JavaFlags(17)]
		public int FILE_COMPRESSION_LEVEL_MAXIMIZE_COMPRESSION;
		[JavaFlags(17)]
		public int FILE_STORAGE_TYPE_FULL_VERSIONS;
		[JavaFlags(17)]
		public int FILE_STORAGE_TYPE_DELTA;
		[JavaFlags(17)]
		public int FILE_SYNC_ON_ROOT_PATH_NO;
		[JavaFlags(17)]
		public int FILE_SYNC_ON_ROOT_PATH_YES;
		[JavaFlags(17)]
		public int FILE_EXECUTABLE_NO;
		[JavaFlags(17)]
		public int FILE_EXECUTABLE_YES;
		[JavaFlags(17)]
		public int FILE_ENCODING_BINARY;
		[JavaFlags(17)]
		public int FILE_ENCODING_ASCII;
		[JavaFlags(17)]
		public int FILE_ENCODING_UNICODE;
		/// <summary>
		/// Archive type and archive format both use 0 to 2 but differ at 0. Type 0 is NATIVE, while
		/// format 0 is NOT_APPLICABLE and the two native formats are 1 and 2.
		/// </summary>
		[JavaFlags(17)]
		public int FILE_ARCHIVE_TYPE_NATIVE;
		[JavaFlags(17)]
		public int FILE_ARCHIVE_TYPE_PVCS;
		[JavaFlags(17)]
		public int FILE_ARCHIVE_TYPE_VSS;
		[JavaFlags(17)]
		public int FILE_ARCHIVE_FORMAT_NOT_APPLICABLE;
		[JavaFlags(17)]
		public int FILE_ARCHIVE_FORMAT_NATIVE_I;
		[JavaFlags(17)]
		public int FILE_ARCHIVE_FORMAT_NATIVE_II;
		/// <summary>
		/// Declaration order here differs from the numbering. The constructor numbers these seven
		/// statuses alphabetically, so MODIFIED, declared second, gets 3, and MERGE, declared
		/// fourth, gets 1. Take each value from the constructor, not from this list.
		/// </summary>
		[JavaFlags(17)]
		public int FILE_STATUS_CURRENT;
		[JavaFlags(17)]
		public int FILE_STATUS_MODIFIED;
		[JavaFlags(17)]
		public int FILE_STATUS_OUT_OF_DATE;
		[JavaFlags(17)]
		public int FILE_STATUS_MERGE;
		[JavaFlags(17)]
		public int FILE_STATUS_UNKNOWN;
		[JavaFlags(17)]
		public int FILE_STATUS_NOT_IN_VIEW;
		[JavaFlags(17)]
		public int FILE_STATUS_MISSING;
		/// <summary>
		/// Branch state 0 is NOT_BRANCHED, 1 is BRANCHED and 2 is ROOT. ROOT therefore has the
		/// highest code, even though it is listed last rather than first.
		/// </summary>
		[JavaFlags(17)]
		public int BRANCH_STATE_NOT_BRANCHED;
		[JavaFlags(17)]
		public int BRANCH_STATE_BRANCHED;
		[JavaFlags(17)]
		public int BRANCH_STATE_ROOT;
		[JavaFlags(17)]
		public int BRANCH_ON_CHANGE_NO;
		[JavaFlags(17)]
		public int BRANCH_ON_CHANGE_YES;
		[JavaFlags(17)]
		public int FILE_SYNC_KNOWN_NO;
		[JavaFlags(17)]
		public int FILE_SYNC_KNOWN_YES;
		[JavaFlags(17)]
		public int FILE_LOCAL_FILE_EXISTS_NO;
		[JavaFlags(17)]
		public int FILE_LOCAL_FILE_EXISTS_YES;
		[JavaFlags(17)]
		public int PROJECT_TYPE_STARTEAM;
		[JavaFlags(17)]
		public int PROJECT_TYPE_PVCS;
		[JavaFlags(17)]
		public int PROJECT_TYPE_VISUAL_SOURCESAFE;
		/// <summary>
		/// Encryption codes run from 0 to 4, and 0 means none. Any nonzero code names an encryption
		/// choice; the three RC2 variants sit at 2, 3 and 4, and RC4 at 1.
		/// </summary>
		[JavaFlags(17)]
		public int PROJECT_ENCRYPTION_NONE;
		[JavaFlags(17)]
		public int PROJECT_ENCRYPTION_RC4;
		[JavaFlags(17)]
		public int PROJECT_ENCRYPTION_RC2_ECB;
		[JavaFlags(17)]
		public int PROJECT_ENCRYPTION_RC2_CBC;
		[JavaFlags(17)]
		public int PROJECT_ENCRYPTION_RC2_CFB;
		/// <summary>
		/// Audit event IDs start at 1 and jump from CHECKED_IN at 9 to CHECKED_OUT at 16. That
		/// leaves 0 and 10 through 15 unnamed, so a range check of 1 to 9 would miss the last seven
		/// events.
		/// </summary>
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_CREATED;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_MODIFIED;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_BRANCHED;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_DELETED;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_MOVED_FROM;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_MOVED_TO;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_SHARED;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_ADDED;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_CHECKED_IN;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_CHECKED_OUT;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_LOCKED;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_UNLOCKED;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_LOCK_BROKEN;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_VAULT_CONVERTED;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_ITEM_OVERWRITTEN;
		[JavaFlags(17)]
		public int AUDIT_EVENT_ID_COMMENT_EDITED;
		/// <summary>
		/// ALL is 0. WINDOWS_2000 is declared and numbered last at 7, after OTHER at 6, so OTHER is
		/// not the highest platform code.
		/// </summary>
		[JavaFlags(17)]
		public int CR_PLATFORM_ALL;
		[JavaFlags(17)]
		public int CR_PLATFORM_WINDOWS_95;
		[JavaFlags(17)]
		public int CR_PLATFORM_WINDOWS_98;
		[JavaFlags(17)]
		public int CR_PLATFORM_WINDOWS_NT;
		[JavaFlags(17)]
		public int CR_PLATFORM_MACOS;
		[JavaFlags(17)]
		public int CR_PLATFORM_UNIX;
		[JavaFlags(17)]
		public int CR_PLATFORM_OTHER;
		[JavaFlags(17)]
		public int CR_PLATFORM_WINDOWS_2000;
		[JavaFlags(17)]
		public int CR_TYPE_DEFECT;
		[JavaFlags(17)]
		public int CR_TYPE_SUGGESTION;
		[JavaFlags(17)]
		public int CR_SEVERITY_LOW;
		[JavaFlags(17)]
		public int CR_SEVERITY_MEDIUM;
		[JavaFlags(17)]
		public int CR_SEVERITY_HIGH;
		/// <summary>
		/// Change-request statuses run from 0 to 20 in bands. NEW, OPEN and IN_PROGRESS take 0 to
		/// 2, and six resolutions take 3 to 8. Their VERIFIED forms take 9 to 14 and their CLOSED
		/// forms 15 to 20, in the same order. Each VERIFIED code is its resolution plus 6 and each
		/// CLOSED code its resolution plus 12, for example FIXED 5, VERIFIED_FIXED 11 and
		/// CLOSED_FIXED 17.
		/// </summary>
		[JavaFlags(17)]
		public int CR_STATUS_NEW;
		[JavaFlags(17)]
		public int CR_STATUS_OPEN;
		[JavaFlags(17)]
		public int CR_STATUS_IN_PROGRESS;
		[JavaFlags(17)]
		public int CR_STATUS_CANNOT_REPRODUCE;
		[JavaFlags(17)]
		public int CR_STATUS_AS_DESIGNED;
		[JavaFlags(17)]
		public int CR_STATUS_FIXED;
		[JavaFlags(17)]
		public int CR_STATUS_DOCUMENTED;
		[JavaFlags(17)]
		public int CR_STATUS_IS_DUPLICATE;
		[JavaFlags(17)]
		public int CR_STATUS_DEFERRED;
		[JavaFlags(17)]
		public int CR_STATUS_VERIFIED_CANNOT_REPRODUCE;
		[JavaFlags(17)]
		public int CR_STATUS_VERIFIED_AS_DESIGNED;
		[JavaFlags(17)]
		public int CR_STATUS_VERIFIED_FIXED;
		[JavaFlags(17)]
		public int CR_STATUS_VERIFIED_DOCUMENTED;
		[JavaFlags(17)]
		public int CR_STATUS_VERIFIED_IS_DUPLICATE;
		[JavaFlags(17)]
		public int CR_STATUS_VERIFIED_DEFERRED;
		[JavaFlags(17)]
		public int CR_STATUS_CLOSED_CANNOT_REPRODUCE;
		[JavaFlags(17)]
		public int CR_STATUS_CLOSED_AS_DESIGNED;
		[JavaFlags(17)]
		public int CR_STATUS_CLOSED_FIXED;
		[JavaFlags(17)]
		public int CR_STATUS_CLOSED_DOCUMENTED;
		[JavaFlags(17)]
		public int CR_STATUS_CLOSED_IS_DUPLICATE;
		[JavaFlags(17)]
		public int CR_STATUS_CLOSED_DEFERRED;
		[JavaFlags(17)]
		public int CR_PRIORITY_NO;
		[JavaFlags(17)]
		public int CR_PRIORITY_YES;
		[JavaFlags(17)]
		public int TASK_TYPE_FIXED_DURATION;
		[JavaFlags(17)]
		public int TASK_TYPE_FIXED_UNITS;
		[JavaFlags(17)]
		public int TASK_TYPE_FIXED_WORK;
		/// <summary>
		/// Task priority 0 is DO_NOT_LEVEL and stands outside the scale. Codes 1 to 9 run from
		/// HIGHEST to LOWEST, so a smaller nonzero number means a higher priority. Sorting on the
		/// raw int places DO_NOT_LEVEL ahead of HIGHEST.
		/// </summary>
		[JavaFlags(17)]
		public int TASK_PRIORITY_DO_NOT_LEVEL;
		[JavaFlags(17)]
		public int TASK_PRIORITY_HIGHEST;
		[JavaFlags(17)]
		public int TASK_PRIORITY_VERY_HIGH;
		[JavaFlags(17)]
		public int TASK_PRIORITY_HIGHER;
		[JavaFlags(17)]
		public int TASK_PRIORITY_HIGH;
		[JavaFlags(17)]
		public int TASK_PRIORITY_MEDIUM;
		[JavaFlags(17)]
		public int TASK_PRIORITY_LOW;
		[JavaFlags(17)]
		public int TASK_PRIORITY_LOWER;
		[JavaFlags(17)]
		public int TASK_PRIORITY_VERY_LOW;
		[JavaFlags(17)]
		public int TASK_PRIORITY_LOWEST;
		[JavaFlags(17)]
		public int TASK_NEEDS_ATTENTION_NO;
		[JavaFlags(17)]
		public int TASK_NEEDS_ATTENTION_YES;
		[JavaFlags(17)]
		public int TASK_ORIGIN_STARTEAM;
		[JavaFlags(17)]
		public int TASK_ORIGIN_MSPROJECT;
		[JavaFlags(17)]
		public int TASK_MILESTONE_NO;
		[JavaFlags(17)]
		public int TASK_MILESTONE_YES;
		[JavaFlags(17)]
		public int TASK_IS_MY_TASK_NO;
		[JavaFlags(17)]
		public int TASK_IS_MY_TASK_YES;
		/// <summary>
		/// Constraint types start at 1, so 0 is not a constraint code. AS_LATE_AS_POSSIBLE is 1 and
		/// AS_SOON_AS_POSSIBLE is 2, and the six start- and finish-bound kinds follow at 3 to 8.
		/// </summary>
		[JavaFlags(17)]
		public int TASK_CONSTRAINT_TYPE_AS_LATE_AS_POSSIBLE;
		[JavaFlags(17)]
		public int TASK_CONSTRAINT_TYPE_AS_SOON_AS_POSSIBLE;
		[JavaFlags(17)]
		public int TASK_CONSTRAINT_TYPE_FINISH_NO_EARLIER_THAN;
		[JavaFlags(17)]
		public int TASK_CONSTRAINT_TYPE_FINISH_NO_LATER_THAN;
		[JavaFlags(17)]
		public int TASK_CONSTRAINT_TYPE_MUST_FINISH_ON;
		[JavaFlags(17)]
		public int TASK_CONSTRAINT_TYPE_MUST_START_ON;
		[JavaFlags(17)]
		public int TASK_CONSTRAINT_TYPE_START_NO_EARLIER_THAN;
		[JavaFlags(17)]
		public int TASK_CONSTRAINT_TYPE_START_NO_LATER_THAN;
		/// <summary>
		/// Task statuses run from 0 to 5 with HOLD last at 5, after CLOSED at 4. A check that
		/// treats codes at or above CLOSED as done would therefore also catch HOLD.
		/// </summary>
		[JavaFlags(17)]
		public int TASK_STATUS_PENDING;
		[JavaFlags(17)]
		public int TASK_STATUS_READY_TO_START;
		[JavaFlags(17)]
		public int TASK_STATUS_IN_PROGRESS;
		[JavaFlags(17)]
		public int TASK_STATUS_FINISHED;
		[JavaFlags(17)]
		public int TASK_STATUS_CLOSED;
		[JavaFlags(17)]
		public int TASK_STATUS_HOLD;
		/// <summary>
		/// The exclude-list codes are 0 to 2. The nonzero codes both use a local list, and only 2
		/// adds inheritance.
		/// </summary>
		[JavaFlags(17)]
		public int FOLDER_EXCLUDE_FLAGS_NO_EXCLUDE_LIST;
		[JavaFlags(17)]
		public int FOLDER_EXCLUDE_FLAGS_LOCAL_EXCLUDE_LIST;
		[JavaFlags(17)]
		public int FOLDER_EXCLUDE_FLAGS_INHERIT_AND_LOCAL_EXCLUDE_LIST;
		/// <summary>
		/// Dependency kinds are numbered 0 to 3 in the declared order FS, SS, FF and SF.
		/// </summary>
		[JavaFlags(17)]
		public int TASKDEPENDENCY_TYPE_FS;
		[JavaFlags(17)]
		public int TASKDEPENDENCY_TYPE_SS;
		[JavaFlags(17)]
		public int TASKDEPENDENCY_TYPE_FF;
		[JavaFlags(17)]
		public int TASKDEPENDENCY_TYPE_SF;
		/// <summary>
		/// Writes a literal into each field declared above, group by group. These assignments are
		/// the only writes in the class, so a code must be changed here. A field added above but
		/// left out here would read as int's default of 0, which in most groups already names
		/// another value.
		/// </summary>
		[JavaFlags(0)]
		internal PropertyEnums(int revisionLevel)
		{
			this.MY_LOCK_NOT_LOCKED_BY_ME = 0;
			this.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME = 1;
			this.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME = 2;
			this.READ_ONLY_NO = 0;
			this.READ_ONLY_YES = 1;
			this.AM_I_RECIPIENT_NO = 0;
			this.AM_I_RECIPIENT_YES = 1;
			this.FLAG_NO = 0;
			this.FLAG_YES = 1;
			this.TOPIC_TYPE_TOPIC = 0;
			this.TOPIC_TYPE_RESPONSE = 1;
			this.TOPIC_STATUS_ACTIVE = 0;
			this.TOPIC_STATUS_INACTIVE = 1;
			this.READ_STATUS_READ = 0;
			this.READ_STATUS_UNREAD = 1;
			this.TOPIC_PRIORITY_LOW = 0;
			this.TOPIC_PRIORITY_NORMAL = 1;
			this.TOPIC_PRIORITY_HIGH = 2;
			// This group begins at 1 while its neighbours begin at 0, so a value copied from a
			// neighbouring group would be off by one here.
			this.SHARE_STATE_NOT_SHARED = 1;
			this.SHARE_STATE_ROOT_SHARE = 2;
			this.SHARE_STATE_DERIVED_SHARE = 3;
			this.FILE_COMPRESSION_LEVEL_NONE = 0;
			this.FILE_COMPRESSION_LEVEL_MAXIMIZE_SPEED = 1;
			this.FILE_COMPRESSION_LEVEL_DEFAULT = 6;
			this.FILE_COMPRESSION_LEVEL_MAXIMIZE_COMPRESSION = 9;
			this.FILE_STORAGE_TYPE_FULL_VERSIONS = 0;
			this.FILE_STORAGE_TYPE_DELTA = 1;
			this.FILE_SYNC_ON_ROOT_PATH_NO = 0;
			this.FILE_SYNC_ON_ROOT_PATH_YES = 1;
			this.FILE_EXECUTABLE_NO = 0;
			this.FILE_EXECUTABLE_YES = 1;
			this.FILE_ENCODING_BINARY = 0;
			this.FILE_ENCODING_ASCII = 1;
			this.FILE_ENCODING_UNICODE = 2;
			this.FILE_ARCHIVE_TYPE_NATIVE = 0;
			this.FILE_ARCHIVE_TYPE_PVCS = 1;
			this.FILE_ARCHIVE_TYPE_VSS = 2;
			this.FILE_ARCHIVE_FORMAT_NOT_APPLICABLE = 0;
			this.FILE_ARCHIVE_FORMAT_NATIVE_I = 1;
			this.FILE_ARCHIVE_FORMAT_NATIVE_II = 2;
			// MERGE is 1 and MISSING is 2 because this run is alphabetical, not in declared order.
			this.FILE_STATUS_CURRENT = 0;
			this.FILE_STATUS_MERGE = 1;
			this.FILE_STATUS_MISSING = 2;
			this.FILE_STATUS_MODIFIED = 3;
			this.FILE_STATUS_NOT_IN_VIEW = 4;
			this.FILE_STATUS_OUT_OF_DATE = 5;
			this.FILE_STATUS_UNKNOWN = 6;
			this.BRANCH_STATE_NOT_BRANCHED = 0;
			this.BRANCH_STATE_BRANCHED = 1;
			this.BRANCH_STATE_ROOT = 2;
			this.BRANCH_ON_CHANGE_NO = 0;
			this.BRANCH_ON_CHANGE_YES = 1;
			this.FILE_SYNC_KNOWN_NO = 0;
			this.FILE_SYNC_KNOWN_YES = 1;
			this.FILE_LOCAL_FILE_EXISTS_NO = 0;
			this.FILE_LOCAL_FILE_EXISTS_YES = 1;
			this.PROJECT_TYPE_STARTEAM = 0;
			this.PROJECT_TYPE_PVCS = 1;
			this.PROJECT_TYPE_VISUAL_SOURCESAFE = 2;
			this.PROJECT_ENCRYPTION_NONE = 0;
			this.PROJECT_ENCRYPTION_RC4 = 1;
			this.PROJECT_ENCRYPTION_RC2_ECB = 2;
			this.PROJECT_ENCRYPTION_RC2_CBC = 3;
			this.PROJECT_ENCRYPTION_RC2_CFB = 4;
			this.AUDIT_EVENT_ID_CREATED = 1;
			this.AUDIT_EVENT_ID_MODIFIED = 2;
			this.AUDIT_EVENT_ID_BRANCHED = 3;
			this.AUDIT_EVENT_ID_DELETED = 4;
			this.AUDIT_EVENT_ID_MOVED_FROM = 5;
			this.AUDIT_EVENT_ID_MOVED_TO = 6;
			this.AUDIT_EVENT_ID_SHARED = 7;
			this.AUDIT_EVENT_ID_ADDED = 8;
			this.AUDIT_EVENT_ID_CHECKED_IN = 9;
			// Numbering resumes at 16 rather than 10.
			this.AUDIT_EVENT_ID_CHECKED_OUT = 16;
			this.AUDIT_EVENT_ID_LOCKED = 17;
			this.AUDIT_EVENT_ID_UNLOCKED = 18;
			this.AUDIT_EVENT_ID_LOCK_BROKEN = 19;
			this.AUDIT_EVENT_ID_VAULT_CONVERTED = 20;
			this.AUDIT_EVENT_ID_ITEM_OVERWRITTEN = 21;
			this.AUDIT_EVENT_ID_COMMENT_EDITED = 22;
			this.CR_PLATFORM_ALL = 0;
			this.CR_PLATFORM_WINDOWS_95 = 1;
			this.CR_PLATFORM_WINDOWS_98 = 2;
			this.CR_PLATFORM_WINDOWS_NT = 3;
			this.CR_PLATFORM_MACOS = 4;
			this.CR_PLATFORM_UNIX = 5;
			this.CR_PLATFORM_OTHER = 6;
			this.CR_PLATFORM_WINDOWS_2000 = 7;
			this.CR_TYPE_DEFECT = 0;
			this.CR_TYPE_SUGGESTION = 1;
			this.CR_SEVERITY_LOW = 0;
			this.CR_SEVERITY_MEDIUM = 1;
			this.CR_SEVERITY_HIGH = 2;
			// The first three statuses are the only ones with no VERIFIED or CLOSED form. In a
			// CR_STATUS value, a number above 8 therefore always means a verified or closed
			// resolution.
			this.CR_STATUS_NEW = 0;
			this.CR_STATUS_OPEN = 1;
			this.CR_STATUS_IN_PROGRESS = 2;
			this.CR_STATUS_CANNOT_REPRODUCE = 3;
			this.CR_STATUS_AS_DESIGNED = 4;
			this.CR_STATUS_FIXED = 5;
			this.CR_STATUS_DOCUMENTED = 6;
			this.CR_STATUS_IS_DUPLICATE = 7;
			this.CR_STATUS_DEFERRED = 8;
			this.CR_STATUS_VERIFIED_CANNOT_REPRODUCE = 9;
			this.CR_STATUS_VERIFIED_AS_DESIGNED = 10;
			this.CR_STATUS_VERIFIED_FIXED = 11;
			this.CR_STATUS_VERIFIED_DOCUMENTED = 12;
			this.CR_STATUS_VERIFIED_IS_DUPLICATE = 13;
			this.CR_STATUS_VERIFIED_DEFERRED = 14;
			this.CR_STATUS_CLOSED_CANNOT_REPRODUCE = 15;
			this.CR_STATUS_CLOSED_AS_DESIGNED = 16;
			this.CR_STATUS_CLOSED_FIXED = 17;
			this.CR_STATUS_CLOSED_DOCUMENTED = 18;
			this.CR_STATUS_CLOSED_IS_DUPLICATE = 19;
			this.CR_STATUS_CLOSED_DEFERRED = 20;
			this.CR_PRIORITY_NO = 0;
			this.CR_PRIORITY_YES = 1;
			this.TASK_TYPE_FIXED_DURATION = 0;
			this.TASK_TYPE_FIXED_UNITS = 1;
			this.TASK_TYPE_FIXED_WORK = 2;
			// Priorities are strictly consecutive from 0 to 9, so each level is one more than the
			// one above it.
			this.TASK_PRIORITY_DO_NOT_LEVEL = 0;
			this.TASK_PRIORITY_HIGHEST = 1;
			this.TASK_PRIORITY_VERY_HIGH = 2;
			this.TASK_PRIORITY_HIGHER = 3;
			this.TASK_PRIORITY_HIGH = 4;
			this.TASK_PRIORITY_MEDIUM = 5;
			this.TASK_PRIORITY_LOW = 6;
			this.TASK_PRIORITY_LOWER = 7;
			this.TASK_PRIORITY_VERY_LOW = 8;
			this.TASK_PRIORITY_LOWEST = 9;
			this.TASK_NEEDS_ATTENTION_NO = 0;
			this.TASK_NEEDS_ATTENTION_YES = 1;
			this.TASK_ORIGIN_STARTEAM = 0;
			this.TASK_ORIGIN_MSPROJECT = 1;
			this.TASK_MILESTONE_NO = 0;
			this.TASK_MILESTONE_YES = 1;
			this.TASK_IS_MY_TASK_NO = 0;
			this.TASK_IS_MY_TASK_YES = 1;
			// The 1-based start repeats the SHARE_STATE pattern; no constraint has the value 0.
			this.TASK_CONSTRAINT_TYPE_AS_LATE_AS_POSSIBLE = 1;
			this.TASK_CONSTRAINT_TYPE_AS_SOON_AS_POSSIBLE = 2;
			this.TASK_CONSTRAINT_TYPE_FINISH_NO_EARLIER_THAN = 3;
			this.TASK_CONSTRAINT_TYPE_FINISH_NO_LATER_THAN = 4;
			this.TASK_CONSTRAINT_TYPE_MUST_FINISH_ON = 5;
			this.TASK_CONSTRAINT_TYPE_MUST_START_ON = 6;
			this.TASK_CONSTRAINT_TYPE_START_NO_EARLIER_THAN = 7;
			this.TASK_CONSTRAINT_TYPE_START_NO_LATER_THAN = 8;
			this.TASK_STATUS_PENDING = 0;
			this.TASK_STATUS_READY_TO_START = 1;
			this.TASK_STATUS_IN_PROGRESS = 2;
			this.TASK_STATUS_FINISHED = 3;
			this.TASK_STATUS_CLOSED = 4;
			this.TASK_STATUS_HOLD = 5;
			this.FOLDER_EXCLUDE_FLAGS_NO_EXCLUDE_LIST = 0;
			this.FOLDER_EXCLUDE_FLAGS_LOCAL_EXCLUDE_LIST = 1;
			this.FOLDER_EXCLUDE_FLAGS_INHERIT_AND_LOCAL_EXCLUDE_LIST = 2;
			this.TASKDEPENDENCY_TYPE_FS = 0;
			this.TASKDEPENDENCY_TYPE_SS = 1;
			this.TASKDEPENDENCY_TYPE_FF = 2;
			this.TASKDEPENDENCY_TYPE_SF = 3;
		}
		/// <summary>
		/// The returned object comes from base.MemberwiseClone, a shallow field-by-field copy.
		/// ObjectImpl.clone runs first, and if it throws, as the attribute's listed
		/// CloneNotSupportedException allows, no copy is made. Every field is an int, so the clone
		/// holds its own values and writes to one object leave the other unchanged.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		/// <summary>
		/// The text comes entirely from ObjectImpl.jloToString. This override adds no field values
		/// of its own to the result.
		/// </summary>
		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
