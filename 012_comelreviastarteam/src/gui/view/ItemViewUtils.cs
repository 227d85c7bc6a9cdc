/*
 * Builds dialog titles by testing an item's runtime type in a fixed order: file, change request,
 * folder, task, topic, then requirement by its type. It fills localized Res patterns through
 * java.text.MessageFormat. getBasicTitleForItem gives a name or number title, while
 * getCompleteTitleForItem adds the revision dot notation and a read-only or locked-by marker.
 */
namespace com.elrevia.starteam.gui.view {
	using Folder = com.quavavio.starteam.Folder;
	using Item = com.quavavio.starteam.Item;
	using ChangeRequest = com.quavavio.starteam.ChangeRequest;
	using File = com.quavavio.starteam.File;
	using Task = com.quavavio.starteam.Task;
	using Topic = com.quavavio.starteam.Topic;
	using SDKDisplayNames = com.elrevia.starteam.gui.model.SDKDisplayNames;
	using SDKTypeUtils = com.elrevia.starteam.gui.model.SDKTypeUtils;
	public class ItemViewUtils {
		private const string EMPTY = "";

		/// <summary>
		/// Needs a non-null item, because null fails every type test and then has getType called on
		/// it. New items keep the plain new-item title, and only saved ones get their number
		/// formatted in.
		/// </summary>
		public static string getBasicTitleForItem(Item item) {
			if (item is File) {
				File file = (File)item;
				return Res.formatKey(ResIDs.FILE_DIALOG_TITLE, new object[]{file.getName()});
			} else {
				if (item is ChangeRequest) {
					ChangeRequest cr = (ChangeRequest)item;
					string title = Res.getString(ResIDs.NEW_CR_DIALOG_TITLE);
					if (!item.isNew()) {
						// The number is boxed as java.lang.Integer so MessageFormat receives an
						// object. For example, change request 42 is passed as argument {0}.
						title = Res.formatKey(ResIDs.CR_BASIC_DIALOG_TITLE, new object[]{new java.lang.Integer(cr.getNumber())});
					}
					return title;
				} else {
					if (item is Folder) {
						return Res.getString(ResIDs.FOLDER_PROPS_ITEM_NAME);
					} else {
						if (item is Task) {
							Task task = (Task)item;
							string title = Res.getString(ResIDs.NEW_TASK_DIALOG_TITLE);
							if (!item.isNew()) {
								title = Res.formatKey(ResIDs.TASK_BASIC_DIALOG_TITLE, new object[]{new java.lang.Integer(task.getNumber())});
							}
							return title;
						} else {
							if (item is Topic) {
								Topic topic = (Topic)item;
								string title = Res.getString(ResIDs.NEW_TOPIC_DIALOG_TITLE);
								if (!item.isNew()) {
									title = Res.formatKey(ResIDs.TOPIC_NUMBER_DIALOG_TITLE, new object[]{new java.lang.Integer(topic.getNumber())});
								}
								return title;
							} else {
								if (SDKTypeUtils.isRequirement(item.getType())) {
									string title = Res.getString(ResIDs.NEW_REQUIREMENT_DIALOG_TITLE);
									if (!item.isNew()) {
										// The number comes from the generic RequirementNumber
										// property cast to java.lang.Integer, and a value of
										// another type makes the cast throw.
										java.lang.Integer requirementNum = (java.lang.Integer)item.@get("RequirementNumber");
										title = Res.formatKey(ResIDs.NONREADONLY_REQUIREMENT_DIALOG_TITLE, new object[]{requirementNum});
									}
									return title;
								}
							}
						}
					}
				}
			}
			// Reached when the item matches none of the six handled cases.
			return "";
		}

