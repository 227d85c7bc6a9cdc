/*
 * Maps server types and property names to localized display labels. Property lookups enter through
 * getLocalizedPropertyName or getLocalizedPropertyNameForType, which pick a per-type helper by the
 * type's exact name, or for requirements by component GUID. Each helper compares the property name
 * against the server's PropertyNames constants or string literals and passes the matching resource
 * ID to getTranslations, which collects one string per supported ResMan locale. Type labels take a
 * shorter path and come back as a single string from Res. A name that no branch recognizes falls
 * back to the caller's defaultName, so a non-null unknown type or property still gets a label.
 */
#pragma warning disable 1591
using System;
using System.Collections;
namespace com.quavavio.starteam.names
{
	
	/// <summary>
	/// Every member is static, and the only shared state is the static GUID below. Resource IDs are
	/// written as ResIDs.X throughout even though the class derives from ResIDs. The class has no
	/// access modifier, so it is visible only inside its assembly.
	/// </summary>
	class NameUtils
		: ResIDs
	{
		
		static System.String EMPTY;

		static System.String REQUIREMENT_GUID;

		/// <summary>
		/// Matched by GUID rather than by name, so a requirement type is recognized whatever name
		/// its server reports. Both the type dispatcher and the property dispatcher consult it
		/// through isRequirement.
		/// </summary>
		static com.quavavio.util.GUID s_requirementGUID;

        /// <summary>
        /// Matched as a literal in the Task, File, Requirement, ChangeRequest and Topic helpers
        /// instead of through PropertyNames, and all five map it to GENERIC_NEW_REVISION_COMMENT.
        /// The comparison is ordinal and case-sensitive, so the value must equal the server's
        /// property name exactly.
        /// </summary>
        static System.String NEW_REVISION_COMMENT = "NewRevisionComment";

		/// <summary>
		/// Holds eight ResMan language identifiers. getTranslations asks ResMan.getSupportedLocales
		/// for its locale list instead of reading this array, so editing it does not change which
		/// locales a Translations holds.
		/// </summary>
		internal static System.String[] ALL_LANGUAGES =
			{
				ResMan.LANG_ENGLISH,
				ResMan.LANG_JAPANESE,
				ResMan.LANG_FRENCH,
				ResMan.LANG_GERMAN,
				ResMan.LANG_SWEDISH,
				ResMan.LANG_SIMPCHINESE,
				ResMan.LANG_TRADCHINESE,
				ResMan.LANG_KOREAN
			};

		/// <summary>
		/// Builds a Translations for one resource key by asking ResMan for that key in each
		/// supported locale, in the order ResMan lists them. Every property helper below returns
		/// through here when a name matches, so this loop alone decides which locales a matched
		/// property label contains. Example: with supported locales English and Japanese and a key
		/// that only English defines, the result holds one English entry.
		/// </summary>
		public static Translations getTranslations(System.String key)
		{
			Translations finalTranslations = new Translations();
			// Read on each call, so a Translations reflects the locales ResMan reports at the time
			// of the lookup; this method keeps no copy between calls.
			System.String[] locales = ResMan.getSupportedLocales();

			foreach (System.String loc in locales)
			{
				System.String locTranslation = ResMan.getString(key, loc);
				// A null string means the key has no text in that locale. That locale is left out;
				// it is not filled with another language's text or stored as null.
				if (locTranslation != null)
				{
					// Stored under the locale string exactly as ResMan returned it, so callers
					// must read entries back with the same identifiers.
					finalTranslations.setTranslation(loc, locTranslation);
				}
			}
			// The result is never null. With no supported locales, or no locale defining the key,
			// the empty Translations created at the top is returned.
			return finalTranslations;
		}

		
		/// <summary>
		/// Recognizes the requirement type by its component GUID, since neither dispatcher has a
		/// name branch for it. The result is true only when s_requirementGUID is non-null and equal
		/// to the type's component GUID. Equals is called on the stored GUID, not on the type's.
		/// </summary>
		static bool isRequirement(Type t)
		{
			if (t == null)
			{
				// Returns before getComponentGUID is called, so a null type never reaches the GUID
				// comparison.
				return false;
			}

			// The requirement component's GUID is not known here, so no type is taken for one.
			return s_requirementGUID != null && s_requirementGUID.Equals(t.getComponentGUID());
		}

		
		/// <summary>
		/// Pass-through to EnumNames. The result for any code, including an unknown one or a null
		/// prop, is whatever EnumNames.getLocalizedEnumName returns for the same arguments.
		/// </summary>
		public static Translations getLocalizedEnumName(Property prop, int code, System.String defaultName)
		{
			return EnumNames.getLocalizedEnumName(prop, code, defaultName);
		}
		
		/// <summary>
		/// Returns a type's label as one string from Res.getString, unlike the property lookups,
		/// which return a Translations spanning every supported locale. Seventeen built-in types
		/// are matched by exact, case-sensitive name. The requirement type is matched by GUID only
		/// after every name has failed, so a type named like one of the seventeen gets that
		/// built-in label even if its GUID is the requirement GUID. An unrecognized type returns
		/// defaultName as given, null included.
		/// </summary>
		public static System.String getLocalizedTypeName(Type type, System.String defaultName)
		{
			if (type == null)
			{
				// Returns an empty string rather than defaultName, so a caller that passes a
				// fallback still gets "" for a null type.
				return "";
			}
			
			TypeNames typeNames = type.getServer().getTypeNames();
			
			// Each condition calls getName() again. The chain runs top to bottom and the first
			// equal name wins.
			if ((type.getName().Equals("File")))
			{
				// Res.getString yields a single string here, whereas property labels go through
				// getTranslations and ResMan to gather one string per locale.
				return Res.getString(ResIDs.TYPE_NAME_FILE);
			}
			else if ((type.getName().Equals("ChangeRequest")))
			{
				return Res.getString(ResIDs.TYPE_NAME_CHANGEREQUEST);
			}
			else if ((type.getName().Equals("Task")))
			{
				return Res.getString(ResIDs.TYPE_NAME_TASK);
			}
			else if ((type.getName().Equals("Topic")))
			{
				return Res.getString(ResIDs.TYPE_NAME_TOPIC);
			}
			else if ((type.getName().Equals("Audit")))
			{
				return Res.getString(ResIDs.TYPE_NAME_AUDIT);
			}
			else if ((type.getName().Equals("Project")))
			{
				return Res.getString(ResIDs.TYPE_NAME_PROJECT);
			}
			else if ((type.getName().Equals("View")))
			{
				return Res.getString(ResIDs.TYPE_NAME_VIEW);
			}
			else if ((type.getName().Equals("Folder")))
			{
				return Res.getString(ResIDs.TYPE_NAME_FOLDER);
			}
			else if ((type.getName().Equals("PromotionState")))
			{
				return Res.getString(ResIDs.TYPE_NAME_PROMOTION_STATE);
			}
			else if ((type.getName().Equals("WorkRecord")))
			{
				return Res.getString(ResIDs.TYPE_NAME_WORKRECORD);
			}
			else if ((type.getName().Equals("User")))
			{
				return Res.getString(ResIDs.TYPE_NAME_USER);
			}
			else if ((type.getName().Equals("ProfileData")))
			{
				return Res.getString(ResIDs.TYPE_NAME_PROFILEDATA);
			}
			else if ((type.getName().Equals("ItemReference")))
			{
				return Res.getString(ResIDs.TYPE_NAME_ITEMREFERENCE);
			}
			else if ((type.getName().Equals("PromotionModel")))
			{
				return Res.getString(ResIDs.TYPE_NAME_PROMOTIONMODEL);
			}
			else if ((type.getName().Equals("Label")))
			{
				return Res.getString(ResIDs.TYPE_NAME_LABEL);
			}
			else if ((type.getName().Equals("TaskDependency")))
			{
				return Res.getString(ResIDs.TYPE_NAME_TASKDEPENDENCY);
			}
			else if ((type.getName().Equals("ProfileType")))
			{
				return Res.getString(ResIDs.TYPE_NAME_PROFILETYPE);
			}
			else if (isRequirement(type))
			{
				return Res.getString(ResIDs.TYPE_NAME_REQUIREMENT);
			}
			// Returned for any type whose name matches none of the seventeen branches and whose
			// GUID is not the requirement GUID; no Res lookup is made.
			return defaultName;
		}
		
		/// <summary>
		/// Takes the type and name from the property itself and delegates. A null property yields a
		/// Translations built with no arguments rather than one carrying defaultName; only an
		/// unmatched non-null property gets defaultName.
		/// </summary>
		public static Translations getLocalizedPropertyName(Property prop, System.String defaultName)
		{
			if (prop == null)
			{
				return new Translations();
			}
			// prop.getType() is passed on without a null check, and the next method calls
			// getServer() on it before any test.
			return getLocalizedPropertyNameForType(prop.getType(), prop.getName(), defaultName);
		}
		
		/// <summary>
		/// Routes a property name to the helper for its type, chosen by the type's exact,
		/// case-sensitive name, or for requirements by component GUID. Both type and pname must be
		/// non-null: type.getServer() runs before any test, and every helper calls pname.Equals.
		/// The requirement test sits after Folder, so types named File, ChangeRequest, Task, Topic,
		/// Audit, Project or Folder never reach the requirement helper. Example: a type named
		/// "Task" with pname equal to pNames.TASK_NAME lands in getLocalizedTaskPropertyName and
		/// returns the TASK_TASK_NAME translations.
		/// </summary>
		public static Translations getLocalizedPropertyNameForType(Type type, System.String pname, System.String defaultName)
		{
			TypeNames typeNames = type.getServer().getTypeNames();

			if ((type.getName().Equals("File")))
			{
				// Helpers receive only type, pname and defaultName, and each fetches PropertyNames
				// from the same server itself; no other state passes from dispatcher to helper.
				return (getLocalizedFilePropertyName(type, pname, defaultName));
			}
			else if ((type.getName().Equals("ChangeRequest")))
			{
				return (getLocalizedChangeRequestPropertyName(type, pname, defaultName));
			}
			else if ((type.getName().Equals("Task")))
			{
				return (getLocalizedTaskPropertyName(type, pname, defaultName));
			}
			else if ((type.getName().Equals("Topic")))
			{
				return (getLocalizedTopicPropertyName(type, pname, defaultName));
			}
			else if ((type.getName().Equals("Audit")))
			{
				return (getLocalizedAuditPropertyName(type, pname, defaultName));
			}
			else if ((type.getName().Equals("Project")))
			{
				return (getLocalizedProjectPropertyName(type, pname, defaultName));
			}
			else if ((type.getName().Equals("Folder")))
			{
				return (getLocalizedFolderPropertyName(type, pname, defaultName));
			}
			else if (isRequirement(type))
			{
				return (getLocalizedRequirementPropertyName(type, pname, defaultName));
			}
			else if ((type.getName().Equals("WorkRecord")))
			{
				// The helpers from here on are named get plus the type name, without the Localized
				// prefix. They keep the same contract: exact ordinal matches, first match wins,
				// defaultName on a miss.
				return (getWorkRecord(type, pname, defaultName));
			}
			else if ((type.getName().Equals("User")))
			{
				return (getUser(type, pname, defaultName));
			}
			else if ((type.getName().Equals("ProfileData")))
			{
				return (getProfileData(type, pname, defaultName));
			}
			else if ((type.getName().Equals("PromotionModel")))
			{
				return (getPromotionModel(type, pname, defaultName));
			}
			else if ((type.getName().Equals("PromotionState")))
			{
				return (getPromotionState(type, pname, defaultName));
			}
			else if ((type.getName().Equals("Label")))
			{
				return (getLabel(type, pname, defaultName));
			}
			else if ((type.getName().Equals("View")))
			{
				return (getView(type, pname, defaultName));
			}
			else if ((type.getName().Equals("TaskDependency")))
			{
				return (getTaskDependency(type, pname, defaultName));
			}
			else if ((type.getName().Equals("ProfileType")))
			{
				return (getProfileType(type, pname, defaultName));
			}
			else if ((type.getName().Equals("ItemReference")))
			{
				return (getItemReference(type, pname, defaultName));
			}
			
			// Types with no helper still get a label: defaultName wrapped in a Translations,
			// without any ResMan lookup.
			return new Translations(defaultName);
		}
		
		/// <summary>
		/// Labels Task properties with a flat chain of exact, case-sensitive comparisons in which
		/// the first match wins. Shared names such as locks, flags, times and user IDs map to
		/// GENERIC_ resources, while attachments, read status and the task fields map to TASK_
		/// resources. The same PropertyNames constant can therefore resolve to a different resource
		/// ID here than on a File or ChangeRequest.
		/// </summary>
		private static Translations getLocalizedTaskPropertyName(Type type, System.String pname, System.String defaultName)
		{
			// Fetched from the type's server on every call, so the comparisons use whatever
			// strings that server's PropertyNames holds. If two constants held the same string,
			// only the earlier branch could ever match.
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.TASK_WBS_CODE)))
			{
				// Three Task constants resolve to resource IDs with an MS segment that the
				// constant lacks: TASK_WBS_CODE here, and TASK_UNIQUE_ID and TASK_GUID further
				// down.
				return (getTranslations(ResIDs.TASK_MS_WBS_CODE));
			}
			else if ((pname.Equals(pNames.TASK_ATTENTION_NOTES)))
			{
				return (getTranslations(ResIDs.TASK_ATTENTION_NOTES));
			}
			else if ((pname.Equals(pNames.TASK_ESTIMATED_START)))
			{
				return (getTranslations(ResIDs.TASK_ESTIMATED_START));
			}
			else if ((pname.Equals(pNames.MY_LOCK)))
			{
				return (getTranslations(ResIDs.GENERIC_MY_LOCK));
			}
			else if ((pname.Equals(pNames.FOLDER_PATH)))
			{
				return (getTranslations(ResIDs.GENERIC_FOLDER_PATH));
			}
			else if ((pname.Equals(pNames.TASK_ESTIMATED_HOURS_VARIANCE)))
			{
				return (getTranslations(ResIDs.TASK_ESTIMATED_HOURS_VARIANCE));
			}
			else if ((pname.Equals(pNames.TASK_DURATION)))
			{
				return (getTranslations(ResIDs.TASK_TASK_DURATION));
			}
			else if ((pname.Equals(pNames.REVISION_NUMBER)))
			{
				// REVISION_NUMBER maps to GENERIC_VERSION here and in every other helper that
				// lists it, never to a revision resource.
				return (getTranslations(ResIDs.GENERIC_VERSION));
			}
			else if ((pname.Equals(pNames.TASK_RESOURCE_IDS)))
			{
				return (getTranslations(ResIDs.TASK_RESOURCE_IDS));
			}
			else if ((pname.Equals(pNames.FLAG)))
			{
				return (getTranslations(ResIDs.GENERIC_FLAG));
			}
			else if ((pname.Equals(pNames.SHORT_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_SHORT_COMMENT));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				// CREATED_USER_ID, MODIFIED_USER_ID and DELETED_USER_ID map to GENERIC_CREATED_BY,
				// GENERIC_MODIFIED_BY and GENERIC_DELETED_BY in every helper that lists them.
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.TASK_RESPONSIBILITY)))
			{
				return (getTranslations(ResIDs.TASK_RESPONSIBILITY));
			}
			else if ((pname.Equals(pNames.TASK_CONSTRAINT_DATE)))
			{
				return (getTranslations(ResIDs.TASK_CONSTRAINT_DATE));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.SHARE_STATE)))
			{
				return (getTranslations(ResIDs.GENERIC_SHARE_STATE));
			}
			else if ((pname.Equals(pNames.EXCLUSIVE_LOCKER)))
			{
				// EXCLUSIVE_LOCKER maps to GENERIC_LOCKED_BY, and NON_EXCLUSIVE_LOCKERS further
				// down maps to GENERIC_NON_EXCLUSIVE_LOCKERS. File, Requirement, ChangeRequest and
				// Topic use the same pair.
				return (getTranslations(ResIDs.GENERIC_LOCKED_BY));
			}
			else if ((pname.Equals(pNames.TASK_PRIORITY)))
			{
				return (getTranslations(ResIDs.TASK_PRIORITY));
			}
			else if ((pname.Equals(pNames.TASK_RESOURCE_COUNT)))
			{
				return (getTranslations(ResIDs.TASK_RESOURCE_COUNT));
			}
			else if ((pname.Equals(pNames.TASK_ESTIMATED_FINISH)))
			{
				return (getTranslations(ResIDs.TASK_ESTIMATED_FINISH));
			}
			else if ((pname.Equals(pNames.TASK_ACTUAL_START)))
			{
				return (getTranslations(ResIDs.TASK_ACTUAL_START));
			}
			else if ((pname.Equals(pNames.TASK_ACTUAL_FINISH)))
			{
				return (getTranslations(ResIDs.TASK_ACTUAL_FINISH));
			}
			else if ((pname.Equals(pNames.TASK_ESTIMATED_HOURS)))
			{
				return (getTranslations(ResIDs.TASK_ESTIMATED_HOURS));
			}
			else if ((pname.Equals(pNames.TASK_IS_MY_TASK)))
			{
				return (getTranslations(ResIDs.TASK_IS_MY_TASK));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_IDS)))
			{
				// Attachment constants get type-specific resources: TASK_ here, and REQUIREMENT_,
				// CHANGEREQUEST_ and TOPIC_ for the same constants in those helpers.
				return (getTranslations(ResIDs.TASK_ATTACHMENT_IDS));
			}
			else if ((pname.Equals(pNames.TASK_ESTIMATED_START_VARIANCE)))
			{
				return (getTranslations(ResIDs.TASK_ESTIMATED_START_VARIANCE));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.DOTNOTATION)))
			{
				// DOTNOTATION maps to GENERIC_DOT_NOTATION in every helper that lists it.
				// DOTNOTATION_ID, handled in File, ChangeRequest and Folder, gets a type-specific
				// resource instead.
				return (getTranslations(ResIDs.GENERIC_DOT_NOTATION));
			}
			else if ((pname.Equals(pNames.TASK_PARENT_ID)))
			{
				return (getTranslations(ResIDs.TASK_PARENT_TASK_ID));
			}
			else if ((pname.Equals(pNames.TASK_UNIQUE_ID)))
			{
				return (getTranslations(ResIDs.TASK_MS_TASK_UNIQUE_ID));
			}
			else if ((pname.Equals(pNames.TASK_STATUS)))
			{
				return (getTranslations(ResIDs.TASK_STATUS));
			}
			else if ((pname.Equals(pNames.TASK_NOTES)))
			{
				return (getTranslations(ResIDs.TASK_NOTES));
			}
			else if ((pname.Equals(pNames.READ_STATUS)))
			{
				// Read status and its user list are type-specific as well: TASK_READ_STATUS here,
				// with CHANGEREQUEST_, REQUIREMENT_ and TOPIC_ counterparts in those helpers.
				return (getTranslations(ResIDs.TASK_READ_STATUS));
			}
			else if ((pname.Equals(pNames.TASK_CHILDREN_COUNT)))
			{
				return (getTranslations(ResIDs.TASK_CHILDREN_COUNT));
			}
			else if ((pname.Equals(pNames.TASK_CONSTRAINT_TYPE)))
			{
				return (getTranslations(ResIDs.TASK_CONSTRAINT_TYPE));
			}
			else if ((pname.Equals(pNames.TASK_WORK_DEPENDENCY_LAST_UPDATE)))
			{
				return (getTranslations(ResIDs.TASK_LAST_WORK_DEPENDENCY_UPDATE));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(NEW_REVISION_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_NEW_REVISION_COMMENT));
			}
			else if ((pname.Equals(pNames.NON_EXCLUSIVE_LOCKERS)))
			{
				return (getTranslations(ResIDs.GENERIC_NON_EXCLUSIVE_LOCKERS));
			}
			else if ((pname.Equals(pNames.TASK_RESOURCE_NAMES)))
			{
				return (getTranslations(ResIDs.TASK_RESOURCE_NAMES));
			}
			else if ((pname.Equals(pNames.READ_STATUS_USER_LIST)))
			{
				return (getTranslations(ResIDs.TASK_READ_STATUS_USER_LIST));
			}
			else if ((pname.Equals(pNames.TASK_TYPE)))
			{
				return (getTranslations(ResIDs.TASK_TASK_TYPE));
			}
			else if ((pname.Equals(pNames.TASK_ESTIMATED_FINISH_VARIANCE)))
			{
				return (getTranslations(ResIDs.TASK_ESTIMATED_FINISH_VARIANCE));
			}
			else if ((pname.Equals(pNames.TASK_ACTUAL_HOURS)))
			{
				return (getTranslations(ResIDs.TASK_ACTUAL_HOURS));
			}
			else if ((pname.Equals(pNames.REVISION_FLAGS)))
			{
				return (getTranslations(ResIDs.GENERIC_REVISION_FLAGS));
			}
			else if ((pname.Equals(pNames.TASK_PERCENT_COMPLETE)))
			{
				return (getTranslations(ResIDs.TASK_PERCENT_COMPLETE));
			}
			else if ((pname.Equals(pNames.TASK_NAME)))
			{
				return (getTranslations(ResIDs.TASK_TASK_NAME));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_COUNT)))
			{
				return (getTranslations(ResIDs.TASK_ATTACHMENT_COUNT));
			}
			else if ((pname.Equals(pNames.COMMENT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENTID));
			}
			else if ((pname.Equals(pNames.TASK_IS_REPLICATED)))
			{
				return (getTranslations(ResIDs.TASK_IS_REPLICATED));
			}
			else if ((pname.Equals(pNames.FLAG_USER_LIST)))
			{
				return (getTranslations(ResIDs.GENERIC_FLAG_USER_LIST));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.TASK_ORIGIN)))
			{
				return (getTranslations(ResIDs.TASK_TASK_ORIGIN));
			}
			else if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.TASK_MSPROJECT_FILENAME)))
			{
				return (getTranslations(ResIDs.TASK_MS_PROJECT_FILE_NAME));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.TASK_MILESTONE)))
			{
				return (getTranslations(ResIDs.TASK_MILESTONE));
			}
			else if ((pname.Equals(pNames.TASK_WORKRECORD_COUNT)))
			{
				return (getTranslations(ResIDs.TASK_WORK_RECORD_COUNT));
			}
			else if ((pname.Equals(pNames.CONFIGURATION_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CONFIGURATION_TIME));
			}
			else if ((pname.Equals(pNames.TASK_MSPROJECT_LAST_UPDATE)))
			{
				return (getTranslations(ResIDs.TASK_LAST_MS_PROJECT_UPDATE));
			}
			else if ((pname.Equals(pNames.TASK_GUID)))
			{
				return (getTranslations(ResIDs.TASK_MS_TASK_GUID));
			}
			else if ((pname.Equals(pNames.END_MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_END_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.TASK_NUMBER)))
			{
				return (getTranslations(ResIDs.TASK_TASK_NUMBER));
			}
			else if ((pname.Equals(pNames.TASK_NEEDS_ATTENTION)))
			{
				return (getTranslations(ResIDs.TASK_NEEDS_ATTENTION));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_NAMES)))
			{
				return (getTranslations(ResIDs.TASK_ATTACHMENT_NAMES));
			}
			else if ((pname.Equals(pNames.COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENT));
			}
			else if ((pname.Equals(pNames.READ_ONLY)))
			{
				return (getTranslations(ResIDs.GENERIC_READ_ONLY));
			}
			
			// Any other Task property name, a misspelled one included, ends here with the caller's
			// defaultName and no ResMan lookup.
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels Audit properties. The unnumbered audit constants (AUDIT_DESCRIPTOR,
		/// AUDIT_CLASS_NAME, AUDIT_OBJECT_ID, AUDIT_CLASS_ID) line up with the target 1 resources,
		/// and the constants numbered 2 and 3 line up with the target 2 and 3 resources. Only the
		/// descriptor and class name depend on the server's features; every other name maps the
		/// same way on every server.
		/// </summary>
		private static Translations getLocalizedAuditPropertyName(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();
			// Queried once per call, even for names that never consult it. It chooses between
			// numbered and unnumbered labels for AUDIT_DESCRIPTOR and AUDIT_CLASS_NAME only.
			bool support71 = type.getServer().getSupportedFeatures().hasNewAuditProperties();

			if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.AUDIT_ITEM_1_INFO)))
			{
				return (getTranslations(ResIDs.AUDIT_ITEM_1_INFO));
			}
			else if ((pname.Equals(pNames.AUDIT_DESCRIPTOR)))
			{
				// Example: on a server whose features report new audit properties,
				// AUDIT_DESCRIPTOR gets AUDIT_ITEM_1, matching AUDIT_ITEM_2 and AUDIT_ITEM_3
				// below. On any other server it gets AUDIT_ITEM.
				return (support71 ? getTranslations(ResIDs.AUDIT_ITEM_1) : getTranslations(ResIDs.AUDIT_ITEM));
			}
			else if ((pname.Equals(pNames.AUDIT_TARGET_1_REVISION_TIME)))
			{
				return (getTranslations(ResIDs.AUDIT_TARGET_1_REVISION_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.AUDIT_TARGET_3_OBJECT_ID)))
			{
				return (getTranslations(ResIDs.AUDIT_TARGET_3_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.AUDIT_TARGET_2_OBJECT_ID)))
			{
				return (getTranslations(ResIDs.AUDIT_TARGET_2_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.AUDIT_PROJECT_ID)))
			{
				return (getTranslations(ResIDs.AUDIT_PROJECT));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.AUDIT_CLASS3_NAME)))
			{
				return (getTranslations(ResIDs.AUDIT_CLASS_NAME_3));
			}
			else if ((pname.Equals(pNames.AUDIT_DESCRIPTOR3)))
			{
				return (getTranslations(ResIDs.AUDIT_ITEM_3));
			}
			else if ((pname.Equals(pNames.AUDIT_CLASS_NAME)))
			{
				// Same switch as the descriptor: AUDIT_CLASS_NAME_1 with the new audit properties
				// and AUDIT_CLASS_NAME without them. AUDIT_CLASS2_NAME and AUDIT_CLASS3_NAME map
				// the same way on every server.
				return (support71 ? getTranslations(ResIDs.AUDIT_CLASS_NAME_1) : getTranslations(ResIDs.AUDIT_CLASS_NAME));
			}
			else if ((pname.Equals(pNames.VIEW_ID)))
			{
				// VIEW_ID gets AUDIT_VIEW on an audit, while File, ChangeRequest and Folder map
				// the same constant to their own view resources.
				return (getTranslations(ResIDs.AUDIT_VIEW));
			}
			else if ((pname.Equals(pNames.AUDIT_CLASS2_NAME)))
			{
				return (getTranslations(ResIDs.AUDIT_CLASS_NAME_2));
			}
			else if ((pname.Equals(pNames.AUDIT_DESCRIPTOR2)))
			{
				return (getTranslations(ResIDs.AUDIT_ITEM_2));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.AUDIT_ITEM_3_INFO)))
			{
				return (getTranslations(ResIDs.AUDIT_ITEM_3_INFO));
			}
			else if ((pname.Equals(pNames.AUDIT_TARGET_3_REVISION_TIME)))
			{
				return (getTranslations(ResIDs.AUDIT_TARGET_3_REVISION_TIME));
			}
			else if ((pname.Equals(pNames.AUDIT_ITEM_2_INFO)))
			{
				return (getTranslations(ResIDs.AUDIT_ITEM_2_INFO));
			}
			else if ((pname.Equals(pNames.AUDIT_TARGET_2_REVISION_TIME)))
			{
				return (getTranslations(ResIDs.AUDIT_TARGET_2_REVISION_TIME));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.FOLDER_PATH)))
			{
				return (getTranslations(ResIDs.GENERIC_FOLDER_PATH));
			}
			else if ((pname.Equals(pNames.AUDIT_OBJECT_ID)))
			{
				// AUDIT_OBJECT_ID here and AUDIT_CLASS_ID below are labelled as target 1 on every
				// server, unlike the descriptor and class name, which follow support71.
				return (getTranslations(ResIDs.AUDIT_TARGET_1_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(pNames.AUDIT_USER_ID)))
			{
				return (getTranslations(ResIDs.AUDIT_USER));
			}
			else if ((pname.Equals(pNames.AUDIT_FOLDER)))
			{
				return (getTranslations(ResIDs.AUDIT_FOLDER));
			}
			else if ((pname.Equals(pNames.AUDIT_EVENT_ID)))
			{
				return (getTranslations(ResIDs.AUDIT_EVENT));
			}
			else if ((pname.Equals(pNames.AUDIT_TARGET_3_CLASS_ID)))
			{
				return (getTranslations(ResIDs.AUDIT_TARGET_3_CLASS_ID));
			}
			else if ((pname.Equals(pNames.AUDIT_TARGET_2_CLASS_ID)))
			{
				return (getTranslations(ResIDs.AUDIT_TARGET_2_CLASS_ID));
			}
			else if ((pname.Equals(pNames.AUDIT_CLASS_ID)))
			{
				return (getTranslations(ResIDs.AUDIT_TARGET_1_CLASS_ID));
			}
			else if ((pname.Equals(pNames.AUDIT_FOLDER_VMID)))
			{
				return (getTranslations(ResIDs.AUDIT_FOLDER_VMID));
			}
			
			// Example: AUDIT_DESCRIPTOR3 matches above and gets AUDIT_ITEM_3 whatever support71
			// is. Only a name that no branch knows reaches this line.
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels File properties; this is the longest chain in the file. Many FILE_ resources are
		/// not named after their constants, so find a label by its PropertyNames constant rather
		/// than by resource name. The shared lock, flag, time and user names use GENERIC_ resources
		/// as in the other helpers.
		/// </summary>
		private static Translations getLocalizedFilePropertyName(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.MY_LOCK)))
			{
				return (getTranslations(ResIDs.GENERIC_MY_LOCK));
			}
			else if ((pname.Equals(pNames.FILE_LOCAL_SIZE)))
			{
				return (getTranslations(ResIDs.FILE_WORKING_FILE_SIZE));
			}
			else if ((pname.Equals(pNames.FOLDER_PATH)))
			{
				return (getTranslations(ResIDs.GENERIC_FOLDER_PATH));
			}
			else if ((pname.Equals(pNames.FILE_PVCS_REVISION)))
			{
				return (getTranslations(ResIDs.FILE_PVCS_REVISION));
			}
			else if ((pname.Equals(pNames.REVISION_NUMBER)))
			{
				return (getTranslations(ResIDs.GENERIC_VERSION));
			}
			else if ((pname.Equals(pNames.ROOT_OBJECT_ID)))
			{
				// ROOT_OBJECT_ID, and DOTNOTATION_ID just below, get FILE_ resources.
				// ChangeRequest and Folder map both constants to resources with their own
				// prefixes.
				return (getTranslations(ResIDs.FILE_ROOT_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.DOTNOTATION_ID)))
			{
				return (getTranslations(ResIDs.FILE_DOT_NOTATION_ID));
			}
			else if ((pname.Equals(pNames.FILE_PROJECT_ID)))
			{
				return (getTranslations(ResIDs.FILE_PROJECT_ID));
			}
			else if ((pname.Equals(pNames.BRANCH_ON_CHANGE)))
			{
				return (getTranslations(ResIDs.FILE_BRANCH_ON_CHANGE));
			}
			else if ((pname.Equals(pNames.FLAG)))
			{
				return (getTranslations(ResIDs.GENERIC_FLAG));
			}
			else if ((pname.Equals(pNames.FILE_ARCHIVE_PATH)))
			{
				return (getTranslations(ResIDs.FILE_ARCHIVE_PATH));
			}
			else if ((pname.Equals(pNames.SHORT_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_SHORT_COMMENT));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.FILE_SYNC_SIZE)))
			{
				// FILE_SYNC_SIZE and, further down, FILE_SYNC_TIME map to FILE_SYNC_LOCAL_
				// resources. FILE_SYNC_OBJECT_VERSION maps to FILE_SYNC_BRANCH_VERSION.
				return (getTranslations(ResIDs.FILE_SYNC_LOCAL_SIZE));
			}
			else if ((pname.Equals(pNames.FILE_SYNC_MD5)))
			{
				return (getTranslations(ResIDs.FILE_SYNC_MD5));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.FILE_MD5_CHECKSUM)))
			{
				return (getTranslations(ResIDs.FILE_MD5_CHECKSUM));
			}
			else if ((pname.Equals(pNames.SHARE_STATE)))
			{
				return (getTranslations(ResIDs.GENERIC_SHARE_STATE));
			}
			else if ((pname.Equals(pNames.PARENT_OBJECT_ID)))
			{
				// PARENT_OBJECT_ID maps to FILE_PARENT_ID. ChangeRequest and Folder use
				// CHANGEREQUEST_PARENT_ID and FOLDER_PARENT_ID for the same constant.
				return (getTranslations(ResIDs.FILE_PARENT_ID));
			}
			else if ((pname.Equals(pNames.EXCLUSIVE_LOCKER)))
			{
				return (getTranslations(ResIDs.GENERIC_LOCKED_BY));
			}
			else if ((pname.Equals(pNames.VIEW_ID)))
			{
				return (getTranslations(ResIDs.FILE_VIEW));
			}
			else if ((pname.Equals(pNames.FILE_SIZE)))
			{
				return (getTranslations(ResIDs.FILE_SIZE));
			}
			else if ((pname.Equals(pNames.FILE_ENCODING)))
			{
				// FILE_ENCODING is labelled with FILE_FILE_TYPE, one of the resources not named
				// after its constant.
				return (getTranslations(ResIDs.FILE_FILE_TYPE));
			}
			else if ((pname.Equals(pNames.FILE_LOCAL_TIMESTAMP)))
			{
				// FILE_LOCAL_TIMESTAMP maps to FILE_WORKING_FILE_TIME_STAMP, and FILE_LOCAL_SIZE
				// above and FILE_LOCAL_FILE_EXISTS below also use WORKING_FILE resources.
				// FILE_LOCAL_EXECUTABLE, FILE_LOCAL_NAME and FILE_LOCAL_PATH at the end keep LOCAL
				// in their resource names.
				return (getTranslations(ResIDs.FILE_WORKING_FILE_TIME_STAMP));
			}
			else if ((pname.Equals(pNames.FILE_CONTENT_REVISION)))
			{
				return (getTranslations(ResIDs.FILE_CONTENT_REVISION));
			}
			else if ((pname.Equals(pNames.FILE_STATUS)))
			{
				return (getTranslations(ResIDs.FILE_STATUS));
			}
			else if ((pname.Equals(pNames.FILE_SYNC_TIME)))
			{
				return (getTranslations(ResIDs.FILE_SYNC_LOCAL_TIME_STAMP));
			}
			else if ((pname.Equals(pNames.FILE_COMPRESSION_LEVEL)))
			{
				return (getTranslations(ResIDs.FILE_COMPRESSION_LEVEL));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.FILE_SYNC_CONTENT_VERSION)))
			{
				return (getTranslations(ResIDs.FILE_SYNC_CONTENT_VERSION));
			}
			else if ((pname.Equals(pNames.FILE_SYNC_ON_ROOT_PATH)))
			{
				return (getTranslations(ResIDs.FILE_SYNC_ON_PATH_TO_ROOT));
			}
			else if ((pname.Equals(pNames.DOTNOTATION)))
			{
				return (getTranslations(ResIDs.GENERIC_DOT_NOTATION));
			}
			else if ((pname.Equals(pNames.FILE_FILE_TIME_AT_CHECKIN)))
			{
				return (getTranslations(ResIDs.FILE_FILE_TIME_STAMP_AT_CHECK_IN));
			}
			else if ((pname.Equals(pNames.FILE_VIEW_VERSION)))
			{
				// Three version-like constants get three different resources. FILE_VIEW_VERSION
				// gets FILE_REVISION, FILE_SYNC_PATH_VERSION further down gets
				// FILE_REVISION_ON_DISK, and REVISION_NUMBER gets GENERIC_VERSION.
				return (getTranslations(ResIDs.FILE_REVISION));
			}
			else if ((pname.Equals(pNames.FILE_LOCAL_FILE_EXISTS)))
			{
				return (getTranslations(ResIDs.FILE_WORKING_FILE_EXISTS));
			}
			else if ((pname.Equals(pNames.PATH_REVISION)))
			{
				// PATH_REVISION and PARENT_REVISION are distinct constants: the first gets
				// FILE_PARENT_REVISION and the second FILE_PARENT_BRANCH_REVISION. ChangeRequest
				// and Folder keep the same split under their own prefixes.
				return (getTranslations(ResIDs.FILE_PARENT_REVISION));
			}
			else if ((pname.Equals(pNames.FILE_DESCRIPTION)))
			{
				return (getTranslations(ResIDs.FILE_DESCRIPTION));
			}
			else if ((pname.Equals(pNames.FILE_SYNC_OBJECT_VERSION)))
			{
				return (getTranslations(ResIDs.FILE_SYNC_BRANCH_VERSION));
			}
			else if ((pname.Equals(pNames.FILE_SYNC_KNOWN)))
			{
				return (getTranslations(ResIDs.FILE_SYNC_KNOWN));
			}
			else if ((pname.Equals(pNames.FILE_VAULT_BRANCH_VERSION)))
			{
				return (getTranslations(ResIDs.FILE_VAULT_BRANCH_VERSION));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(NEW_REVISION_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_NEW_REVISION_COMMENT));
			}
			else if ((pname.Equals(pNames.NON_EXCLUSIVE_LOCKERS)))
			{
				return (getTranslations(ResIDs.GENERIC_NON_EXCLUSIVE_LOCKERS));
			}
			else if ((pname.Equals(pNames.PARENT_REVISION)))
			{
				return (getTranslations(ResIDs.FILE_PARENT_BRANCH_REVISION));
			}
			else if ((pname.Equals(pNames.FILE_EOL_CHARACTER)))
			{
				return (getTranslations(ResIDs.FILE_EOL_CHARACTER));
			}
			else if ((pname.Equals(pNames.FILE_PATH)))
			{
				return (getTranslations(ResIDs.FILE_PATH));
			}
			else if ((pname.Equals(pNames.BRANCH_STATE)))
			{
				return (getTranslations(ResIDs.FILE_BRANCH_STATE));
			}
			else if ((pname.Equals(pNames.FILE_ARCHIVE_TYPE)))
			{
				return (getTranslations(ResIDs.FILE_ARCHIVE_TYPE));
			}
			else if ((pname.Equals(pNames.REVISION_FLAGS)))
			{
				return (getTranslations(ResIDs.GENERIC_REVISION_FLAGS));
			}
			else if ((pname.Equals(pNames.COMMENT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENTID));
			}
			else if ((pname.Equals(pNames.FLAG_USER_LIST)))
			{
				return (getTranslations(ResIDs.GENERIC_FLAG_USER_LIST));
			}
			else if ((pname.Equals(pNames.FILE_STORAGE_TYPE)))
			{
				return (getTranslations(ResIDs.FILE_STORAGE_TYPE));
			}
			else if ((pname.Equals(pNames.FILE_FOLDER)))
			{
				return (getTranslations(ResIDs.FILE_FOLDER));
			}
			else if ((pname.Equals(pNames.FILE_NAME)))
			{
				return (getTranslations(ResIDs.FILE_NAME));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.FILE_EXTENSION)))
			{
				return (getTranslations(ResIDs.FILE_EXTENSION));
			}
			else if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.CONFIGURATION_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CONFIGURATION_TIME));
			}
			else if ((pname.Equals(pNames.END_MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_END_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.FILE_EXECUTABLE)))
			{
				return (getTranslations(ResIDs.FILE_EXECUTABLE));
			}
			else if ((pname.Equals(pNames.FILE_SYNC_PATH_VERSION)))
			{
				return (getTranslations(ResIDs.FILE_REVISION_ON_DISK));
			}
			else if ((pname.Equals(pNames.COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENT));
			}
			else if ((pname.Equals(pNames.READ_ONLY)))
			{
				return (getTranslations(ResIDs.GENERIC_READ_ONLY));
			}
			else if ((pname.Equals(pNames.FILE_LOCAL_EXECUTABLE)))
			{
				return (getTranslations(ResIDs.FILE_LOCAL_EXECUTABLE));
			}
			else if ((pname.Equals(pNames.FILE_LOCAL_NAME)))
			{
				return (getTranslations(ResIDs.FILE_LOCAL_NAME));
			}
			else if ((pname.Equals(pNames.FILE_LOCAL_PATH)))
			{
				return (getTranslations(ResIDs.FILE_LOCAL_PATH));
			}
			
			// Only this helper's branches are tried for a File, so a name that only another helper
			// lists ends here with defaultName.
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels requirement properties; this helper is reached by GUID rather than by name. Most
		/// requirement-only names are compared against string literals such as "Name" or "Priority"
		/// instead of PropertyNames members, while the shared names still come from pNames. Literal
		/// comparisons are ordinal and case-sensitive, so a server name that differs only in case
		/// falls through to defaultName.
		/// </summary>
		private static Translations getLocalizedRequirementPropertyName(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals("RevisedDescription")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_REVISED_DESCRIPTION));
			}
			else if ((pname.Equals("ChildType")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_CHILD_TYPE));
			}
			else if ((pname.Equals("ResponsibleCount")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_RESPONSIBLECOUNT));
			}
			else if ((pname.Equals(pNames.REVISION_NUMBER)))
			{
				return (getTranslations(ResIDs.GENERIC_VERSION));
			}
			else if ((pname.Equals(pNames.FLAG_USER_LIST)))
			{
				return (getTranslations(ResIDs.GENERIC_FLAG_USER_LIST));
			}
			else if ((pname.Equals("Status")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_STATUS));
			}
			else if ((pname.Equals("Disabled")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_DISABLED));
			}
			else if ((pname.Equals(pNames.READ_STATUS_USER_LIST)))
			{
				return (getTranslations(ResIDs.REQUIREMENT_READ_STATUS_USER_LIST));
			}
			else if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals("Name")))
			{
				// "Name", "Description" and "Priority" also appear as literals in the ProfileType
				// and ProfileData helpers, with other resources. They cannot clash, because the
				// type selects the helper before any name is compared.
				return (getTranslations(ResIDs.REQUIREMENT_NAME));
			}
			else if ((pname.Equals("ResponsibleNames")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_RESPONSIBLE_NAMES));
			}
			else if ((pname.Equals("ReviewedByIDs")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_REVIEWED_BY));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_IDS)))
			{
				return (getTranslations(ResIDs.REQUIREMENT_ATTACHMENT_IDS));
			}
			else if ((pname.Equals("ResponsibleIDs")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_RESPONSIBLEIDS));
			}
			else if ((pname.Equals("HighEffort")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_HIGH_EFFORT));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals("Description")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_DESCRIPTION));
			}
			else if ((pname.Equals("RequirementNumber")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_NUMBER));
			}
			else if ((pname.Equals(pNames.SHARE_STATE)))
			{
				return (getTranslations(ResIDs.GENERIC_SHARE_STATE));
			}
			else if ((pname.Equals(pNames.COMMENT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENTID));
			}
			else if ((pname.Equals("ExpectedEffort")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_EXPECTED_EFFORT));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals("Owner")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_OWNER));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals("ChildrenCount")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_CHILDREN_COUNT));
			}
			else if ((pname.Equals(pNames.NON_EXCLUSIVE_LOCKERS)))
			{
				return (getTranslations(ResIDs.GENERIC_NON_EXCLUSIVE_LOCKERS));
			}
			else if ((pname.Equals(pNames.SHORT_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_SHORT_COMMENT));
			}
			else if ((pname.Equals(pNames.EXCLUSIVE_LOCKER)))
			{
				return (getTranslations(ResIDs.GENERIC_LOCKED_BY));
			}
			else if ((pname.Equals(pNames.FOLDER_PATH)))
			{
				return (getTranslations(ResIDs.GENERIC_FOLDER_PATH));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.FLAG)))
			{
				return (getTranslations(ResIDs.GENERIC_FLAG));
			}
			else if ((pname.Equals(pNames.READ_ONLY)))
			{
				return (getTranslations(ResIDs.GENERIC_READ_ONLY));
			}
			else if ((pname.Equals(pNames.MY_LOCK)))
			{
				return (getTranslations(ResIDs.GENERIC_MY_LOCK));
			}
			else if ((pname.Equals(pNames.CONFIGURATION_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CONFIGURATION_TIME));
			}
			else if ((pname.Equals(pNames.COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENT));
			}
			else if ((pname.Equals("Comments")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_COMMENTS));
			}
			else if ((pname.Equals(pNames.REVISION_FLAGS)))
			{
				return (getTranslations(ResIDs.GENERIC_REVISION_FLAGS));
			}
			else if ((pname.Equals("Notes")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_NOTES));
			}
			else if ((pname.Equals("LowEffort")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_LOW_EFFORT));
			}
			else if ((pname.Equals(pNames.CR_EXTERNAL_REFERENCE)))
			{
				// Matched through the change-request constant CR_EXTERNAL_REFERENCE but labelled
				// with REQUIREMENT_EXTERNAL_REFERENCE.
				return (getTranslations(ResIDs.REQUIREMENT_EXTERNAL_REFERENCE));
			}
			else if ((pname.Equals(pNames.END_MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_END_MODIFIED_TIME));
			}
			else if ((pname.Equals("AmIResponsible")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_AM_I_RESPONSIBLE));
			}
			else if ((pname.Equals("ParentRequirementID")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_PARENT_REQUIREMENT_ID));
			}
			else if ((pname.Equals(NEW_REVISION_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_NEW_REVISION_COMMENT));
			}
			else if ((pname.Equals("AmbiguitiesFound")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_AMBIGUITIES_FOUND));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_COUNT)))
			{
				return (getTranslations(ResIDs.REQUIREMENT_ATTACHMENT_COUNT));
			}
			else if ((pname.Equals("Type")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_TYPE));
			}
			else if ((pname.Equals("Priority")))
			{
				return (getTranslations(ResIDs.REQUIREMENT_PRIORITY));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_NAMES)))
			{
				return (getTranslations(ResIDs.REQUIREMENT_ATTACHMENT_NAMES));
			}
			else if ((pname.Equals(pNames.DOTNOTATION)))
			{
				return (getTranslations(ResIDs.GENERIC_DOT_NOTATION));
			}
			else if ((pname.Equals(pNames.READ_STATUS)))
			{
				return (getTranslations(ResIDs.REQUIREMENT_READ_STATUS));
			}
			
			// Example: on a requirement, pname "ReviewedBy" does not equal "ReviewedByIDs", so it
			// ends here with defaultName.
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels ChangeRequest properties, all matched through pNames except the
		/// NEW_REVISION_COMMENT literal. Constants with a CR_ prefix map to CHANGEREQUEST_
		/// resources. The shared lock, flag, time and user names map to the same GENERIC_ resources
		/// as in Task and File.
		/// </summary>
		private static Translations getLocalizedChangeRequestPropertyName(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.CR_CATEGORY)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_CATEGORY));
			}
			else if ((pname.Equals(pNames.MY_LOCK)))
			{
				return (getTranslations(ResIDs.GENERIC_MY_LOCK));
			}
			else if ((pname.Equals(pNames.FOLDER_PATH)))
			{
				return (getTranslations(ResIDs.GENERIC_FOLDER_PATH));
			}
			else if ((pname.Equals(pNames.REVISION_NUMBER)))
			{
				return (getTranslations(ResIDs.GENERIC_VERSION));
			}
			else if ((pname.Equals(pNames.CR_SYNOPSIS)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_SYNOPSIS));
			}
			else if ((pname.Equals(pNames.ROOT_OBJECT_ID)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_ROOT_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.CR_FIX)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_FIX));
			}
			else if ((pname.Equals(pNames.DOTNOTATION_ID)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_DOT_NOTATION_ID));
			}
			else if ((pname.Equals(pNames.BRANCH_ON_CHANGE)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_BRANCH_ON_CHANGE));
			}
			else if ((pname.Equals(pNames.FLAG)))
			{
				return (getTranslations(ResIDs.GENERIC_FLAG));
			}
			else if ((pname.Equals(pNames.SHORT_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_SHORT_COMMENT));
			}
			else if ((pname.Equals(pNames.CR_LAST_BUILD_TESTED)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_LAST_BUILD_TESTED));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.CR_RESOLVED_ON)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_RESOLVED_ON));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.SHARE_STATE)))
			{
				return (getTranslations(ResIDs.GENERIC_SHARE_STATE));
			}
			else if ((pname.Equals(pNames.PARENT_OBJECT_ID)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_PARENT_ID));
			}
			else if ((pname.Equals(pNames.EXCLUSIVE_LOCKER)))
			{
				return (getTranslations(ResIDs.GENERIC_LOCKED_BY));
			}
			else if ((pname.Equals(pNames.VIEW_ID)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_VIEW));
			}
			else if ((pname.Equals(pNames.CR_SEVERITY)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_SEVERITY));
			}
			else if ((pname.Equals(pNames.CR_ENTERED_ON)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_ENTERED_ON));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_IDS)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_ATTACHMENT_IDS));
			}
			else if ((pname.Equals(pNames.CR_STATUS)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_STATUS));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.CR_ENTERED_BY)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_ENTERED_BY));
			}
			else if ((pname.Equals(pNames.DOTNOTATION)))
			{
				return (getTranslations(ResIDs.GENERIC_DOT_NOTATION));
			}
			else if ((pname.Equals(pNames.PATH_REVISION)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_PARENT_REVISION));
			}
			else if ((pname.Equals(pNames.CR_PLATFORM)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_PLATFORM));
			}
			else if ((pname.Equals(pNames.CR_DESCRIPTION)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_DESCRIPTION));
			}
			else if ((pname.Equals(pNames.CR_VERIFIED_ON)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_VERIFIED_ON));
			}
			else if ((pname.Equals(pNames.CR_COMPONENT)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_COMPONENT));
			}
			else if ((pname.Equals(pNames.READ_STATUS)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_READ_STATUS));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(NEW_REVISION_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_NEW_REVISION_COMMENT));
			}
			else if ((pname.Equals(pNames.NON_EXCLUSIVE_LOCKERS)))
			{
				return (getTranslations(ResIDs.GENERIC_NON_EXCLUSIVE_LOCKERS));
			}
			else if ((pname.Equals(pNames.READ_STATUS_USER_LIST)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_READ_STATUS_USER_LIST));
			}
			else if ((pname.Equals(pNames.PARENT_REVISION)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_PARENT_BRANCH_REVISION));
			}
			else if ((pname.Equals(pNames.CR_WORK_AROUND)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_WORK_AROUND));
			}
			else if ((pname.Equals(pNames.CR_ADDRESSED_IN_VIEW)))
			{
				// CR_ADDRESSED_IN_VIEW here and CR_ADDRESSED_IN further down are separate
				// constants with separate resources. Since each test is an exact match, their
				// order in the chain matters only if both constants held the same string.
				return (getTranslations(ResIDs.CHANGEREQUEST_ADDRESSED_IN_VIEW));
			}
			else if ((pname.Equals(pNames.CR_PRIORITY)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_PRIORITY));
			}
			else if ((pname.Equals(pNames.CR_EXTERNAL_REFERENCE)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_EXTERNAL_REFERENCE));
			}
			else if ((pname.Equals(pNames.BRANCH_STATE)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_BRANCH_STATE));
			}
			else if ((pname.Equals(pNames.CR_TYPE)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_TYPE));
			}
			else if ((pname.Equals(pNames.REVISION_FLAGS)))
			{
				return (getTranslations(ResIDs.GENERIC_REVISION_FLAGS));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_COUNT)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_ATTACHMENT_COUNT));
			}
			else if ((pname.Equals(pNames.COMMENT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENTID));
			}
			else if ((pname.Equals(pNames.CR_RESPONSIBILITY)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_RESPONSIBILITY));
			}
			else if ((pname.Equals(pNames.CR_CLOSED_ON)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_CLOSED_ON));
			}
			else if ((pname.Equals(pNames.FLAG_USER_LIST)))
			{
				return (getTranslations(ResIDs.GENERIC_FLAG_USER_LIST));
			}
			else if ((pname.Equals(pNames.CR_FOLDER)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_FOLDER));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.CR_TEST_COMMAND)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_TEST_COMMAND));
			}
			else if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.CR_ADDRESSED_IN)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_ADDRESSED_IN));
			}
			else if ((pname.Equals(pNames.CONFIGURATION_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CONFIGURATION_TIME));
			}
			else if ((pname.Equals(pNames.END_MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_END_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.CR_CHANGE_NUMBER)))
			{
				// CR_CHANGE_NUMBER maps to CHANGEREQUEST_CR_NUMBER, not to a resource named after
				// the constant.
				return (getTranslations(ResIDs.CHANGEREQUEST_CR_NUMBER));
			}
			else if ((pname.Equals(pNames.CR_ADDRESSED_BY)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_ADDRESSED_BY));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_NAMES)))
			{
				return (getTranslations(ResIDs.CHANGEREQUEST_ATTACHMENT_NAMES));
			}
			else if ((pname.Equals(pNames.COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENT));
			}
			else if ((pname.Equals(pNames.READ_ONLY)))
			{
				return (getTranslations(ResIDs.GENERIC_READ_ONLY));
			}
			
			// Example: CR_EXTERNAL_REFERENCE matches above and gets
			// CHANGEREQUEST_EXTERNAL_REFERENCE, while on a requirement the same constant gets
			// REQUIREMENT_EXTERNAL_REFERENCE. Any unmatched name lands here.
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels Project properties, mostly project settings with PROJECT_ resources. Only the
		/// creation, deletion and object ID names use GENERIC_ resources. There are no
		/// modification, revision or lock branches, so those names return defaultName on a project.
		/// </summary>
		private static Translations getLocalizedProjectPropertyName(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.PROJECT_COMPACTION)))
			{
				// PROJECT_COMPACTION maps to PROJECT_COMPACT_DATA, and PROJECT_ENCRYPTION below
				// maps to PROJECT_ENCRYPTION_METHOD.
				return (getTranslations(ResIDs.PROJECT_COMPACT_DATA));
			}
			else if ((pname.Equals(pNames.PROJECT_PROCESS_REQUIRED)))
			{
				return (getTranslations(ResIDs.PROJECT_PROCESS_REQUIRED));
			}
			else if ((pname.Equals(pNames.PROJECT_PROCESS_SHOW_CR_IN_PROGRESS)))
			{
				return (getTranslations(ResIDs.PROJECT_PROCESS_CR_INPROGRESS));
			}
			else if ((pname.Equals(pNames.PROJECT_ENCRYPTION)))
			{
				return (getTranslations(ResIDs.PROJECT_ENCRYPTION_METHOD));
			}
			else if ((pname.Equals(pNames.PROJECT_CONFIGSOURCE2)))
			{
				// Source 2 is tested before source 1. The order has no effect, because each test
				// is an exact match against a different constant.
				return (getTranslations(ResIDs.PROJECT_CONFIG_SOURCE_2));
			}
			else if ((pname.Equals(pNames.PROJECT_CONFIGSOURCE1)))
			{
				return (getTranslations(ResIDs.PROJECT_CONFIG_SOURCE_1));
			}
			else if ((pname.Equals(pNames.PROJECT_MARK_UNLOCKED_FILES_READ_ONLY)))
			{
				return (getTranslations(ResIDs.PROJECT_MARK_UNLOCKED_FILES_READONLY));
			}
			else if ((pname.Equals(pNames.PROJECT_DEFAULT_VIEW_ID)))
			{
				return (getTranslations(ResIDs.PROJECT_DEFAULT_VIEW_ID));
			}
			else if ((pname.Equals(pNames.PROJECT_NAME)))
			{
				return (getTranslations(ResIDs.PROJECT_NAME));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.PROJECT_DESCRIPTION)))
			{
				return (getTranslations(ResIDs.PROJECT_DESCRIPTION));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.PROJECT_FORCE_CHECKIN_REASON)))
			{
				return (getTranslations(ResIDs.PROJECT_FORCE_CHECKIN_REASON));
			}
			else if ((pname.Equals(pNames.PROJECT_PROCESS_SELECT_CR)))
			{
				return (getTranslations(ResIDs.PROJECT_PROCESS_SELECTCR));
			}
			else if ((pname.Equals(pNames.PROJECT_REQUIRE_LOCK_FOR_CHECKIN)))
			{
				return (getTranslations(ResIDs.PROJECT_REQUIRE_CHECKIN_LOCK));
			}
			else if ((pname.Equals(pNames.PROJECT_USE_KEYWORDS)))
			{
				return (getTranslations(ResIDs.PROJECT_USE_KEYWORDS));
			}
			else if ((pname.Equals(pNames.PROJECT_PROCESS_SELECT_TASK)))
			{
				return (getTranslations(ResIDs.PROJECT_PROCESS_SELECT_TASK));
			}
			else if ((pname.Equals(pNames.PROJECT_KEYWORD_EXTENSIONS)))
			{
				return (getTranslations(ResIDs.PROJECT_KEYWORDS_FILE_EXTENSIONS));
			}
			else if ((pname.Equals(pNames.PROJECT_TYPE)))
			{
				return (getTranslations(ResIDs.PROJECT_PROJECT_TYPE));
			}
			else if ((pname.Equals(pNames.PROJECT_PROCESS_SHOW_TASK_IN_PROGRESS)))
			{
				return (getTranslations(ResIDs.PROJECT_PROCESS_TASK_INPROGRESS));
			}
			else if ((pname.Equals(pNames.PROJECT_PROCESS_SHOW_CR_OPEN)))
			{
				return (getTranslations(ResIDs.PROJECT_PROCESS_CR_OPEN));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.PROJECT_MAIL)))
			{
				// PROJECT_MAIL maps to PROJECT_ENABLE_MAIL; as elsewhere in this helper, the
				// resource name does not always mirror the constant.
				return (getTranslations(ResIDs.PROJECT_ENABLE_MAIL));
			}
			else if ((pname.Equals(pNames.PROJECT_PROCESS_SHOW_TASK_READY)))
			{
				return (getTranslations(ResIDs.PROJECT_PROCESS_TASK_READY));
			}
			
			// Example: MODIFIED_TIME has no branch in this helper, so on a project it returns
			// defaultName here instead of GENERIC_MODIFIED_TIME.
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels Topic properties. Topic fields map to TOPIC_ resources, and the recipient
		/// constants (RECIPIENT_IDS, RECIPIENT_COUNT, RECIPIENT_NAMES, AM_I_RECIPIENT) map to their
		/// own TOPIC_ resources. Shared names map to GENERIC_ resources, as in Task and
		/// ChangeRequest.
		/// </summary>
		private static Translations getLocalizedTopicPropertyName(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();
			
			if ((pname.Equals(pNames.FLAG_USER_LIST)))
			{
				return (getTranslations(ResIDs.GENERIC_FLAG_USER_LIST));
			}
			else if ((pname.Equals(pNames.REVISION_NUMBER)))
			{
				return (getTranslations(ResIDs.GENERIC_VERSION));
			}
			else if ((pname.Equals(pNames.TOPIC_STATUS)))
			{
				return (getTranslations(ResIDs.TOPIC_STATUS));
			}
			else if ((pname.Equals(pNames.READ_STATUS_USER_LIST)))
			{
				return (getTranslations(ResIDs.TOPIC_READ_STATUS_USER_LIST));
			}
			else if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_IDS)))
			{
				return (getTranslations(ResIDs.TOPIC_ATTACHMENT_IDS));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.TOPIC_DESCRIPTION)))
			{
				// TOPIC_DESCRIPTION is labelled with TOPIC_CONTENT, not with a description
				// resource.
				return (getTranslations(ResIDs.TOPIC_CONTENT));
			}
			else if ((pname.Equals(pNames.SHARE_STATE)))
			{
				return (getTranslations(ResIDs.GENERIC_SHARE_STATE));
			}
			else if ((pname.Equals(pNames.COMMENT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENTID));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.TOPIC_CHILDREN_COUNT)))
			{
				return (getTranslations(ResIDs.TOPIC_CHILDREN_COUNT));
			}
			else if ((pname.Equals(pNames.TOPIC_TITLE)))
			{
				return (getTranslations(ResIDs.TOPIC_TITLE));
			}
			else if ((pname.Equals(pNames.NON_EXCLUSIVE_LOCKERS)))
			{
				return (getTranslations(ResIDs.GENERIC_NON_EXCLUSIVE_LOCKERS));
			}
			else if ((pname.Equals(pNames.TOPIC_NUMBER)))
			{
				// TOPIC_NUMBER maps to TOPIC_TOPIC_NUMBER, just as TASK_NUMBER maps to
				// TASK_TASK_NUMBER in the Task helper.
				return (getTranslations(ResIDs.TOPIC_TOPIC_NUMBER));
			}
			else if ((pname.Equals(pNames.RECIPIENT_IDS)))
			{
				return (getTranslations(ResIDs.TOPIC_RECIPIENT_IDS));
			}
			else if ((pname.Equals(pNames.SHORT_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_SHORT_COMMENT));
			}
			else if ((pname.Equals(pNames.RECIPIENT_COUNT)))
			{
				return (getTranslations(ResIDs.TOPIC_RECIPIENT_COUNT));
			}
			else if ((pname.Equals(pNames.EXCLUSIVE_LOCKER)))
			{
				return (getTranslations(ResIDs.GENERIC_LOCKED_BY));
			}
			else if ((pname.Equals(pNames.FOLDER_PATH)))
			{
				return (getTranslations(ResIDs.GENERIC_FOLDER_PATH));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.FLAG)))
			{
				return (getTranslations(ResIDs.GENERIC_FLAG));
			}
			else if ((pname.Equals(pNames.RECIPIENT_NAMES)))
			{
				return (getTranslations(ResIDs.TOPIC_RECIPIENT_NAMES));
			}
			else if ((pname.Equals(pNames.READ_ONLY)))
			{
				return (getTranslations(ResIDs.GENERIC_READ_ONLY));
			}
			else if ((pname.Equals(pNames.MY_LOCK)))
			{
				return (getTranslations(ResIDs.GENERIC_MY_LOCK));
			}
			else if ((pname.Equals(pNames.CONFIGURATION_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CONFIGURATION_TIME));
			}
			else if ((pname.Equals(pNames.COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENT));
			}
			else if ((pname.Equals(pNames.REVISION_FLAGS)))
			{
				return (getTranslations(ResIDs.GENERIC_REVISION_FLAGS));
			}
			else if ((pname.Equals(pNames.END_MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_END_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.AM_I_RECIPIENT)))
			{
				return (getTranslations(ResIDs.TOPIC_AM_I_RECIPIENT));
			}
			else if ((pname.Equals(NEW_REVISION_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_NEW_REVISION_COMMENT));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_COUNT)))
			{
				return (getTranslations(ResIDs.TOPIC_ATTACHMENT_COUNT));
			}
			else if ((pname.Equals(pNames.TOPIC_TYPE)))
			{
				return (getTranslations(ResIDs.TOPIC_TYPE));
			}
			else if ((pname.Equals(pNames.TOPIC_PRIORITY)))
			{
				return (getTranslations(ResIDs.TOPIC_PRIORITY));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.ATTACHMENT_NAMES)))
			{
				return (getTranslations(ResIDs.TOPIC_ATTACHMENT_NAMES));
			}
			else if ((pname.Equals(pNames.DOTNOTATION)))
			{
				return (getTranslations(ResIDs.GENERIC_DOT_NOTATION));
			}
			else if ((pname.Equals(pNames.READ_STATUS)))
			{
				return (getTranslations(ResIDs.TOPIC_READ_STATUS));
			}
			else if ((pname.Equals(pNames.TOPIC_PARENT)))
			{
				// TOPIC_PARENT maps to TOPIC_PARENT_TOPIC_ID, the counterpart of
				// TASK_PARENT_TASK_ID for TASK_PARENT_ID in the Task helper.
				return (getTranslations(ResIDs.TOPIC_PARENT_TOPIC_ID));
			}
			
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels Folder properties: created, modified, deleted, revision and comment names first
		/// with GENERIC_ resources, then folder fields with FOLDER_ resources. There are no lock,
		/// flag, share-state or new-revision-comment branches, so those names return defaultName on
		/// a folder.
		/// </summary>
		private static Translations getLocalizedFolderPropertyName(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.DOTNOTATION)))
			{
				return (getTranslations(ResIDs.GENERIC_DOT_NOTATION));
			}
			else if ((pname.Equals(pNames.COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENT));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.REVISION_FLAGS)))
			{
				return (getTranslations(ResIDs.GENERIC_REVISION_FLAGS));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.END_MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_END_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.REVISION_NUMBER)))
			{
				return (getTranslations(ResIDs.GENERIC_VERSION));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.SHORT_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_SHORT_COMMENT));
			}
			else if ((pname.Equals(pNames.COMMENT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENTID));
			}
			else if ((pname.Equals(pNames.PARENT_REVISION)))
			{
				return (getTranslations(ResIDs.FOLDER_PARENT_BRANCH_REVISION));
			}
			else if ((pname.Equals(pNames.DOTNOTATION_ID)))
			{
				return (getTranslations(ResIDs.FOLDER_DOT_NOTATION_ID));
			}
			else if ((pname.Equals(pNames.FOLDER_NAME)))
			{
				return (getTranslations(ResIDs.FOLDER_NAME));
			}
			else if ((pname.Equals(pNames.FOLDER_EXCLUDE_FLAGS)))
			{
				return (getTranslations(ResIDs.FOLDER_EXCLUDE_FLAGS));
			}
			else if ((pname.Equals(pNames.ROOT_OBJECT_ID)))
			{
				return (getTranslations(ResIDs.FOLDER_ROOT_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.PATH_REVISION)))
			{
				return (getTranslations(ResIDs.FOLDER_PARENT_REVISION));
			}
			else if ((pname.Equals(pNames.VIEW_ID)))
			{
				return (getTranslations(ResIDs.FOLDER_VIEW));
			}
			else if ((pname.Equals(pNames.FOLDER_WORKING_FOLDER)))
			{
				return (getTranslations(ResIDs.FOLDER_WORKING_FOLDER));
			}
			else if ((pname.Equals(pNames.FOLDER_CREATE_PROJECT_ID)))
			{
				// FOLDER_CREATE_PROJECT_ID maps to FOLDER_CREATING_PROJECT.
				return (getTranslations(ResIDs.FOLDER_CREATING_PROJECT));
			}
			else if ((pname.Equals(pNames.FOLDER_EXCLUDE_SPEC)))
			{
				return (getTranslations(ResIDs.FOLDER_EXCLUDE_SPEC));
			}
			else if ((pname.Equals(pNames.PARENT_OBJECT_ID)))
			{
				return (getTranslations(ResIDs.FOLDER_PARENT_ID));
			}
			else if ((pname.Equals(pNames.FOLDER_DESCRIPTION)))
			{
				return (getTranslations(ResIDs.FOLDER_DESCRIPTION));
			}
			
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels WorkRecord properties: twelve shared names with GENERIC_ resources, then six
		/// WORKRECORD_ fields.
		/// </summary>
		private static Translations getWorkRecord(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.REVISION_FLAGS)))
			{
				return (getTranslations(ResIDs.GENERIC_REVISION_FLAGS));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.END_MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_END_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.REVISION_NUMBER)))
			{
				return (getTranslations(ResIDs.GENERIC_VERSION));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.SHORT_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_SHORT_COMMENT));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(pNames.COMMENT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENTID));
			}
			else if ((pname.Equals(pNames.WORKRECORD_HOURS)))
			{
				return (getTranslations(ResIDs.WORKRECORD_HOURS));
			}
			else if ((pname.Equals(pNames.WORKRECORD_DATE)))
			{
				// WORKRECORD_DATE maps to WORKRECORD_WORK_DATE; the other five WORKRECORD_
				// constants map to resources of the same name.
				return (getTranslations(ResIDs.WORKRECORD_WORK_DATE));
			}
			else if ((pname.Equals(pNames.WORKRECORD_TASK_ID)))
			{
				return (getTranslations(ResIDs.WORKRECORD_TASK_ID));
			}
			else if ((pname.Equals(pNames.WORKRECORD_COMMENT)))
			{
				return (getTranslations(ResIDs.WORKRECORD_COMMENT));
			}
			else if ((pname.Equals(pNames.WORKRECORD_USER_ID)))
			{
				return (getTranslations(ResIDs.WORKRECORD_USER_ID));
			}
			else if ((pname.Equals(pNames.WORKRECORD_REMAINING_HOURS)))
			{
				return (getTranslations(ResIDs.WORKRECORD_REMAINING_HOURS));
			}
			
			// A WorkRecord has no lock, flag or attachment branches, so those names return
			// defaultName here.
			return (new Translations(defaultName));
		}
		
		
		/// <summary>
		/// Labels User properties: seven creation, modification, deletion and ID names with
		/// GENERIC_ resources, then the contact fields with USER_ resources.
		/// </summary>
		private static Translations getUser(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.USER_PAGER)))
			{
				return (getTranslations(ResIDs.USER_PAGER));
			}
			else if ((pname.Equals(pNames.USER_FAX)))
			{
				return (getTranslations(ResIDs.USER_FAX));
			}
			else if ((pname.Equals(pNames.USER_FULL_NAME)))
			{
				return (getTranslations(ResIDs.USER_FULL_NAME));
			}
			else if ((pname.Equals(pNames.USER_PHONE)))
			{
				return (getTranslations(ResIDs.USER_PHONE));
			}
			else if ((pname.Equals(pNames.USER_ADDRESS)))
			{
				return (getTranslations(ResIDs.USER_E_MAIL_ADDRESS));
			}
			else if ((pname.Equals(pNames.USER_VOICE_MAIL)))
			{
				return (getTranslations(ResIDs.USER_VOICEMAIL));
			}
			else if ((pname.Equals(pNames.USER_EMAIL_ADDRESS)))
			{
				return (getTranslations(ResIDs.USER_E_MAIL_ADDRESS));
			}
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels ProfileData properties. The seven shared names and VIEW_ID come from pNames. The
		/// remaining seven are compared against literals such as "ProjectID" and "FolderItemID", so
		/// they must match the server's names exactly, case included.
		/// </summary>
		private static Translations getProfileData(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.VIEW_ID)))
			{
				// VIEW_ID maps to PROFILEDATA_VIEW_ID here, one more type-specific resource for
				// the same constant.
				return (getTranslations(ResIDs.PROFILEDATA_VIEW_ID));
			}
			else if ((pname.Equals("ProjectID")))
			{
				return (getTranslations(ResIDs.PROFILEDATA_PROJECT_ID));
			}
			else if ((pname.Equals("UserID")))
			{
				return (getTranslations(ResIDs.PROFILEDATA_USER_ID));
			}
			else if ((pname.Equals("GroupID")))
			{
				return (getTranslations(ResIDs.PROFILEDATA_GROUP_ID));
			}
			else if ((pname.Equals("ProfileClass")))
			{
				return (getTranslations(ResIDs.PROFILEDATA_PROFILE_CLASS));
			}
			else if ((pname.Equals("Priority")))
			{
				return (getTranslations(ResIDs.PROFILEDATA_PRIORITY));
			}
			else if ((pname.Equals("ProfileTypeID")))
			{
				return (getTranslations(ResIDs.PROFILEDATA_PROFILE_TYPE_ID));
			}
			else if ((pname.Equals("FolderItemID")))
			{
				return (getTranslations(ResIDs.PROFILEDATA_FOLDER_ITEM_ID));
			}
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels PromotionModel properties: five creation, deletion and ID names with GENERIC_
		/// resources, then four PROMOTIONMODEL_ fields. There are no modification branches, so
		/// those names return defaultName.
		/// </summary>
		private static Translations getPromotionModel(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.PROMOTIONMODEL_DESCRIPTION)))
			{
				return (getTranslations(ResIDs.PROMOTIONMODEL_DESCRIPTION));
			}
			else if ((pname.Equals(pNames.PROMOTIONMODEL_STATE_COUNT)))
			{
				return (getTranslations(ResIDs.PROMOTIONMODEL_STATE_COUNT));
			}
			else if ((pname.Equals(pNames.PROMOTIONMODEL_NAME)))
			{
				return (getTranslations(ResIDs.PROMOTIONMODEL_NAME));
			}
			else if ((pname.Equals(pNames.PROMOTIONMODEL_STATE_IDS)))
			{
				return (getTranslations(ResIDs.PROMOTIONMODEL_STATE_IDS));
			}
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels Label properties: the same five shared names as PromotionModel, then seven LABEL_
		/// fields. The label's view and project come from LABEL_VIEW_ID and LABEL_PROJECT_ID, not
		/// from the shared VIEW_ID constant, and map to LABEL_VIEW and LABEL_PROJECT.
		/// </summary>
		private static Translations getLabel(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.LABEL_DESCRIPTION)))
			{
				return (getTranslations(ResIDs.LABEL_DESCRIPTION));
			}
			else if ((pname.Equals(pNames.LABEL_PROJECT_ID)))
			{
				return (getTranslations(ResIDs.LABEL_PROJECT));
			}
			else if ((pname.Equals(pNames.LABEL_NAME)))
			{
				return (getTranslations(ResIDs.LABEL_NAME));
			}
			else if ((pname.Equals(pNames.LABEL_VIEW_ID)))
			{
				return (getTranslations(ResIDs.LABEL_VIEW));
			}
			else if ((pname.Equals(pNames.LABEL_LABEL_TIME)))
			{
				return (getTranslations(ResIDs.LABEL_LABEL_TIME));
			}
			else if ((pname.Equals(pNames.LABEL_MEMBER_ID)))
			{
				return (getTranslations(ResIDs.LABEL_MEMBER_ID));
			}
			else if ((pname.Equals(pNames.LABEL_FLAGS)))
			{
				return (getTranslations(ResIDs.LABEL_FLAGS));
			}
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels View properties: the same five shared names, then twelve VIEW_ fields, all
		/// matched through pNames.
		/// </summary>
		private static Translations getView(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.VIEW_DESCRIPTION)))
			{
				return (getTranslations(ResIDs.VIEW_DESCRIPTION));
			}
			else if ((pname.Equals(pNames.VIEW_PROJECT_ID)))
			{
				return (getTranslations(ResIDs.VIEW_PROJECT_ID));
			}
			else if ((pname.Equals(pNames.VIEW_ROOT_MEMBER_ID)))
			{
				return (getTranslations(ResIDs.VIEW_ROOT_MEMBER_ID));
			}
			else if ((pname.Equals(pNames.VIEW_BASECONFIG_TYPE)))
			{
				return (getTranslations(ResIDs.VIEW_BASE_CONFIG_TYPE));
			}
			else if ((pname.Equals(pNames.VIEW_DELETE_COMPLETE)))
			{
				// VIEW_DELETE_COMPLETE maps to VIEW_DELETECOMPLETE, and VIEW_PROMOTION_ID below
				// maps to VIEW_PROMOTIONID; those resource names drop the underscore that the
				// constants have.
				return (getTranslations(ResIDs.VIEW_DELETECOMPLETE));
			}
			else if ((pname.Equals(pNames.VIEW_NAME)))
			{
				return (getTranslations(ResIDs.VIEW_NAME));
			}
			else if ((pname.Equals(pNames.VIEW_PARENT_VIEW_ID)))
			{
				return (getTranslations(ResIDs.VIEW_PARENT_VIEW_ID));
			}
			else if ((pname.Equals(pNames.VIEW_SHARE_FLAGS)))
			{
				return (getTranslations(ResIDs.VIEW_SHARE_FLAGS));
			}
			else if ((pname.Equals(pNames.VIEW_PROMOTION_ID)))
			{
				return (getTranslations(ResIDs.VIEW_PROMOTIONID));
			}
			else if ((pname.Equals(pNames.VIEW_WORKING_FOLDER)))
			{
				return (getTranslations(ResIDs.VIEW_WORKING_FOLDER));
			}
			else if ((pname.Equals(pNames.VIEW_BASECONFIG_DATA)))
			{
				return (getTranslations(ResIDs.VIEW_BASE_CONFIG_DATA));
			}
			else if ((pname.Equals(pNames.VIEW_FLAGS)))
			{
				return (getTranslations(ResIDs.VIEW_FLAGS));
			}
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels TaskDependency properties through pNames, with four TASKDEPENDENCY_ fields after
		/// the shared names.
		/// </summary>
		private static Translations getTaskDependency(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.COMMENT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_COMMENTID));
			}
			else if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.END_MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_END_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.SHORT_COMMENT)))
			{
				return (getTranslations(ResIDs.GENERIC_SHORT_COMMENT));
			}
			else if ((pname.Equals(pNames.REVISION_NUMBER)))
			{
				return (getTranslations(ResIDs.GENERIC_VERSION));
			}
			else if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.REVISION_FLAGS)))
			{
				return (getTranslations(ResIDs.GENERIC_REVISION_FLAGS));
			}
			else if ((pname.Equals(pNames.PROMOTIONMODEL_DESCRIPTION)))
			{
				return (getTranslations(ResIDs.PROMOTIONMODEL_DESCRIPTION));
			}
			else if ((pname.Equals(pNames.PROMOTIONMODEL_STATE_COUNT)))
			{
				return (getTranslations(ResIDs.PROMOTIONMODEL_STATE_COUNT));
			}
			else if ((pname.Equals(pNames.PROMOTIONMODEL_NAME)))
			{
				return (getTranslations(ResIDs.PROMOTIONMODEL_NAME));
			}
			else if ((pname.Equals(pNames.PROMOTIONMODEL_STATE_IDS)))
			{
				return (getTranslations(ResIDs.PROMOTIONMODEL_STATE_IDS));
			}
			else if ((pname.Equals(pNames.TASKDEPENDENCY_LAG_TIME)))
			{
				return (getTranslations(ResIDs.TASKDEPENDENCY_LAG_TIME));
			}
			else if ((pname.Equals(pNames.TASKDEPENDENCY_TYPE)))
			{
				// TASKDEPENDENCY_TYPE maps to TASKDEPENDENCY_PREDECESSOR_TYPE; the other three
				// TASKDEPENDENCY_ constants map to resources of the same name.
				return (getTranslations(ResIDs.TASKDEPENDENCY_PREDECESSOR_TYPE));
			}
			else if ((pname.Equals(pNames.TASKDEPENDENCY_TASK_ID)))
			{
				return (getTranslations(ResIDs.TASKDEPENDENCY_TASK_ID));
			}
			else if ((pname.Equals(pNames.TASKDEPENDENCY_PREDECESSOR_ID)))
			{
				return (getTranslations(ResIDs.TASKDEPENDENCY_PREDECESSOR_ID));
			}
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels PromotionState properties: five shared names, then three PROMOTIONSTATE_ fields.
		/// Like PromotionModel, it has no modification branches.
		/// </summary>
		private static Translations getPromotionState(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.PROMOTIONSTATE_NAME)))
			{
				return (getTranslations(ResIDs.PROMOTIONSTATE_NAME));
			}
			else if ((pname.Equals(pNames.PROMOTIONSTATE_LABEL_ID)))
			{
				return (getTranslations(ResIDs.PROMOTIONSTATE_LABEL_ID));
			}
			else if ((pname.Equals(pNames.PROMOTIONSTATE_DESCRIPTION)))
			{
				return (getTranslations(ResIDs.PROMOTIONSTATE_DESCRIPTION));
			}
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Smallest helper: the object ID through pNames, then the literals "Name", "Description"
		/// and "Security".
		/// </summary>
		private static Translations getProfileType(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.OBJECT_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_OBJECT_ID));
			}
			else if ((pname.Equals("Name")))
			{
				return (getTranslations(ResIDs.PROFILETYPE_NAME));
			}
			else if ((pname.Equals("Description")))
			{
				return (getTranslations(ResIDs.PROFILETYPE_DESCRIPTION));
			}
			else if ((pname.Equals("Security")))
			{
				return (getTranslations(ResIDs.PROFILETYPE_SECURITY));
			}
			return (new Translations(defaultName));
		}
		
		/// <summary>
		/// Labels ItemReference properties: eight shared names through pNames, then ten literals
		/// containing spaces, such as "Item ID" and "Project Name". These must equal the server's
		/// names exactly, spaces and case included. There is no pNames.OBJECT_ID branch here; "Item
		/// Object ID" is the only object-ID literal.
		/// </summary>
		private static Translations getItemReference(Type type, System.String pname, System.String defaultName)
		{
			PropertyNames pNames = type.getServer().getPropertyNames();

			if ((pname.Equals(pNames.CREATED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_TIME));
			}
			else if ((pname.Equals(pNames.DELETED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_TIME));
			}
			else if ((pname.Equals(pNames.END_MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_END_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.MODIFIED_TIME)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_TIME));
			}
			else if ((pname.Equals(pNames.FOLDER_PATH)))
			{
				return (getTranslations(ResIDs.GENERIC_FOLDER_PATH));
			}
			else if ((pname.Equals(pNames.MODIFIED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_MODIFIED_BY));
			}
			else if ((pname.Equals(pNames.DELETED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_DELETED_BY));
			}
			else if ((pname.Equals(pNames.CREATED_USER_ID)))
			{
				return (getTranslations(ResIDs.GENERIC_CREATED_BY));
			}
			else if ((pname.Equals("Item ID")))
			{
				return (getTranslations(ResIDs.ITEMREFERENCE_ITEM_ID));
			}
			else if ((pname.Equals("Folder Item ID")))
			{
				return (getTranslations(ResIDs.ITEMREFERENCE_FOLDER_ITEM_ID));
			}
			else if ((pname.Equals("View Path")))
			{
				return (getTranslations(ResIDs.ITEMREFERENCE_VIEW_PATH));
			}
			else if ((pname.Equals("Flags")))
			{
				return (getTranslations(ResIDs.ITEMREFERENCE_FLAGS));
			}
			else if ((pname.Equals("Derived Count")))
			{
				return (getTranslations(ResIDs.ITEMREFERENCE_DERIVED_COUNT));
			}
			else if ((pname.Equals("Item Revision")))
			{
				return (getTranslations(ResIDs.ITEMREFERENCE_ITEM_REVISION));
			}
			else if ((pname.Equals("Project Name")))
			{
				return (getTranslations(ResIDs.ITEMREFERENCE_PROJECT_NAME));
			}
			else if ((pname.Equals("Project ID")))
			{
				return (getTranslations(ResIDs.ITEMREFERENCE_PROJECT_ID));
			}
			else if ((pname.Equals("View ID")))
			{
				return (getTranslations(ResIDs.ITEMREFERENCE_VIEW_ID));
			}
			else if ((pname.Equals("Item Object ID")))
			{
				return (getTranslations(ResIDs.ITEMREFERENCE_ITEM_OBJECT_ID));
			}
			// Last fallback: as in every helper, an unmatched name yields defaultName wrapped in a
			// Translations, never null.
			return (new Translations(defaultName));
		}
	}
}
#pragma warning restore 1591
