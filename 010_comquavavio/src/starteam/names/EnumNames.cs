/*
 * Turns an integer enumeration code of a server item property into a Translations object holding
 * its display text, localized where a resource exists. getLocalizedEnumName is the one entry
 * point. It picks a helper by the exact name of the property's type, and it recognizes
 * requirements by component GUID instead. Each helper reads the property's name, walks an else-if
 * chain to the matching property, then compares the code against the server's PropertyEnums values
 * or against fixed literals. A match goes through enumName, which swaps in a resource-keyed
 * translation only when the caller's default name still equals the stock English label; every
 * other path hands the default name back wrapped.
 */
using System;
namespace com.quavavio.starteam.names{
using com.quavavio;
using com.quavavio.util;
using com.quavavio.starteam;

/// <summary>
/// Holds only static members, so callers use it without creating an instance, and its internal
/// visibility keeps it inside the assembly.
/// </summary>
internal class EnumNames {

  private static String EMPTY;
  private static String REQUIREMENT_GUID;
  /// <summary>
  /// Compared with a type's component GUID in isRequirement. While it is null, isRequirement
  /// answers false for every type, and getLocalizedEnumName then never reaches
  /// getRequirementEnumName.
  /// </summary>
  private static GUID s_requirementGUID;
  /**
  * ENUM NAME DEFINITIONS---------------------------------------------
  */
  private static String NO;
  private static String YES;
  private static String NOT_SHARED;
  private static String ROOT_SHARE;
  private static String DERIVED_SHARE;
  private static String PENDING;
  private static String IN_PROGRESS;
  private static String NOT_LOCKED_BY_ME;
  private static String EXCLUSIVELY_LOCKED_BY_ME;
  private static String NON_EXCLUSIVELY_LOCKED_BY_ME;
  private static String HIGH;
  private static String MEDIUM;
  private static String LOW;
  private static String READ;
  private static String UNREAD;
  private static String MODIFIED;
  private static String BRANCHED;
  private static String LABEL_CREATED;
  private static String LABEL_MODIFIED;
  private static String LABEL_DELETED;
  private static String LABEL_FROZEN;
  private static String LABEL_UNFROZEN;
  private static String LABEL_ATTACHED;
  private static String LABEL_MOVED;
  private static String LABEL_DETACHED;
  private static String PROMOTION_MODEL_MODIFIED;
  private static String NOT_BRANCHED;
  private static String ROOT;
  private static String DEFERRED;

  /**
  * Returns true if the given type belongs to the Requirement component.
  * @return boolean true if Requirement type, false if not or t is null.
  */
  private static bool isRequirement(Type t) {
    if (t == null) {
      return false;
    }
    // The requirement component's GUID is not known here, so no type is taken for one.
    return s_requirementGUID != null && s_requirementGUID.Equals(t.getComponentGUID());
  }

  /// <summary>
  /// Returns display text for one enumeration code of prop. defaultName is the text the caller
  /// already holds for that code, and it comes back unchanged whenever no localized resource
  /// applies. Example: a ChangeRequest property whose code equals CR_STATUS_FIXED, with defaultName
  /// "Fixed", yields the translation for ResIDs.CR_STATUS_FIXED. The same code with defaultName
  /// "Resolved" yields "Resolved".
  /// </summary>
  internal static Translations getLocalizedEnumName(Property prop, int code, String defaultName) {
    if (prop == null) {
      // A null property gets an empty-string translation rather than defaultName, so the caller's
      // own text is dropped in this case.
      return new Translations("");
    }
    Type t = prop.getType();
    TypeNames typeNames = t.getServer().getTypeNames();
    // Routing is by exact type name through StringSupport.Equals, tested in this fixed order. The
    // first match wins, and its helper's answer is returned as is, even when that helper itself
    // falls back to defaultName.
    if (StringSupport.Equals(t.getName(),"File")) {
      return getFileEnumName(prop, code, defaultName);
    }
    if (StringSupport.Equals(t.getName(),"ChangeRequest")) {
      return getChangeRequestEnumName(prop, code, defaultName);
    }
    if (StringSupport.Equals(t.getName(),"Task")) {
      return getTaskEnumName(prop, code, defaultName);
    }
    if (StringSupport.Equals(t.getName(),"Topic")) {
      return getTopicEnumName(prop, code, defaultName);
    }
    if (StringSupport.Equals(t.getName(),"Audit")) {
      return getAuditEnumName(prop, code, defaultName);
    }
    if (StringSupport.Equals(t.getName(),"Folder")) {
      return getFolderEnumName(prop, code, defaultName);
    }
    if (StringSupport.Equals(t.getName(),"TaskDependency")) {
      return getTaskDependencyEnumName(prop, code, defaultName);
    }
    if (StringSupport.Equals(t.getName(),"Project")) {
      return getProjectEnumName(prop, code, defaultName);
    }
    // Requirements are recognized by component GUID rather than by name, and only after every
    // named type has failed to match. A type carrying one of the names above is therefore always
    // handled by that named helper, whatever its component.
    if (isRequirement(t)) {
      return getRequirementEnumName(prop, code, defaultName);
    }
    // Any type not listed above keeps the caller's default name without translation.
    return new Translations(defaultName);
  }

