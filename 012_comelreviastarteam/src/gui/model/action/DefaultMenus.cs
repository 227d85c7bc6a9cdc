/*
 * Fills a MenuBuilder with default context menus for history entries, labels, links, the folder
 * tree, the item list and its column headers. Each method is a fixed sequence of addMenuItem,
 * addSeparator and startSubMenu/endSubMenu calls. Each entry pairs an action info fetched from Res
 * with a new operation object. The call order is the menu order, and every submenu opened is
 * closed before the entries that follow it. The history and item-list menus vary their entries by
 * item type through SDKTypeUtils checks.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using com.quavavio.starteam;

	public class DefaultMenus
	{
		/// <summary>
		/// Builds the menu for a history entry of the given type. The two checkout entries and the
		/// content compare, view and open entries appear only when the type is a file. For other
		/// types the menu starts with properties.
		/// </summary>
		public static void buildHistoryMenu(MenuBuilder builder, Type type)
		{
			bool file = SDKTypeUtils
				.isFile(type);
			if (file)
			{
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.HISTORY_COMPONENT_CHECK_OUT_MENU_ACTION),
					new HistoryCheckoutOp());
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.HISTORY_COMPONENT_CHECK_OUT_TO_MENU_ACTION),
					new HistoryCheckoutToOp());
				// This separator follows the checkout pair only when that pair exists, so non-file
				// menus do not open with a separator.
				builder.addSeparator();
			}
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.HISTORY_COMPONENT_PROPERTIES_MENU_ACTION),
				new HistoryItemEditOp());
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.HISTORY_COMPONENT_COMPARE_PROPERTIES_MENU_ACTION),
				new HistoryComparePropsOp());
			if (file)
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs
					.HISTORY_COMPONENT_COMPARE_CONTENTS_MENU_ACTION),
					new HistoryDiffOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs
					.HISTORY_COMPONENT_VIEW_REVISION_CONTENT_MENU_ACTION),
					new HistoryViewContentOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs
					.HISTORY_COMPONENT_OPEN_REVISION_CONTENT_MENU_ACTION),
					new HistoryOpenContentOp());
			}
			builder.addSeparator();
			// Passes false here, whereas the folder tree menu builds the same ItemReferencesOp
			// with true.
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.HISTORY_COMPONENT_REFERENCES_MENU_ACTION),
				new ItemReferencesOp(false));
			builder.addSeparator();
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.HISTORY_COMPONENT_EDIT_COMMENT_MENU_ACTION),
				new HistoryEditCommentOp());
		}

		/// <summary>
		/// Builds the label tree menu in three groups split by separators: properties, then attach
		/// and detach, then expand all and collapse all. It reads nothing but the builder, so every
		/// call produces the same menu.
		/// </summary>
		public static void buildLabelsMenu(MenuBuilder builder)
		{
			builder
				.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_LABEL_TREE_PROPERTIES_MENU_ACTION),
				new LabelPropertiesOp());
			builder.addSeparator();
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.ITEM_LABEL_TREE_ATTACH_MENU_ACTION),
				new LabelAttachOp());
			builder
				.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_LABEL_TREE_DETACH_MENU_ACTION),
				new LabelDetachOp());
			builder.addSeparator();
			builder
				.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_LABEL_TREE_EXPAND_ALL_MENU_ACTION),
				new TreeExpandAllOp());
			builder
				.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_LABEL_TREE_COLLAPSE_ALL_MENU_ACTION),
				new TreeCollapseAllOp());
		}

		/// <summary>
		/// Builds the link menu. The pin and float submenus each hold three entries whose two flags
		/// choose source only, target only, or both. For example, LinkPinOp(true, false) is paired
		/// with the source-item-at-tip entry.
		/// </summary>
		public static void buildLinksMenu(MenuBuilder builder)
		{
			builder.addMenuItem(Res.getActionInfo(ResIDs.ITEM_PROPERTIES_MENU_ACTION),
				new LinkItemPropertiesOp());
			builder.addSeparator();
			builder.addMenuItem(Res.getActionInfo(ResIDs.LINK_PROPERTIES_MENU_ACTION),
				new LinkPropertiesOp());
			builder.addMenuItem(Res.getActionInfo(ResIDs.DELETE_LINK_MENU_ACTION),
				new LinkDeleteOp());
			builder.addSeparator();
			// The three pin entries are added between this startSubMenu and the endSubMenu below,
			// and that call pair is what groups them.
			builder.startSubMenu(Res.getActionInfo(ResIDs.PIN_LINK_MENU_ACTION));
			builder
				.addMenuItem(Res.getActionInfo(ResIDs.TO_SOURCE_ITEM_AT_TIP_MENU_ACTION),
				new LinkPinOp(true, false));
			builder
				.addMenuItem(Res.getActionInfo(ResIDs.TO_TARGET_ITEMS_AT_TIP_MENU_ACTION),
				new LinkPinOp(false, true));
			builder
				.addMenuItem(Res
					.getActionInfo(ResIDs.TO_SOURCE_AND_TARGET_ITEMS_AT_TIP_MENU_ACTION),
				new LinkPinOp(true, true));
			builder.endSubMenu();
			builder.addSeparator();
			// The float submenu mirrors the pin submenu, giving LinkFloatOp the same three flag
			// pairs in the same order.
			builder
				.startSubMenu(Res
					.getActionInfo(ResIDs.FLOAT_LINK_MENU_ACTION));
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.TO_SOURCE_ITEM_MENU_ACTION),
				new LinkFloatOp(true, false));
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.TO_TARGET_ITEMS_MENU_ACTION),
				new LinkFloatOp(false, true));
			builder
				.addMenuItem(Res
					.getActionInfo(ResIDs.TO_SOURCE_AND_TARGET_ITEMS_MENU_ACTION),
				new LinkFloatOp(true, true));
			builder.endSubMenu();
		}

		/// <summary>
		/// Builds the folder tree menu. Delete and properties reuse the generic ItemDeleteOp and
		/// ItemEditOp. The menu has two submenus: advanced, and links.
		/// </summary>
		public static void buildFolderTreeMenu(MenuBuilder builder)
		{
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.FOLDER_TREE_NEW_MENU_ACTION), new FolderNewOp());
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.FOLDER_TREE_DELETE_MENU_ACTION),
				new ItemDeleteOp());
			builder.addSeparator();
			builder
				.addMenuItem(Res
					.getActionInfo(ResIDs.FOLDER_TREE_CREATE_WORKING_FOLDERS_MENU_ACTION),
				new FolderWorkingFoldersOp());
			builder
				.addSeparator();
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.FOLDER_TREE_PROPERTIES_MENU_ACTION),
				new ItemEditOp());
			builder
				.addMenuItem(Res.getActionInfo(ResIDs.FOLDER_TREE_LABELS_MENU_ACTION),
				new FolderLabelsOp());
			builder.startSubMenu(Res
				.getActionInfo(ResIDs.FOLDER_TREE_ADVANCED_MENU_ACTION));
			builder
				.addMenuItem(Res.getActionInfo(ResIDs.FOLDER_TREE_BEHAVIOR_MENU_ACTION),
				new FolderBehaviorOp());
			// Passes true to ItemReferencesOp, where the history menu passes false.
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.FOLDER_TREE_REFERENCES_MENU_ACTION),
				new ItemReferencesOp(true));
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.FOLDER_TREE_ACCESS_RIGHTS_MENU_ACTION),
				new ItemAccessRightsOp());
			builder.endSubMenu();
			builder
				.addSeparator();
			builder.startSubMenu(Res
				.getActionInfo(ResIDs.FOLDER_TREE_LINKS_MENU_ACTION));
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.FOLDER_TREE_CREATE_LINK_MENU_ACTION),
				new LinkCreateOp());
			builder
				.addMenuItem(Res
					.getActionInfo(ResIDs.FOLDER_TREE_COMPLETE_LINK_MENU_ACTION),
				new LinkCompleteOp());
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.FOLDER_TREE_CANCEL_LINK_MENU_ACTION),
				new LinkCancelOp());
			builder.endSubMenu();
		}

		/// <summary>
		/// Builds the item list menu for one item type. The flags isFile and isAudit are computed
		/// once and gate most groups. The first block is an if-else chain in which only the first
		/// matching type check adds entries.
		/// </summary>
		public static void buildItemListContextMenu(MenuBuilder builder,
			Type itemType)
		{
			bool isFile = SDKTypeUtils.isFile(itemType);
			bool isAudit = SDKTypeUtils
				.isAudit(itemType);
			// Files get open and edit. Change requests, requirements, tasks and topics each get a
			// new-item entry, plus any child or work entries particular to that type.
			if (SDKTypeUtils.isFile(itemType))
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.FILE_ACTION_OPEN_MENU_ACTION),
					new FileOpenOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.FILE_ACTION_EDIT_MENU_ACTION),
					new FileEditOp());
			}
			else if (SDKTypeUtils
				.isChangeRequest(itemType))
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_NEW_MENU_ACTION),
					new ItemNewOp());
			}
			else if (SDKTypeUtils
				.isRequirement(itemType))
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_NEW_MENU_ACTION),
					new ItemNewOp());
				// ItemNewChildOp backs this new child requirement entry, and also the new subtask
				// entry for tasks and the respond entry for topics. Only the action info attached
				// to it differs.
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_NEW_CHILD_REQUIREMENT_MENU_ACTION),
					new ItemNewChildOp());
			}
			else if (SDKTypeUtils
				.isTask(itemType))
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_NEW_MENU_ACTION),
					new ItemNewOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_NEW_SUBTASK_MENU_ACTION),
					new ItemNewChildOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_ADD_WORK_MENU_ACTION),
					new TaskAddWorkOp());
			}
			else if (SDKTypeUtils
				.isTopic(itemType))
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_NEW_MENU_ACTION),
					new ItemNewOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_RESPOND_MENU_ACTION),
					new ItemNewChildOp());
			}
			else if (!SDKTypeUtils
				.isAudit(itemType))
			{
				// Every remaining type gets a plain new-item entry unless it is an audit type.
				// Audits therefore get neither new nor open entries from this chain.
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_NEW_MENU_ACTION),
					new ItemNewOp());
			}
			// Audit types skip properties and its separator, so for them send-to follows the first
			// block directly.
			if (!isAudit)
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_PROPERTIES_MENU_ACTION),
					new ItemEditOp());
				builder.addSeparator();
			}
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.ITEM_ACTIONS_SEND_TO_MENU_ACTION),
				new ItemEmailOp());
			// Audit types get no advanced submenu, so export is offered here beside send-to. Other
			// types find export inside advanced instead.
			if (isAudit)
			{
				builder
					.addMenuItem(Res
						.getActionInfo(ResIDs.ITEM_ACTIONS_EXPORT_MENU_ACTION),
					new ItemExportOp());
			}
			builder.addSeparator();
			// File types get add, check in, check out, check out all and update status, closed by
			// their own separator.
			if (isFile)
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.FILE_ACTION_ADD_FILES_MENU_ACTION),
					new FileAddOp());
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.FILE_ACTION_CHECK_IN_MENU_ACTION),
					new FileCheckinOp());
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.FILE_ACTION_CHECK_OUT_MENU_ACTION),
					new FileCheckoutOp());
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.FILE_ACTION_CHECK_OUT_ALL_MENU_ACTION),
					new FileCheckoutAllOp());
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.FILE_ACTION_UPDATE_STATUS_MENU_ACTION),
					new FileUpdateStatusOp());
				builder.addSeparator();
			}
			// Everything from lock through the advanced submenu and its trailing separator is left
			// out for audit types.
			if (!isAudit)
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.FILE_ACTION_LOCK_UNLOCK_MENU_ACTION),
					new ItemLockOp());
				builder.addSeparator();
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_ACTIONS_COMPARE_PROPERTIES_MENU_ACTION),
					new ItemComparePropsOp());
				if (isFile)
				{
					builder.addMenuItem(Res.getActionInfo(ResIDs
						.FILE_ACTION_COMPARE_CONTENTS_MENU_ACTION),
						new FileDiffOp());
				}
				// The labels submenu holds new, attach and detach, and is opened and closed within
				// this block.
				builder.startSubMenu(Res.getActionInfo(ResIDs
					.ITEM_ACTIONS_LABELS_MENU_ACTION));
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_ACTIONS_NEW_LABEL_MENU_ACTION),
					new ItemLabelNewOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_ATTACH_MENU_ACTION),
					new ItemLabelAttachOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_DETACH_MENU_ACTION),
					new ItemLabelDetachOp());
				builder.endSubMenu();
				builder.startSubMenu(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_ADVANCED_MENU_ACTION));
				// Convert archive and its separator appear only for files. For any other type,
				// export is the first entry of the advanced submenu.
				if (isFile)
				{
					builder.addMenuItem(Res
						.getActionInfo(ResIDs.FILE_ACTION_CONVERT_ARCHIVE_MENU_ACTION),
						new FileConvertArchiveOp());
					builder
						.addSeparator();
				}
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_EXPORT_MENU_ACTION),
					new ItemExportOp());
				builder.addSeparator();
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_ACTIONS_BEHAVIOR_MENU_ACTION),
					new ItemBehaviorOp());
				builder
					.addMenuItem(Res.getActionInfo(ResIDs
						.ITEM_ACTIONS_ITEM_ACCESS_RIGHTS_MENU_ACTION),
					new ItemAccessRightsOp());
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.COMPONENT_ACCESS_RIGHTS_MENU_ACTION),
					new ComponentAccessRightsOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_CUSTOMIZE_MENU_ACTION),
					new CustomizeTypeOp());
				builder.endSubMenu();
				builder.addSeparator();
			}
			// The select submenu is always added, but for audit types it holds only select all.
			builder.startSubMenu(Res
				.getActionInfo(ResIDs.ITEM_ACTIONS_SELECT_MENU_ACTION));
			builder
				.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_SELECT_ALL_MENU_ACTION),
				new ItemSelectAllOp());
			if (!isAudit)
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_BY_QUERY_MENU_ACTION),
					new ItemSelectByQueryOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_BY_LABEL_MENU_ACTION),
					new ItemSelectByLabelOp());
			}
			builder
				.endSubMenu();
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.ITEM_ACTIONS_EXPAND_ALL_MENU_ACTION),
				new ExpandAllOp());
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_ACTIONS_COLLAPSE_ALL_MENU_ACTION),
				new CollapseAllOp());
			// Unlike its neighbours, this entry is added as a check item. It is paired with the
			// toggle operation ChangeScopeOp.
			builder.addCheckMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_ALL_DESCENDANTS_CHECKBOX_MENU_ACTION),
				new ChangeScopeOp());
			builder
				.addSeparator();
			// Mark read and mark unread need a read property on the type. The thread variants are
			// added only for tree types, using ItemMarkThreadReadOp(false) for unread and
			// ItemMarkThreadReadOp(true) for read.
			if (SDKTypeUtils
				.hasReadProperty(itemType))
			{
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_ACTIONS_MARK_AS_UNREAD_MENU_ACTION),
					new ItemMarkUnReadOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_MARK_AS_READ_MENU_ACTION),
					new ItemMarkReadOp());
				if (SDKTypeUtils
					.isTreeType(itemType))
				{
					builder.addMenuItem(Res.getActionInfo(ResIDs
						.ITEM_ACTIONS_MARK_THREAD_AS_UNREAD_MENU_ACTION),
						new ItemMarkThreadReadOp(false));
					builder.addMenuItem(Res.getActionInfo(ResIDs
						.ITEM_ACTIONS_MARK_THREAD_AS_READ_MENU_ACTION),
						new ItemMarkThreadReadOp(true));
				}
				builder
					.addSeparator();
			}
			// Flag and remove flag appear only for types with a flag property, followed by their
			// own separator.
			if (SDKTypeUtils
				.hasFlagProperty(itemType))
			{
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_ACTIONS_FLAG_MENU_ACTION), new ItemFlagOp());
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_ACTIONS_REMOVE_FLAG_MENU_ACTION),
					new ItemRemoveFlagOp());
				builder.addSeparator();
			}
			if (!isAudit)
			{
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_DELETE_MENU_ACTION),
					new ItemDeleteOp());
				builder.addSeparator();
			}
			// ItemFindOp is built three ways: with no argument for find, with true for find next,
			// and with false for find previous.
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.ITEM_ACTIONS_FIND_MENU_ACTION),
				new ItemFindOp());
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.ITEM_ACTIONS_FIND_NEXT_MENU_ACTION),
				new ItemFindOp(true));
			builder.addMenuItem(Res
				.getActionInfo(ResIDs.ITEM_ACTIONS_FIND_PREVIOUS_MENU_ACTION),
				new ItemFindOp(false));
			builder
				.addSeparator();
			// The filters submenu repeats the entries and separators of
			// buildItemListColumnHeaderMenu in the same order. An edit made to only one of the two
			// methods leaves the menus different.
			builder.startSubMenu(Res
				.getActionInfo(ResIDs.ITEM_ACTIONS_FILTERS_MENU_ACTION));
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_SHOW_FIELDS_MENU_ACTION),
				new ShowFieldsOp());
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_SORT_AND_GROUP_MENU_ACTION),
				new SortAndGroupOp());
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_QUERIES_MENU_ACTION),
				new EditQueriesOp());
			builder
				.addSeparator();
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_SAVE_CURRENT_SETTINGS_MENU_ACTION),
				new SaveSettingsOp());
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_RESET_CURRENT_SETTINGS_MENU_ACTION),
				new ResetSettingsOp());
			builder
				.addSeparator();
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_FILTERS_MENU_ACTION),
				new EditFiltersOp());
			builder.endSubMenu();
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_ACTIONS_REPORTS_MENU_ACTION),
				new ItemReportOp());
			// Link create, complete and cancel are offered for every type except audits, using the
			// same three operations as the folder tree menu.
			if (!isAudit)
			{
				builder.startSubMenu(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_LINKS_MENU_ACTION));
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_CREATE_LINK_MENU_ACTION),
					new LinkCreateOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_COMPLETE_LINK_MENU_ACTION),
					new LinkCompleteOp());
				builder.addMenuItem(Res
					.getActionInfo(ResIDs.ITEM_ACTIONS_CANCEL_LINK_MENU_ACTION),
					new LinkCancelOp());
				builder.endSubMenu();
			}
			// Process item types get a separator and then set and clear active process item, at
			// the very end of the menu.
			if (SDKTypeUtils
				.isProcessItemType(itemType))
			{
				builder
					.addSeparator();
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_ACTIONS_SET_ACTIVE_PROCESS_ITEM_MENU_ACTION),
					new ProcessItemSet());
				builder.addMenuItem(Res.getActionInfo(ResIDs
					.ITEM_ACTIONS_CLEAR_ACTIVE_PROCESS_ITEM_MENU_ACTION),
					new ProcessItemClear());
			}
		}

		/// <summary>
		/// Builds the column header menu from the view-setting operations. Fields, sort and group,
		/// and queries form one group; save and reset settings form the next; filters stands alone.
		/// Separators split the groups.
		/// </summary>
		public static void buildItemListColumnHeaderMenu(MenuBuilder builder,
			Type itemType)
		{
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_SHOW_FIELDS_MENU_ACTION),
				new ShowFieldsOp());
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_SORT_AND_GROUP_MENU_ACTION),
				new SortAndGroupOp());
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_QUERIES_MENU_ACTION),
				new EditQueriesOp());
			builder
				.addSeparator();
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_SAVE_CURRENT_SETTINGS_MENU_ACTION),
				new SaveSettingsOp());
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_RESET_CURRENT_SETTINGS_MENU_ACTION),
				new ResetSettingsOp());
			builder
				.addSeparator();
			builder.addMenuItem(Res.getActionInfo(ResIDs
				.ITEM_LIST_COMPONENT_FILTERS_MENU_ACTION),
				new EditFiltersOp());
		}
	}
}