		public static string getCompleteTitleForItem(Item item, bool isEditable) {
			if (item is File) {
				File file = (File)item;
				string readOnlyState = isEditable ? "" : Res.getString(ResIDs.READ_ONLY_STRING);
				// A locker id of zero or more counts as locked. In that case readOnlyState is
				// nested with the locker's name inside LOCKED_BY_STRING, so a locked read-only
				// item shows both.
				if (item.getLocker() >= 0) {
					string lockerName = SDKDisplayNames.getUserName(item.getServer(), item.getLocker());
					readOnlyState = Res.formatKey(ResIDs.LOCKED_BY_STRING, new object[]{readOnlyState, lockerName});
				}
				// The title is built in two passes. First comes the name pattern, and that result
				// then becomes argument {0} of either the new-file or the revision pattern.
				string title = Res.formatKey(ResIDs.FILE_DIALOG_TITLE, new object[]{file.getName()});
				if (file.isNew()) {
					title = Res.formatKey(ResIDs.NEW_FILE_DIALOG_TITLE, new object[]{title});
				} else {
					title = Res.formatKey(ResIDs.FILE_REVISION_DIALOG_TITLE, new object[]{title, file.getDotNotation(), readOnlyState});
				}
				return title;
			} else {
				if (item is ChangeRequest) {
					ChangeRequest cr = (ChangeRequest)item;
					string title = Res.getString(ResIDs.NEW_CR_DIALOG_TITLE);
					string readOnlyState = isEditable ? "" : Res.getString(ResIDs.READ_ONLY_STRING);
					if (item.getLocker() >= 0) {
						string lockerName = SDKDisplayNames.getUserName(item.getServer(), item.getLocker());
						readOnlyState = Res.formatKey(ResIDs.LOCKED_BY_STRING, new object[]{readOnlyState, lockerName});
					}
					if (!item.isNew()) {
						title = Res.formatKey(ResIDs.CR_REVISION_DIALOG_TITLE, new object[]{new java.lang.Integer(cr.getNumber()), cr.getDotNotation(), readOnlyState});
					}
					return title;
				} else {
					if (item is Folder) {
						string readOnlyState = isEditable ? "" : Res.getString(ResIDs.READ_ONLY_STRING);
						// Folders skip the locker check, so only the editable or read-only marker
						// appears.
						return Res.formatKey(ResIDs.FOLDER_PROPS_DIALOG_TITLE, new object[]{readOnlyState});
					} else {
						if (item is Task) {
							Task task = (Task)item;
							string readOnlyState = isEditable ? "" : Res.getString(ResIDs.READ_ONLY_STRING);
							if (item.getLocker() >= 0) {
								string lockerName = SDKDisplayNames.getUserName(item.getServer(), item.getLocker());
								readOnlyState = Res.formatKey(ResIDs.LOCKED_BY_STRING, new object[]{readOnlyState, lockerName});
							}
							string title = Res.getString(ResIDs.NEW_TASK_DIALOG_TITLE);
							if (!item.isNew()) {
								// Worked case: task 7 at revision "1.2", not editable and locked
								// by user 5. LOCKED_BY_STRING is filled with the READ_ONLY_STRING
								// text and that user's name, and TASK_DIALOG_TITLE then gets (7,
								// "1.2", that text).
								title = Res.formatKey(ResIDs.TASK_DIALOG_TITLE, new object[]{new java.lang.Integer(task.getNumber()), task.getDotNotation(), readOnlyState});
							}
							return title;
						} else {
							if (item is Topic) {
								Topic topic = (Topic)item;
								string readOnlyState = isEditable ? "" : Res.getString(ResIDs.READ_ONLY_STRING);
								if (item.getLocker() >= 0) {
									string lockerName = SDKDisplayNames.getUserName(item.getServer(), item.getLocker());
									readOnlyState = Res.formatKey(ResIDs.LOCKED_BY_STRING, new object[]{readOnlyState, lockerName});
								}
								string title = Res.getString(ResIDs.NEW_TOPIC_DIALOG_TITLE);
								if (!item.isNew()) {
									title = Res.formatKey(ResIDs.TOPIC_REVISION_DIALOG_TITLE, new object[]{new java.lang.Integer(topic.getNumber()), topic.getDotNotation(), readOnlyState});
								}
								return title;
							} else {
								if (SDKTypeUtils.isRequirement(item.getType())) {
									string readOnlyState = isEditable ? "" : Res.getString(ResIDs.READ_ONLY_STRING);
									if (item.getLocker() >= 0) {
										string lockerName = SDKDisplayNames.getUserName(item.getServer(), item.getLocker());
										readOnlyState = Res.formatKey(ResIDs.LOCKED_BY_STRING, new object[]{readOnlyState, lockerName});
									}
									string title = Res.getString(ResIDs.NEW_REQUIREMENT_DIALOG_TITLE);
									if (!item.isNew()) {
										java.lang.Integer requirementNum = (java.lang.Integer)item.@get("RequirementNumber");
										title = Res.formatKey(ResIDs.REQUIREMENT_DIALOG_TITLE, new object[]{requirementNum, item.getDotNotation(), readOnlyState});
									}
									return title;
								}
							}
						}
					}
				}
			}
			return "";
		}
	}
}