  /// <summary>
  /// Handles Task properties. The property name is matched against the server's PropertyNames in
  /// one else-if chain, so at most one property branch is entered. Inside that branch the code is
  /// compared against PropertyEnums values in order, and the first equal value decides. If the name
  /// matches but the code equals none of that branch's values, control drops out of the chain to
  /// the defaultName fallback at the end.
  /// </summary>
  private static Translations getTaskEnumName(Property p, int code, String defaultName) {
    String name = p.getName();
    // Both lookup tables come from the server of the property's own type, so every name and code
    // below is compared against that server's constants.
    PropertyNames propertyNames = p.getType().getServer().getPropertyNames();
    PropertyEnums propertyEnums = p.getType().getServer().getPropertyEnums();
    if (StringSupport.Equals(name, propertyNames.TASK_IS_MY_TASK)) {
      if (code == propertyEnums.TASK_IS_MY_TASK_NO) {
        // Each hit passes the stock English label along with its resource key. For example, code
        // TASK_IS_MY_TASK_YES with defaultName "Yes" returns the translation stored under
        // ResIDs.TASK_IS_MY_TASK_YES.
        return enumName(p, defaultName, "No", ResIDs.TASK_IS_MY_TASK_NO);
      }
      if (code == propertyEnums.TASK_IS_MY_TASK_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.TASK_IS_MY_TASK_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.SHARE_STATE)) {
      if (code == propertyEnums.SHARE_STATE_NOT_SHARED) {
        return enumName(p, defaultName, "Not Shared", ResIDs.SHARE_STATE_NOT_SHARED);
      }
      if (code == propertyEnums.SHARE_STATE_ROOT_SHARE) {
        return enumName(p, defaultName, "Root Share", ResIDs.SHARE_STATE_ROOT_SHARE);
      }
      // The derived-share case is matched by the literal 3, not through PropertyEnums, and uses a
      // task-specific resource key. The other two share-state codes use the shared SHARE_STATE
      // keys. Its stock label has no space, so a defaultName of "Derived Share" is returned
      // untranslated.
      if (code == 3) {
        return enumName(p, defaultName, "DerivedShare", ResIDs.TASK_SHARESTATE_DERIVEDSHARE);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.TASK_TYPE)) {
      // The three scheduling types are separate codes, each with its own resource key. A code
      // outside them returns defaultName.
      if (code == propertyEnums.TASK_TYPE_FIXED_DURATION) {
        return enumName(p, defaultName, "Fixed Duration", ResIDs.TASK_TYPE_FIXED_DURATION);
      }
      if (code == propertyEnums.TASK_TYPE_FIXED_UNITS) {
        return enumName(p, defaultName, "Fixed Units", ResIDs.TASK_TYPE_FIXED_UNITS);
      }
      if (code == propertyEnums.TASK_TYPE_FIXED_WORK) {
        return enumName(p, defaultName, "Fixed Work", ResIDs.TASK_TYPE_FIXED_WORK);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.TASK_CONSTRAINT_TYPE)) {
      // Eight constraint codes are tested in turn. Their stock labels are title-cased word for
      // word, so "As soon as possible" in lower case would not match and would be returned as
      // given.
      if (code == propertyEnums.TASK_CONSTRAINT_TYPE_AS_LATE_AS_POSSIBLE) {
        return enumName(p, defaultName, "As Late As Possible", ResIDs.TASK_CONSTRAINT_TYPE_AS_LATE_AS_POSSIBLE);
      }
      if (code == propertyEnums.TASK_CONSTRAINT_TYPE_AS_SOON_AS_POSSIBLE) {
        return enumName(p, defaultName, "As Soon As Possible", ResIDs.TASK_CONSTRAINT_TYPE_AS_SOON_AS_POSSIBLE);
      }
      if (code == propertyEnums.TASK_CONSTRAINT_TYPE_FINISH_NO_EARLIER_THAN) {
        return enumName(p, defaultName, "Finish No Earlier Than", ResIDs.TASK_CONSTRAINT_TYPE_FINISH_NO_EARLIER_THAN);
      }
      if (code == propertyEnums.TASK_CONSTRAINT_TYPE_FINISH_NO_LATER_THAN) {
        return enumName(p, defaultName, "Finish No Later Than", ResIDs.TASK_CONSTRAINT_TYPE_FINISH_NO_LATER_THAN);
      }
      if (code == propertyEnums.TASK_CONSTRAINT_TYPE_MUST_FINISH_ON) {
        return enumName(p, defaultName, "Must Finish On", ResIDs.TASK_CONSTRAINT_TYPE_MUST_FINISH_ON);
      }
      if (code == propertyEnums.TASK_CONSTRAINT_TYPE_MUST_START_ON) {
        return enumName(p, defaultName, "Must Start On", ResIDs.TASK_CONSTRAINT_TYPE_MUST_START_ON);
      }
      if (code == propertyEnums.TASK_CONSTRAINT_TYPE_START_NO_EARLIER_THAN) {
        return enumName(p, defaultName, "Start No Earlier Than", ResIDs.TASK_CONSTRAINT_TYPE_START_NO_EARLIER_THAN);
      }
      if (code == propertyEnums.TASK_CONSTRAINT_TYPE_START_NO_LATER_THAN) {
        return enumName(p, defaultName, "Start No Later Than", ResIDs.TASK_CONSTRAINT_TYPE_START_NO_LATER_THAN);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FLAG)) {
      // The same FLAG, READ_ONLY, MY_LOCK and READ_STATUS branches recur in the other helpers with
      // identical resource keys. A change to one of these mappings has to be repeated in each
      // helper that carries it.
      if (code == propertyEnums.FLAG_NO) {
        return enumName(p, defaultName, "No", ResIDs.FLAG_NO);
      }
      if (code == propertyEnums.FLAG_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.FLAG_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.TASK_STATUS)) {
      // Six task status codes are tested in turn. A code equal to none of them, for example a
      // status added on the server, keeps defaultName.
      if (code == propertyEnums.TASK_STATUS_PENDING) {
        return enumName(p, defaultName, "Pending", ResIDs.TASK_STATUS_PENDING);
      }
      if (code == propertyEnums.TASK_STATUS_READY_TO_START) {
        return enumName(p, defaultName, "Ready To Start", ResIDs.TASK_STATUS_READY_TO_START);
      }
      if (code == propertyEnums.TASK_STATUS_IN_PROGRESS) {
        return enumName(p, defaultName, "In Progress", ResIDs.TASK_STATUS_IN_PROGRESS);
      }
      if (code == propertyEnums.TASK_STATUS_FINISHED) {
        return enumName(p, defaultName, "Finished", ResIDs.TASK_STATUS_FINISHED);
      }
      if (code == propertyEnums.TASK_STATUS_CLOSED) {
        return enumName(p, defaultName, "Closed", ResIDs.TASK_STATUS_CLOSED);
      }
      if (code == propertyEnums.TASK_STATUS_HOLD) {
        return enumName(p, defaultName, "Hold", ResIDs.TASK_STATUS_HOLD);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.READ_ONLY)) {
      if (code == propertyEnums.READ_ONLY_NO) {
        return enumName(p, defaultName, "No", ResIDs.READ_ONLY_NO);
      }
      if (code == propertyEnums.READ_ONLY_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.READ_ONLY_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.MY_LOCK)) {
      if (code == propertyEnums.MY_LOCK_NOT_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Not Locked By Me", ResIDs.MY_LOCK_NOT_LOCKED_BY_ME);
      }
      if (code == propertyEnums.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Exclusively Locked By Me", ResIDs.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME);
      }
      if (code == propertyEnums.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME) {
        // The stock label is hyphenated and lower-cased after the first word. defaultName must
        // read exactly "Non-exclusively Locked By Me" to be translated.
        return enumName(p, defaultName, "Non-exclusively Locked By Me", ResIDs.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.TASK_MILESTONE)) {
      if (code == propertyEnums.TASK_MILESTONE_NO) {
        return enumName(p, defaultName, "No", ResIDs.TASK_MILESTONE_NO);
      }
      if (code == propertyEnums.TASK_MILESTONE_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.TASK_MILESTONE_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.TASK_NEEDS_ATTENTION)) {
      if (code == propertyEnums.TASK_NEEDS_ATTENTION_NO) {
        return enumName(p, defaultName, "No", ResIDs.TASK_NEEDS_ATTENTION_NO);
      }
      if (code == propertyEnums.TASK_NEEDS_ATTENTION_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.TASK_NEEDS_ATTENTION_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.TASK_ORIGIN)) {
      // Origin distinguishes two task sources. Each has its own resource key, even though the
      // stock labels are product names that read the same in most languages.
      if (code == propertyEnums.TASK_ORIGIN_STARTEAM) {
        return enumName(p, defaultName, "StarTeam", ResIDs.TASK_ORIGIN_STARTEAM);
      }
      if (code == propertyEnums.TASK_ORIGIN_MSPROJECT) {
        return enumName(p, defaultName, "MSProject", ResIDs.TASK_ORIGIN_MSPROJECT);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.TASK_PRIORITY)) {
      // Ten priority levels are tested from top to bottom. If two PropertyEnums values were equal,
      // the earlier label in this list would win.
      if (code == propertyEnums.TASK_PRIORITY_DO_NOT_LEVEL) {
        return enumName(p, defaultName, "Do Not Level", ResIDs.TASK_PRIORITY_DO_NOT_LEVEL);
      }
      if (code == propertyEnums.TASK_PRIORITY_HIGHEST) {
        return enumName(p, defaultName, "Highest", ResIDs.TASK_PRIORITY_HIGHEST);
      }
      if (code == propertyEnums.TASK_PRIORITY_VERY_HIGH) {
        return enumName(p, defaultName, "Very High", ResIDs.TASK_PRIORITY_VERY_HIGH);
      }
      if (code == propertyEnums.TASK_PRIORITY_HIGHER) {
        return enumName(p, defaultName, "Higher", ResIDs.TASK_PRIORITY_HIGHER);
      }
      if (code == propertyEnums.TASK_PRIORITY_HIGH) {
        return enumName(p, defaultName, "High", ResIDs.TASK_PRIORITY_HIGH);
      }
      if (code == propertyEnums.TASK_PRIORITY_MEDIUM) {
        return enumName(p, defaultName, "Medium", ResIDs.TASK_PRIORITY_MEDIUM);
      }
      if (code == propertyEnums.TASK_PRIORITY_LOW) {
        return enumName(p, defaultName, "Low", ResIDs.TASK_PRIORITY_LOW);
      }
      if (code == propertyEnums.TASK_PRIORITY_LOWER) {
        return enumName(p, defaultName, "Lower", ResIDs.TASK_PRIORITY_LOWER);
      }
      if (code == propertyEnums.TASK_PRIORITY_VERY_LOW) {
        return enumName(p, defaultName, "Very Low", ResIDs.TASK_PRIORITY_VERY_LOW);
      }
      if (code == propertyEnums.TASK_PRIORITY_LOWEST) {
        return enumName(p, defaultName, "Lowest", ResIDs.TASK_PRIORITY_LOWEST);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.READ_STATUS)) {
      // Read status is the last branch of the chain, so it is tested only after every other task
      // property name has failed to match.
      if (code == propertyEnums.READ_STATUS_READ) {
        return enumName(p, defaultName, "Read", ResIDs.READ_STATUS_READ);
      }
      if (code == propertyEnums.READ_STATUS_UNREAD) {
        return enumName(p, defaultName, "Unread", ResIDs.READ_STATUS_UNREAD);
      }
    }
    // Reached for property names not listed above and for codes that the matched branch does not
    // list.
    return new Translations(defaultName);
  }

  /// <summary>
  /// Chooses between a localized name and a passed-through name. original is the stock English
  /// label for the matched code, and reskey is its resource key. The resource translation is
  /// fetched from NameUtils only when defaultName equals original exactly, using an ordinal,
  /// case-sensitive comparison. Otherwise the caller's text is wrapped as it stands, which keeps
  /// labels the server has renamed. Example: original "Yes" with defaultName "Yes" gives
  /// getTranslations(reskey); defaultName "yes" or "Oui" gives a Translations of that same string.
  /// </summary>
  private static Translations enumName(Property prop, String defaultName, String original, String reskey) {
    String o = defaultName;
    // A null defaultName skips the comparison and reaches the else branch, where it is wrapped as
    // null.
    if (o != null && o.Equals(original)) {
      return NameUtils.getTranslations(reskey);
    }
    else {
      return new Translations(o);
    }
  }

  /// <summary>
  /// Handles Audit properties, where only the event id is enumerated. Events up to comment-edited
  /// come from PropertyEnums. The label and promotion events after them are fixed literals in two
  /// runs, 23 to 31 and 49 to 56 plus 80, and both runs map onto the same AUDIT_EVENTID resource
  /// keys.
  /// </summary>
  private static Translations getAuditEnumName(Property p, int code, String defaultName) {
    String name = p.getName();
    PropertyNames propertyNames = p.getType().getServer().getPropertyNames();
    PropertyEnums propertyEnums = p.getType().getServer().getPropertyEnums();
    if (StringSupport.Equals(name, propertyNames.AUDIT_EVENT_ID)) {
      if (code == propertyEnums.AUDIT_EVENT_ID_CREATED) {
        return enumName(p, defaultName, "Created", ResIDs.AUDIT_EVENT_ID_CREATED);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_MODIFIED) {
        return enumName(p, defaultName, "Modified", ResIDs.AUDIT_EVENT_ID_MODIFIED);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_BRANCHED) {
        return enumName(p, defaultName, "Branched", ResIDs.AUDIT_EVENT_ID_BRANCHED);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_DELETED) {
        return enumName(p, defaultName, "Deleted", ResIDs.AUDIT_EVENT_ID_DELETED);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_MOVED_FROM) {
        return enumName(p, defaultName, "Moved From", ResIDs.AUDIT_EVENT_ID_MOVED_FROM);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_MOVED_TO) {
        return enumName(p, defaultName, "Moved To", ResIDs.AUDIT_EVENT_ID_MOVED_TO);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_SHARED) {
        return enumName(p, defaultName, "Shared", ResIDs.AUDIT_EVENT_ID_SHARED);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_ADDED) {
        return enumName(p, defaultName, "Added", ResIDs.AUDIT_EVENT_ID_ADDED);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_CHECKED_IN) {
        return enumName(p, defaultName, "Checked In", ResIDs.AUDIT_EVENT_ID_CHECKED_IN);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_CHECKED_OUT) {
        return enumName(p, defaultName, "Checked Out", ResIDs.AUDIT_EVENT_ID_CHECKED_OUT);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_LOCKED) {
        return enumName(p, defaultName, "Locked", ResIDs.AUDIT_EVENT_ID_LOCKED);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_UNLOCKED) {
        return enumName(p, defaultName, "Unlocked", ResIDs.AUDIT_EVENT_ID_UNLOCKED);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_LOCK_BROKEN) {
        return enumName(p, defaultName, "Lock Broken", ResIDs.AUDIT_EVENT_ID_LOCK_BROKEN);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_VAULT_CONVERTED) {
        return enumName(p, defaultName, "Vault Converted", ResIDs.AUDIT_EVENT_ID_VAULT_CONVERTED);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_ITEM_OVERWRITTEN) {
        return enumName(p, defaultName, "Item Overwritten", ResIDs.AUDIT_EVENT_ID_ITEM_OVERWRITTEN);
      }
      if (code == propertyEnums.AUDIT_EVENT_ID_COMMENT_EDITED) {
        return enumName(p, defaultName, "Comment Edited", ResIDs.AUDIT_EVENT_ID_COMMENT_EDITED);
      }
      // Literal checks come after all PropertyEnums checks. If a PropertyEnums event value ever
      // equaled one of these numbers, that named event would be returned instead of the label
      // event.
      if (code == 23) {
        return enumName(p, defaultName, "Label Created", ResIDs.AUDIT_EVENTID_LABEL_CREATED);
      }
      if (code == 24) {
        return enumName(p, defaultName, "Label Modified", ResIDs.AUDIT_EVENTID_LABEL_MODIFIED);
      }
      if (code == 25) {
        return enumName(p, defaultName, "Label Deleted", ResIDs.AUDIT_EVENTID_LABEL_DELETED);
      }
      if (code == 26) {
        return enumName(p, defaultName, "Label Frozen", ResIDs.AUDIT_EVENTID_LABEL_FROZEN);
      }
      if (code == 27) {
        return enumName(p, defaultName, "Label Unfrozen", ResIDs.AUDIT_EVENTID_LABEL_UNFROZEN);
      }
      if (code == 28) {
        return enumName(p, defaultName, "Label Attached", ResIDs.AUDIT_EVENTID_LABEL_ATTACHED);
      }
      if (code == 29) {
        return enumName(p, defaultName, "Label Moved", ResIDs.AUDIT_EVENTID_LABEL_MOVED);
      }
      if (code == 30) {
        return enumName(p, defaultName, "Label Detached", ResIDs.AUDIT_EVENTID_LABEL_DETACHED);
      }
      if (code == 31) {
        return enumName(p, defaultName, "Promotion Model Modified", ResIDs.AUDIT_EVENTID_PROMOTION_MODEL_MODIFIED);
      }
      // 81 is the only code mapped to promotion-status-modified. It sits between the two label
      // runs, but because every literal is distinct, its position does not change any result.
      if (code == 81) {
        return enumName(p, defaultName, "Promotion Status Modified", ResIDs.AUDIT_EVENTID_PROMOTION_STATUS_MODIFIED);
      }
      // The second run, 49 to 56, gives the same eight label events as 23 to 30, in the same
      // order. Codes 49 and 23 therefore both yield LABEL_CREATED, and 80 below pairs with 31 in
      // the same way.
      if (code == 49) {
        return enumName(p, defaultName, "Label Created", ResIDs.AUDIT_EVENTID_LABEL_CREATED);
      }
      if (code == 50) {
        return enumName(p, defaultName, "Label Modified", ResIDs.AUDIT_EVENTID_LABEL_MODIFIED);
      }
      if (code == 51) {
        return enumName(p, defaultName, "Label Deleted", ResIDs.AUDIT_EVENTID_LABEL_DELETED);
      }
      if (code == 52) {
        return enumName(p, defaultName, "Label Frozen", ResIDs.AUDIT_EVENTID_LABEL_FROZEN);
      }
      if (code == 53) {
        return enumName(p, defaultName, "Label Unfrozen", ResIDs.AUDIT_EVENTID_LABEL_UNFROZEN);
      }
      if (code == 54) {
        return enumName(p, defaultName, "Label Attached", ResIDs.AUDIT_EVENTID_LABEL_ATTACHED);
      }
      if (code == 55) {
        return enumName(p, defaultName, "Label Moved", ResIDs.AUDIT_EVENTID_LABEL_MOVED);
      }
      if (code == 56) {
        return enumName(p, defaultName, "Label Detached", ResIDs.AUDIT_EVENTID_LABEL_DETACHED);
      }
      if (code == 80) {
        return enumName(p, defaultName, "Promotion Model Modified", ResIDs.AUDIT_EVENTID_PROMOTION_MODEL_MODIFIED);
      }
    }
    // Also reached for every Audit property other than the event id, because no other branch
    // exists.
    return new Translations(defaultName);
  }

  /// <summary>
  /// Handles File properties with the same chain pattern as the task helper. This helper has the
  /// most property branches, and one branch uses literal codes instead of PropertyEnums values.
  /// </summary>
  private static Translations getFileEnumName(Property p, int code, String defaultName) {
    String name = p.getName();
    PropertyNames propertyNames = p.getType().getServer().getPropertyNames();
    PropertyEnums propertyEnums = p.getType().getServer().getPropertyEnums();
    if (StringSupport.Equals(name, propertyNames.FILE_LOCAL_EXECUTABLE)) {
      // The local executable flag is matched by the literals 0 and 1. It uses its own
      // WORKINGFILEEXECUTABLE resource keys, which are separate from those of the FILE_EXECUTABLE
      // branch further down.
      if (code == 0) {
        return enumName(p, defaultName, "No", ResIDs.FILE_WORKINGFILEEXECUTABLE_NO);
      }
      if (code == 1) {
        return enumName(p, defaultName, "Yes", ResIDs.FILE_WORKINGFILEEXECUTABLE_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FILE_STATUS)) {
      // Seven status codes are tested. The stock labels use lower-case "of" and "in", so a
      // defaultName of "Out Of Date" would not be translated.
      if (code == propertyEnums.FILE_STATUS_CURRENT) {
        return enumName(p, defaultName, "Current", ResIDs.FILE_STATUS_CURRENT);
      }
      if (code == propertyEnums.FILE_STATUS_MODIFIED) {
        return enumName(p, defaultName, "Modified", ResIDs.FILE_STATUS_MODIFIED);
      }
      if (code == propertyEnums.FILE_STATUS_OUT_OF_DATE) {
        return enumName(p, defaultName, "Out of Date", ResIDs.FILE_STATUS_OUT_OF_DATE);
      }
      if (code == propertyEnums.FILE_STATUS_MERGE) {
        return enumName(p, defaultName, "Merge", ResIDs.FILE_STATUS_MERGE);
      }
      if (code == propertyEnums.FILE_STATUS_UNKNOWN) {
        return enumName(p, defaultName, "Unknown", ResIDs.FILE_STATUS_UNKNOWN);
      }
      if (code == propertyEnums.FILE_STATUS_NOT_IN_VIEW) {
        return enumName(p, defaultName, "Not in View", ResIDs.FILE_STATUS_NOT_IN_VIEW);
      }
      if (code == propertyEnums.FILE_STATUS_MISSING) {
        return enumName(p, defaultName, "Missing", ResIDs.FILE_STATUS_MISSING);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.BRANCH_STATE)) {
      // Branch state uses the same three codes and keys as the change-request helper's
      // branch-state branch.
      if (code == propertyEnums.BRANCH_STATE_NOT_BRANCHED) {
        return enumName(p, defaultName, "Not Branched", ResIDs.BRANCH_STATE_NOT_BRANCHED);
      }
      if (code == propertyEnums.BRANCH_STATE_BRANCHED) {
        return enumName(p, defaultName, "Branched", ResIDs.BRANCH_STATE_BRANCHED);
      }
      if (code == propertyEnums.BRANCH_STATE_ROOT) {
        return enumName(p, defaultName, "Root", ResIDs.BRANCH_STATE_ROOT);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FILE_COMPRESSION_LEVEL)) {
      // Four compression settings are tested. "None" and "Default" are compared as whole words, so
      // longer caller labels keep their own text.
      if (code == propertyEnums.FILE_COMPRESSION_LEVEL_NONE) {
        return enumName(p, defaultName, "None", ResIDs.FILE_COMPRESSION_LEVEL_NONE);
      }
      if (code == propertyEnums.FILE_COMPRESSION_LEVEL_MAXIMIZE_SPEED) {
        return enumName(p, defaultName, "Maximize Speed", ResIDs.FILE_COMPRESSION_LEVEL_MAXIMIZE_SPEED);
      }
      if (code == propertyEnums.FILE_COMPRESSION_LEVEL_DEFAULT) {
        return enumName(p, defaultName, "Default", ResIDs.FILE_COMPRESSION_LEVEL_DEFAULT);
      }
      if (code == propertyEnums.FILE_COMPRESSION_LEVEL_MAXIMIZE_COMPRESSION) {
        return enumName(p, defaultName, "Maximize Compression", ResIDs.FILE_COMPRESSION_LEVEL_MAXIMIZE_COMPRESSION);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FILE_STORAGE_TYPE)) {
      // Two storage kinds are tested. Any other code returns defaultName.
      if (code == propertyEnums.FILE_STORAGE_TYPE_FULL_VERSIONS) {
        return enumName(p, defaultName, "Full Versions", ResIDs.FILE_STORAGE_TYPE_FULL_VERSIONS);
      }
      if (code == propertyEnums.FILE_STORAGE_TYPE_DELTA) {
        return enumName(p, defaultName, "Delta", ResIDs.FILE_STORAGE_TYPE_DELTA);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.BRANCH_ON_CHANGE)) {
      if (code == propertyEnums.BRANCH_ON_CHANGE_NO) {
        return enumName(p, defaultName, "No", ResIDs.BRANCH_ON_CHANGE_NO);
      }
      if (code == propertyEnums.BRANCH_ON_CHANGE_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.BRANCH_ON_CHANGE_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.SHARE_STATE)) {
      if (code == propertyEnums.SHARE_STATE_NOT_SHARED) {
        return enumName(p, defaultName, "Not Shared", ResIDs.SHARE_STATE_NOT_SHARED);
      }
      if (code == propertyEnums.SHARE_STATE_ROOT_SHARE) {
        return enumName(p, defaultName, "Root Share", ResIDs.SHARE_STATE_ROOT_SHARE);
      }
      // The derived share is again the literal 3, here with a file-specific resource key and the
      // same unspaced stock label "DerivedShare".
      if (code == 3) {
        return enumName(p, defaultName, "DerivedShare", ResIDs.FILE_SHARESTATE_DERIVEDSHARE);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FILE_EXECUTABLE)) {
      if (code == propertyEnums.FILE_EXECUTABLE_NO) {
        return enumName(p, defaultName, "No", ResIDs.FILE_EXECUTABLE_NO);
      }
      if (code == propertyEnums.FILE_EXECUTABLE_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.FILE_EXECUTABLE_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FLAG)) {
      if (code == propertyEnums.FLAG_NO) {
        return enumName(p, defaultName, "No", ResIDs.FLAG_NO);
      }
      if (code == propertyEnums.FLAG_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.FLAG_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.READ_ONLY)) {
      if (code == propertyEnums.READ_ONLY_NO) {
        return enumName(p, defaultName, "No", ResIDs.READ_ONLY_NO);
      }
      if (code == propertyEnums.READ_ONLY_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.READ_ONLY_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.MY_LOCK)) {
      if (code == propertyEnums.MY_LOCK_NOT_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Not Locked By Me", ResIDs.MY_LOCK_NOT_LOCKED_BY_ME);
      }
      if (code == propertyEnums.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Exclusively Locked By Me", ResIDs.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME);
      }
      if (code == propertyEnums.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Non-exclusively Locked By Me", ResIDs.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FILE_SYNC_ON_ROOT_PATH)) {
      if (code == propertyEnums.FILE_SYNC_ON_ROOT_PATH_NO) {
        return enumName(p, defaultName, "No", ResIDs.FILE_SYNC_ON_ROOT_PATH_NO);
      }
      if (code == propertyEnums.FILE_SYNC_ON_ROOT_PATH_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.FILE_SYNC_ON_ROOT_PATH_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FILE_ENCODING)) {
      // Encoding labels are compared letter for letter, so "ASCII" must arrive in capitals to be
      // localized.
      if (code == propertyEnums.FILE_ENCODING_BINARY) {
        return enumName(p, defaultName, "Binary", ResIDs.FILE_ENCODING_BINARY);
      }
      if (code == propertyEnums.FILE_ENCODING_ASCII) {
        return enumName(p, defaultName, "ASCII", ResIDs.FILE_ENCODING_ASCII);
      }
      if (code == propertyEnums.FILE_ENCODING_UNICODE) {
        return enumName(p, defaultName, "Unicode", ResIDs.FILE_ENCODING_UNICODE);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FILE_LOCAL_FILE_EXISTS)) {
      if (code == propertyEnums.FILE_LOCAL_FILE_EXISTS_NO) {
        return enumName(p, defaultName, "No", ResIDs.FILE_LOCAL_FILE_EXISTS_NO);
      }
      if (code == propertyEnums.FILE_LOCAL_FILE_EXISTS_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.FILE_LOCAL_FILE_EXISTS_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FILE_ARCHIVE_TYPE)) {
      // The three archive kinds each map to their own FILE_ARCHIVE_TYPE key. Their stock labels
      // are short uppercase names, apart from "Native".
      if (code == propertyEnums.FILE_ARCHIVE_TYPE_NATIVE) {
        return enumName(p, defaultName, "Native", ResIDs.FILE_ARCHIVE_TYPE_NATIVE);
      }
      if (code == propertyEnums.FILE_ARCHIVE_TYPE_PVCS) {
        return enumName(p, defaultName, "PVCS", ResIDs.FILE_ARCHIVE_TYPE_PVCS);
      }
      if (code == propertyEnums.FILE_ARCHIVE_TYPE_VSS) {
        return enumName(p, defaultName, "VSS", ResIDs.FILE_ARCHIVE_TYPE_VSS);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FILE_SYNC_KNOWN)) {
      if (code == propertyEnums.FILE_SYNC_KNOWN_NO) {
        return enumName(p, defaultName, "No", ResIDs.FILE_SYNC_KNOWN_NO);
      }
      if (code == propertyEnums.FILE_SYNC_KNOWN_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.FILE_SYNC_KNOWN_YES);
      }
    }
    // Also reached when a File property's name matches no branch, for example a property added on
    // the server.
    return new Translations(defaultName);
  }

  /// <summary>
  /// Handles Requirement properties and is reached only through isRequirement. Unlike the other
  /// helpers, most branches here test literal property names ("Status", "Disabled",
  /// "AmIResponsible", "Type", "Priority", "ChildType") and literal codes starting at 0. Only share
  /// state, flag, read-only, lock and read status go through the server's PropertyNames and
  /// PropertyEnums.
  /// </summary>
  private static Translations getRequirementEnumName(Property p, int code, String defaultName) {
    String name = p.getName();
    PropertyNames propertyNames = p.getType().getServer().getPropertyNames();
    PropertyEnums propertyEnums = p.getType().getServer().getPropertyEnums();
    // Status codes 0 to 9 are tested in numeric order. Code 10 or a negative code falls through to
    // defaultName. Example: code 7 with defaultName "ReadyForCCB" (no spaces) is translated, while
    // "Ready For CCB" is not.
    if (StringSupport.Equals(name, "Status")) {
      if (code == 0) {
        return enumName(p, defaultName, "Submitted", ResIDs.REQUIREMENT_STATUS_SUBMITTED);
      }
      if (code == 1) {
        return enumName(p, defaultName, "Pending", ResIDs.REQUIREMENT_STATUS_PENDING);
      }
      if (code == 2) {
        return enumName(p, defaultName, "Accepted", ResIDs.REQUIREMENT_STATUS_ACCEPTED);
      }
      if (code == 3) {
        return enumName(p, defaultName, "Draft", ResIDs.REQUIREMENT_STATUS_DRAFT);
      }
      if (code == 4) {
        return enumName(p, defaultName, "Deferred", ResIDs.REQUIREMENT_STATUS_DEFERRED);
      }
      if (code == 5) {
        return enumName(p, defaultName, "Review", ResIDs.REQUIREMENT_STATUS_REVIEW);
      }
      if (code == 6) {
        return enumName(p, defaultName, "Complete", ResIDs.REQUIREMENT_STATUS_COMPLETE);
      }
      if (code == 7) {
        return enumName(p, defaultName, "ReadyForCCB", ResIDs.REQUIREMENT_STATUS_READYFORCCB);
      }
      if (code == 8) {
        return enumName(p, defaultName, "Rejected", ResIDs.REQUIREMENT_STATUS_REJECTED);
      }
      if (code == 9) {
        return enumName(p, defaultName, "Approved", ResIDs.REQUIREMENT_STATUS_APPROVED);
      }
    }
    else
    if (StringSupport.Equals(name, "Disabled")) {
      // Here 1 is tested before 0. The two literals are distinct, so this order does not change
      // the result.
      if (code == 1) {
        return enumName(p, defaultName, "Yes", ResIDs.REQUIREMENT_DISABLED_YES);
      }
      if (code == 0) {
        return enumName(p, defaultName, "No", ResIDs.REQUIREMENT_DISABLED_NO);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.SHARE_STATE)) {
      if (code == propertyEnums.SHARE_STATE_NOT_SHARED) {
        return enumName(p, defaultName, "Not Shared", ResIDs.SHARE_STATE_NOT_SHARED);
      }
      if (code == propertyEnums.SHARE_STATE_ROOT_SHARE) {
        return enumName(p, defaultName, "Root Share", ResIDs.SHARE_STATE_ROOT_SHARE);
      }
      // The derived share is the literal 3 with a requirement-specific key, following the same
      // pattern as in the task, file, change-request and topic helpers.
      if (code == 3) {
        return enumName(p, defaultName, "DerivedShare", ResIDs.REQUIREMENT_SHARESTATE_DERIVEDSHARE);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FLAG)) {
      if (code == propertyEnums.FLAG_NO) {
        return enumName(p, defaultName, "No", ResIDs.FLAG_NO);
      }
      if (code == propertyEnums.FLAG_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.FLAG_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.READ_ONLY)) {
      if (code == propertyEnums.READ_ONLY_NO) {
        return enumName(p, defaultName, "No", ResIDs.READ_ONLY_NO);
      }
      if (code == propertyEnums.READ_ONLY_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.READ_ONLY_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.MY_LOCK)) {
      if (code == propertyEnums.MY_LOCK_NOT_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Not Locked By Me", ResIDs.MY_LOCK_NOT_LOCKED_BY_ME);
      }
      if (code == propertyEnums.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Exclusively Locked By Me", ResIDs.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME);
      }
      if (code == propertyEnums.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Non-exclusively Locked By Me", ResIDs.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME);
      }
    }
    else
    if (StringSupport.Equals(name, "AmIResponsible")) {
      if (code == 0) {
        return enumName(p, defaultName, "No", ResIDs.REQUIREMENT_AMIRESPONSIBLE_NO);
      }
      if (code == 1) {
        return enumName(p, defaultName, "Yes", ResIDs.REQUIREMENT_AMIRESPONSIBLE_YES);
      }
    }
    else
    if (StringSupport.Equals(name, "Type")) {
      // Eight type codes, 0 to 7, are each a fixed pairing of literal code and stock label. They
      // do not depend on the server's PropertyEnums.
      if (code == 0) {
        return enumName(p, defaultName, "Business Requirement", ResIDs.REQUIREMENT_TYPE_BUSINESS_REQUIREMENT);
      }
      if (code == 1) {
        return enumName(p, defaultName, "Business Specification", ResIDs.REQUIREMENT_TYPE_BUSINESS_SPECIFICATION);
      }
      if (code == 2) {
        return enumName(p, defaultName, "Hardware Requirement", ResIDs.REQUIREMENT_TYPE_HARDWARE_REQUIREMENT);
      }
      if (code == 3) {
        return enumName(p, defaultName, "Hardware Specification", ResIDs.REQUIREMENT_TYPE_HARDWARE_SPECIFICATION);
      }
      if (code == 4) {
        return enumName(p, defaultName, "Human Resources", ResIDs.REQUIREMENT_TYPE_HUMAN_RESOURCES);
      }
      if (code == 5) {
        return enumName(p, defaultName, "Information Technology", ResIDs.REQUIREMENT_TYPE_INFORMATION_TECHNOLOGY);
      }
      if (code == 6) {
        return enumName(p, defaultName, "Software Requirement", ResIDs.REQUIREMENT_TYPE_SOFTWARE_REQUIREMENT);
      }
      if (code == 7) {
        return enumName(p, defaultName, "Software Specification", ResIDs.REQUIREMENT_TYPE_SOFTWARE_SPECIFICATION);
      }
    }
    else
    if (StringSupport.Equals(name, "Priority")) {
      // Priority codes 0 to 3 run from unassigned to desirable. Code 0 means no priority was given
      // rather than the lowest one.
      if (code == 0) {
        return enumName(p, defaultName, "Unassigned", ResIDs.REQUIREMENT_PRIORITY_UNASSIGNED);
      }
      if (code == 1) {
        return enumName(p, defaultName, "Essential", ResIDs.REQUIREMENT_PRIORITY_ESSENTIAL);
      }
      if (code == 2) {
        return enumName(p, defaultName, "Useful", ResIDs.REQUIREMENT_PRIORITY_USEFUL);
      }
      if (code == 3) {
        return enumName(p, defaultName, "Desirable", ResIDs.REQUIREMENT_PRIORITY_DESIRABLE);
      }
    }
    else
    if (StringSupport.Equals(name, "ChildType")) {
      // Child type has two codes. Every other code keeps defaultName.
      if (code == 0) {
        return enumName(p, defaultName, "Requirement", ResIDs.REQUIREMENT_CHILD_TYPE_REQUIREMENT);
      }
      if (code == 1) {
        return enumName(p, defaultName, "Child Requirement", ResIDs.REQUIREMENT_CHILD_TYPE_CHILD_REQUIREMENT);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.READ_STATUS)) {
      if (code == propertyEnums.READ_STATUS_READ) {
        return enumName(p, defaultName, "Read", ResIDs.READ_STATUS_READ);
      }
      if (code == propertyEnums.READ_STATUS_UNREAD) {
        return enumName(p, defaultName, "Unread", ResIDs.READ_STATUS_UNREAD);
      }
    }
    return new Translations(defaultName);
  }

  /// <summary>
  /// Handles ChangeRequest properties with the same chain pattern. Its status and platform branches
  /// are the longest, and the platform branch mixes PropertyEnums values with literals.
  /// </summary>
  private static Translations getChangeRequestEnumName(Property p, int code, String defaultName) {
    String name = p.getName();
    PropertyNames propertyNames = p.getType().getServer().getPropertyNames();
    PropertyEnums propertyEnums = p.getType().getServer().getPropertyEnums();
    // Twenty-one status codes cover the open states plus plain, Verified and Closed forms of each
    // resolution. Each form has its own resource key, so "Fixed", "Verified Fixed" and "Closed
    // Fixed" translate independently.
    if (StringSupport.Equals(name, propertyNames.CR_STATUS)) {
      if (code == propertyEnums.CR_STATUS_NEW) {
        return enumName(p, defaultName, "New", ResIDs.CR_STATUS_NEW);
      }
      if (code == propertyEnums.CR_STATUS_OPEN) {
        return enumName(p, defaultName, "Open", ResIDs.CR_STATUS_OPEN);
      }
      if (code == propertyEnums.CR_STATUS_IN_PROGRESS) {
        return enumName(p, defaultName, "In Progress", ResIDs.CR_STATUS_IN_PROGRESS);
      }
      if (code == propertyEnums.CR_STATUS_CANNOT_REPRODUCE) {
        return enumName(p, defaultName, "Cannot Reproduce", ResIDs.CR_STATUS_CANNOT_REPRODUCE);
      }
      if (code == propertyEnums.CR_STATUS_AS_DESIGNED) {
        return enumName(p, defaultName, "As Designed", ResIDs.CR_STATUS_AS_DESIGNED);
      }
      if (code == propertyEnums.CR_STATUS_FIXED) {
        return enumName(p, defaultName, "Fixed", ResIDs.CR_STATUS_FIXED);
      }
      if (code == propertyEnums.CR_STATUS_DOCUMENTED) {
        return enumName(p, defaultName, "Documented", ResIDs.CR_STATUS_DOCUMENTED);
      }
      if (code == propertyEnums.CR_STATUS_IS_DUPLICATE) {
        return enumName(p, defaultName, "Is Duplicate", ResIDs.CR_STATUS_IS_DUPLICATE);
      }
      if (code == propertyEnums.CR_STATUS_DEFERRED) {
        return enumName(p, defaultName, "Deferred", ResIDs.CR_STATUS_DEFERRED);
      }
      if (code == propertyEnums.CR_STATUS_VERIFIED_CANNOT_REPRODUCE) {
        return enumName(p, defaultName, "Verified Cannot Reproduce", ResIDs.CR_STATUS_VERIFIED_CANNOT_REPRODUCE);
      }
      if (code == propertyEnums.CR_STATUS_VERIFIED_AS_DESIGNED) {
        return enumName(p, defaultName, "Verified As Designed", ResIDs.CR_STATUS_VERIFIED_AS_DESIGNED);
      }
      if (code == propertyEnums.CR_STATUS_VERIFIED_FIXED) {
        return enumName(p, defaultName, "Verified Fixed", ResIDs.CR_STATUS_VERIFIED_FIXED);
      }
      if (code == propertyEnums.CR_STATUS_VERIFIED_DOCUMENTED) {
        return enumName(p, defaultName, "Verified Documented", ResIDs.CR_STATUS_VERIFIED_DOCUMENTED);
      }
      if (code == propertyEnums.CR_STATUS_VERIFIED_IS_DUPLICATE) {
        return enumName(p, defaultName, "Verified Is Duplicate", ResIDs.CR_STATUS_VERIFIED_IS_DUPLICATE);
      }
      if (code == propertyEnums.CR_STATUS_VERIFIED_DEFERRED) {
        return enumName(p, defaultName, "Verified Deferred", ResIDs.CR_STATUS_VERIFIED_DEFERRED);
      }
      if (code == propertyEnums.CR_STATUS_CLOSED_CANNOT_REPRODUCE) {
        return enumName(p, defaultName, "Closed Cannot Reproduce", ResIDs.CR_STATUS_CLOSED_CANNOT_REPRODUCE);
      }
      if (code == propertyEnums.CR_STATUS_CLOSED_AS_DESIGNED) {
        return enumName(p, defaultName, "Closed As Designed", ResIDs.CR_STATUS_CLOSED_AS_DESIGNED);
      }
      if (code == propertyEnums.CR_STATUS_CLOSED_FIXED) {
        return enumName(p, defaultName, "Closed Fixed", ResIDs.CR_STATUS_CLOSED_FIXED);
      }
      if (code == propertyEnums.CR_STATUS_CLOSED_DOCUMENTED) {
        return enumName(p, defaultName, "Closed Documented", ResIDs.CR_STATUS_CLOSED_DOCUMENTED);
      }
      if (code == propertyEnums.CR_STATUS_CLOSED_IS_DUPLICATE) {
        return enumName(p, defaultName, "Closed Is Duplicate", ResIDs.CR_STATUS_CLOSED_IS_DUPLICATE);
      }
      if (code == propertyEnums.CR_STATUS_CLOSED_DEFERRED) {
        return enumName(p, defaultName, "Closed Deferred", ResIDs.CR_STATUS_CLOSED_DEFERRED);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.BRANCH_STATE)) {
      // Branch state uses the same three PropertyEnums values and keys as the file helper.
      if (code == propertyEnums.BRANCH_STATE_NOT_BRANCHED) {
        return enumName(p, defaultName, "Not Branched", ResIDs.BRANCH_STATE_NOT_BRANCHED);
      }
      if (code == propertyEnums.BRANCH_STATE_BRANCHED) {
        return enumName(p, defaultName, "Branched", ResIDs.BRANCH_STATE_BRANCHED);
      }
      if (code == propertyEnums.BRANCH_STATE_ROOT) {
        return enumName(p, defaultName, "Root", ResIDs.BRANCH_STATE_ROOT);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.BRANCH_ON_CHANGE)) {
      if (code == propertyEnums.BRANCH_ON_CHANGE_NO) {
        return enumName(p, defaultName, "No", ResIDs.BRANCH_ON_CHANGE_NO);
      }
      if (code == propertyEnums.BRANCH_ON_CHANGE_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.BRANCH_ON_CHANGE_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.SHARE_STATE)) {
      if (code == propertyEnums.SHARE_STATE_NOT_SHARED) {
        return enumName(p, defaultName, "Not Shared", ResIDs.SHARE_STATE_NOT_SHARED);
      }
      if (code == propertyEnums.SHARE_STATE_ROOT_SHARE) {
        return enumName(p, defaultName, "Root Share", ResIDs.SHARE_STATE_ROOT_SHARE);
      }
      if (code == 3) {
        return enumName(p, defaultName, "DerivedShare", ResIDs.CHANGEREQUEST_SHARESTATE_DERIVEDSHARE);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FLAG)) {
      if (code == propertyEnums.FLAG_NO) {
        return enumName(p, defaultName, "No", ResIDs.FLAG_NO);
      }
      if (code == propertyEnums.FLAG_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.FLAG_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.CR_PLATFORM)) {
      if (code == propertyEnums.CR_PLATFORM_ALL) {
        return enumName(p, defaultName, "All", ResIDs.CR_PLATFORM_ALL);
      }
      // The platform branch mixes PropertyEnums values with the literals 1, 2, 7 and 8. The
      // literal codes use CHANGEREQUEST_PLATFORM resource keys, while the named values use
      // CR_PLATFORM keys.
      if (code == 1) {
        return enumName(p, defaultName, "Windows 95", ResIDs.CHANGEREQUEST_PLATFORM_WINDOWS_95);
      }
      if (code == 2) {
        return enumName(p, defaultName, "Windows 98", ResIDs.CHANGEREQUEST_PLATFORM_WINDOWS_98);
      }
      if (code == propertyEnums.CR_PLATFORM_WINDOWS_NT) {
        return enumName(p, defaultName, "Windows NT", ResIDs.CR_PLATFORM_WINDOWS_NT);
      }
      if (code == propertyEnums.CR_PLATFORM_MACOS) {
        return enumName(p, defaultName, "MacOS", ResIDs.CR_PLATFORM_MACOS);
      }
      if (code == propertyEnums.CR_PLATFORM_UNIX) {
        return enumName(p, defaultName, "Unix", ResIDs.CR_PLATFORM_UNIX);
      }
      if (code == propertyEnums.CR_PLATFORM_OTHER) {
        return enumName(p, defaultName, "Other", ResIDs.CR_PLATFORM_OTHER);
      }
      // Codes 7 and 8 are tested after CR_PLATFORM_OTHER. If that value equaled 7 or 8, the code
      // would read as "Other".
      if (code == 7) {
        return enumName(p, defaultName, "Windows 2000", ResIDs.CHANGEREQUEST_PLATFORM_WINDOWS_2000);
      }
      if (code == 8) {
        return enumName(p, defaultName, "Windows XP", ResIDs.CHANGEREQUEST_PLATFORM_WINDOWS_XP);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.CR_SEVERITY)) {
      // Three severity levels are tested. Any other code returns defaultName.
      if (code == propertyEnums.CR_SEVERITY_LOW) {
        return enumName(p, defaultName, "Low", ResIDs.CR_SEVERITY_LOW);
      }
      if (code == propertyEnums.CR_SEVERITY_MEDIUM) {
        return enumName(p, defaultName, "Medium", ResIDs.CR_SEVERITY_MEDIUM);
      }
      if (code == propertyEnums.CR_SEVERITY_HIGH) {
        return enumName(p, defaultName, "High", ResIDs.CR_SEVERITY_HIGH);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.READ_ONLY)) {
      if (code == propertyEnums.READ_ONLY_NO) {
        return enumName(p, defaultName, "No", ResIDs.READ_ONLY_NO);
      }
      if (code == propertyEnums.READ_ONLY_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.READ_ONLY_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.MY_LOCK)) {
      if (code == propertyEnums.MY_LOCK_NOT_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Not Locked By Me", ResIDs.MY_LOCK_NOT_LOCKED_BY_ME);
      }
      if (code == propertyEnums.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Exclusively Locked By Me", ResIDs.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME);
      }
      if (code == propertyEnums.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Non-exclusively Locked By Me", ResIDs.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.CR_TYPE)) {
      // Two change-request types are tested. An unknown type code keeps the caller's label.
      if (code == propertyEnums.CR_TYPE_DEFECT) {
        return enumName(p, defaultName, "Defect", ResIDs.CR_TYPE_DEFECT);
      }
      if (code == propertyEnums.CR_TYPE_SUGGESTION) {
        return enumName(p, defaultName, "Suggestion", ResIDs.CR_TYPE_SUGGESTION);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.CR_PRIORITY)) {
      // Priority here is a yes/no pair, unlike the graded priorities of tasks, topics and
      // requirements.
      if (code == propertyEnums.CR_PRIORITY_NO) {
        return enumName(p, defaultName, "No", ResIDs.CR_PRIORITY_NO);
      }
      if (code == propertyEnums.CR_PRIORITY_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.CR_PRIORITY_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.READ_STATUS)) {
      if (code == propertyEnums.READ_STATUS_READ) {
        return enumName(p, defaultName, "Read", ResIDs.READ_STATUS_READ);
      }
      if (code == propertyEnums.READ_STATUS_UNREAD) {
        return enumName(p, defaultName, "Unread", ResIDs.READ_STATUS_UNREAD);
      }
    }
    // Also reached when a ChangeRequest property's name matches no branch.
    return new Translations(defaultName);
  }

  /// <summary>
  /// Handles Topic properties. Apart from the shared branches, it maps status, recipient, topic
  /// type and priority.
  /// </summary>
  private static Translations getTopicEnumName(Property p, int code, String defaultName) {
    String name = p.getName();
    PropertyNames propertyNames = p.getType().getServer().getPropertyNames();
    PropertyEnums propertyEnums = p.getType().getServer().getPropertyEnums();
    // Status has two codes, active and inactive. Any other code keeps defaultName.
    if (StringSupport.Equals(name, propertyNames.TOPIC_STATUS)) {
      if (code == propertyEnums.TOPIC_STATUS_ACTIVE) {
        return enumName(p, defaultName, "Active", ResIDs.TOPIC_STATUS_ACTIVE);
      }
      if (code == propertyEnums.TOPIC_STATUS_INACTIVE) {
        return enumName(p, defaultName, "Inactive", ResIDs.TOPIC_STATUS_INACTIVE);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.SHARE_STATE)) {
      if (code == propertyEnums.SHARE_STATE_NOT_SHARED) {
        return enumName(p, defaultName, "Not Shared", ResIDs.SHARE_STATE_NOT_SHARED);
      }
      if (code == propertyEnums.SHARE_STATE_ROOT_SHARE) {
        return enumName(p, defaultName, "Root Share", ResIDs.SHARE_STATE_ROOT_SHARE);
      }
      if (code == 3) {
        return enumName(p, defaultName, "DerivedShare", ResIDs.TOPIC_SHARESTATE_DERIVEDSHARE);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.FLAG)) {
      if (code == propertyEnums.FLAG_NO) {
        return enumName(p, defaultName, "No", ResIDs.FLAG_NO);
      }
      if (code == propertyEnums.FLAG_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.FLAG_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.READ_ONLY)) {
      if (code == propertyEnums.READ_ONLY_NO) {
        return enumName(p, defaultName, "No", ResIDs.READ_ONLY_NO);
      }
      if (code == propertyEnums.READ_ONLY_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.READ_ONLY_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.MY_LOCK)) {
      if (code == propertyEnums.MY_LOCK_NOT_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Not Locked By Me", ResIDs.MY_LOCK_NOT_LOCKED_BY_ME);
      }
      if (code == propertyEnums.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Exclusively Locked By Me", ResIDs.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME);
      }
      if (code == propertyEnums.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME) {
        return enumName(p, defaultName, "Non-exclusively Locked By Me", ResIDs.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.AM_I_RECIPIENT)) {
      // This recipient branch appears only in this helper, with its own AM_I_RECIPIENT keys.
      if (code == propertyEnums.AM_I_RECIPIENT_NO) {
        return enumName(p, defaultName, "No", ResIDs.AM_I_RECIPIENT_NO);
      }
      if (code == propertyEnums.AM_I_RECIPIENT_YES) {
        return enumName(p, defaultName, "Yes", ResIDs.AM_I_RECIPIENT_YES);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.TOPIC_TYPE)) {
      // A topic's type separates top-level topics from responses. Each maps to its own resource
      // key.
      if (code == propertyEnums.TOPIC_TYPE_TOPIC) {
        return enumName(p, defaultName, "Topic", ResIDs.TOPIC_TYPE_TOPIC);
      }
      if (code == propertyEnums.TOPIC_TYPE_RESPONSE) {
        return enumName(p, defaultName, "Response", ResIDs.TOPIC_TYPE_RESPONSE);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.TOPIC_PRIORITY)) {
      // Topic priority has three levels, with "Normal" as the middle label, unlike the "Medium" of
      // task priority and change-request severity.
      if (code == propertyEnums.TOPIC_PRIORITY_LOW) {
        return enumName(p, defaultName, "Low", ResIDs.TOPIC_PRIORITY_LOW);
      }
      if (code == propertyEnums.TOPIC_PRIORITY_NORMAL) {
        return enumName(p, defaultName, "Normal", ResIDs.TOPIC_PRIORITY_NORMAL);
      }
      if (code == propertyEnums.TOPIC_PRIORITY_HIGH) {
        return enumName(p, defaultName, "High", ResIDs.TOPIC_PRIORITY_HIGH);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.READ_STATUS)) {
      if (code == propertyEnums.READ_STATUS_READ) {
        return enumName(p, defaultName, "Read", ResIDs.READ_STATUS_READ);
      }
      if (code == propertyEnums.READ_STATUS_UNREAD) {
        return enumName(p, defaultName, "Unread", ResIDs.READ_STATUS_UNREAD);
      }
    }
    return new Translations(defaultName);
  }

  /// <summary>
  /// Handles Folder properties, which have a single enumerated property, the exclude flags. Every
  /// other folder property returns defaultName.
  /// </summary>
  private static Translations getFolderEnumName(Property p, int code, String defaultName) {
    String name = p.getName();
    PropertyNames propertyNames = p.getType().getServer().getPropertyNames();
    PropertyEnums propertyEnums = p.getType().getServer().getPropertyEnums();
    // There are three exclude-list modes. The inheriting mode's stock label is the long "Inherit
    // and Local Exclude List" and must match exactly to be translated.
    if (StringSupport.Equals(name, propertyNames.FOLDER_EXCLUDE_FLAGS)) {
      if (code == propertyEnums.FOLDER_EXCLUDE_FLAGS_NO_EXCLUDE_LIST) {
        return enumName(p, defaultName, "No Exclude List", ResIDs.FOLDER_EXCLUDE_FLAGS_NO_EXCLUDE_LIST);
      }
      if (code == propertyEnums.FOLDER_EXCLUDE_FLAGS_LOCAL_EXCLUDE_LIST) {
        return enumName(p, defaultName, "Local Exclude List", ResIDs.FOLDER_EXCLUDE_FLAGS_LOCAL_EXCLUDE_LIST);
      }
      if (code == propertyEnums.FOLDER_EXCLUDE_FLAGS_INHERIT_AND_LOCAL_EXCLUDE_LIST) {
        return enumName(p, defaultName, "Inherit and Local Exclude List", ResIDs.FOLDER_EXCLUDE_FLAGS_INHERIT_AND_LOCAL_EXCLUDE_LIST);
      }
    }
    return new Translations(defaultName);
  }

  /// <summary>
  /// Handles TaskDependency properties, which have a single enumerated property, the dependency
  /// type.
  /// </summary>
  private static Translations getTaskDependencyEnumName(Property p, int code, String defaultName) {
    String name = p.getName();
    PropertyNames propertyNames = p.getType().getServer().getPropertyNames();
    PropertyEnums propertyEnums = p.getType().getServer().getPropertyEnums();
    if (StringSupport.Equals(name, propertyNames.TASKDEPENDENCY_TYPE)) {
      // There are four dependency kinds, each with a two-letter stock label. A defaultName such as
      // "Finish-Start" is returned as given.
      if (code == propertyEnums.TASKDEPENDENCY_TYPE_FS) {
        return enumName(p, defaultName, "FS", ResIDs.TASKDEPENDENCY_TYPE_FS);
      }
      if (code == propertyEnums.TASKDEPENDENCY_TYPE_SS) {
        return enumName(p, defaultName, "SS", ResIDs.TASKDEPENDENCY_TYPE_SS);
      }
      if (code == propertyEnums.TASKDEPENDENCY_TYPE_FF) {
        return enumName(p, defaultName, "FF", ResIDs.TASKDEPENDENCY_TYPE_FF);
      }
      if (code == propertyEnums.TASKDEPENDENCY_TYPE_SF) {
        return enumName(p, defaultName, "SF", ResIDs.TASKDEPENDENCY_TYPE_SF);
      }
    }
    return new Translations(defaultName);
  }

  /// <summary>
  /// Handles Project properties, which cover encryption and project type. The encryption branch has
  /// the longest stock labels in the class.
  /// </summary>
  private static Translations getProjectEnumName(Property p, int code, String defaultName) {
    String name = p.getName();
    PropertyNames propertyNames = p.getType().getServer().getPropertyNames();
    PropertyEnums propertyEnums = p.getType().getServer().getPropertyEnums();
    if (StringSupport.Equals(name, propertyNames.PROJECT_ENCRYPTION)) {
      if (code == propertyEnums.PROJECT_ENCRYPTION_NONE) {
        return enumName(p, defaultName, "None", ResIDs.PROJECT_ENCRYPTION_NONE);
      }
      if (code == propertyEnums.PROJECT_ENCRYPTION_RC4) {
        // The cipher labels are long stock strings. A defaultName that differs in any character,
        // including spacing or the text in parentheses, is returned untranslated.
        return enumName(p, defaultName, "RSA R4 Stream Cipher (Fast)", ResIDs.PROJECT_ENCRYPTION_RC4);
      }
      if (code == propertyEnums.PROJECT_ENCRYPTION_RC2_ECB) {
        return enumName(p, defaultName, "RSA R2 Block Cipher (Electronic Codebook)", ResIDs.PROJECT_ENCRYPTION_RC2_ECB);
      }
      if (code == propertyEnums.PROJECT_ENCRYPTION_RC2_CBC) {
        return enumName(p, defaultName, "RSA R2 Block Cipher (Cipher Block Chaining)", ResIDs.PROJECT_ENCRYPTION_RC2_CBC);
      }
      if (code == propertyEnums.PROJECT_ENCRYPTION_RC2_CFB) {
        return enumName(p, defaultName, "RSA R2 Block Cipher (Cipher Feedback)", ResIDs.PROJECT_ENCRYPTION_RC2_CFB);
      }
    }
    else
    if (StringSupport.Equals(name, propertyNames.PROJECT_TYPE)) {
      // Project type has three codes, each with its own PROJECT_TYPE key. These keys are separate
      // from the file archive-type keys, even where the labels match.
      if (code == propertyEnums.PROJECT_TYPE_STARTEAM) {
        return enumName(p, defaultName, "StarTeam", ResIDs.PROJECT_TYPE_STARTEAM);
      }
      if (code == propertyEnums.PROJECT_TYPE_PVCS) {
        return enumName(p, defaultName, "PVCS", ResIDs.PROJECT_TYPE_PVCS);
      }
      if (code == propertyEnums.PROJECT_TYPE_VISUAL_SOURCESAFE) {
        return enumName(p, defaultName, "Visual SourceSafe", ResIDs.PROJECT_TYPE_VISUAL_SOURCESAFE);
      }
    }
    // Also reached for a Project property name that matches neither branch.
    return new Translations(defaultName);
  }
}
}
