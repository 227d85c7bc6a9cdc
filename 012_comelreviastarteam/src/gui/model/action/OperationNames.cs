/*
 * Defines string identifiers for the action operations, grouped by the menu or context they belong
 * to. Operations return one of these from getID(): ProcessItemClear returns
 * ITEM_CLEAR_PROCESS_ITEM, ProcessItemSet returns ITEM_SET_PROCESS and ResetSettingsOp returns
 * RESET_FILTER. Most values follow the form "starteam.group.action" in lower case. Because they
 * are C# const strings, their values are copied into every assembly that compiles against them.
 * Changing a value therefore needs those assemblies to be rebuilt.
 */
using vjsharp = System;
using com.ms.vjsharp.cor;
using com.elrevia.starteam.gui.model.action;
namespace com.elrevia.starteam.gui.model.action
{
	/// <summary>
	/// Identifiers are compared as plain strings, so each value has to stay distinct from all the
	/// others in the class.
	/// </summary>
	public class OperationNames
	{
		// File Menu Actions
        public const System.String FILE_ADD = "starteam.file.add";
        /// <summary>
        /// The file group shares the "starteam.file." prefix. Its action part is the constant name
        /// in lower case with underscores removed, as in FILE_UPDATE_STATUS becoming
        /// "updatestatus".
        /// </summary>
        public const System.String FILE_CHECKOUT = "starteam.file.checkout";
        public const System.String FILE_CHECKOUTALL = "starteam.file.checkoutall";
        public const System.String FILE_CHECKIN = "starteam.file.checkin";
        public const System.String FILE_UPDATE_STATUS = "starteam.file.updatestatus";
        public const System.String FILE_CONVERT_ARCHIVE = "starteam.file.convertarchive";
        public const System.String FILE_UPGRADE_STATUS = "starteam.file.upgradestatus";
        public const System.String FILE_DIFF = "starteam.file.diff";
        public const System.String FILE_OPEN = "starteam.file.open";
        public const System.String FILE_EDIT = "starteam.file.edit";
		
		// Item Menu Actions
        public const System.String ITEM_DELETE = "starteam.item.delete";
        /// <summary>
        /// The item group uses the "starteam.item." prefix.
        /// </summary>
        public const System.String ITEM_LOCK = "starteam.item.lock";
        public const System.String ITEM_BEHAVIOR = "starteam.item.behavior";
        public const System.String ITEM_ATTACH_LABEL = "starteam.item.attachlabel";
        public const System.String ITEM_DETACH_LABEL = "starteam.item.detachlabel";
        public const System.String ITEM_CANCEL_LINK = "starteam.item.cancellink";
        public const System.String ITEM_COMPLETE_LINK = "starteam.item.completelink";
        /// <summary>
        /// ProcessItemClear returns this ID from getID().
        /// </summary>
        public const System.String ITEM_CLEAR_PROCESS_ITEM = "starteam.item.clearprocessitem";
        public const System.String ITEM_COMPARE_PROPS = "starteam.item.compareprops";
        public const System.String ITEM_CUSTOMIZE = "starteam.item.customize";
        public const System.String ITEM_EDIT_PROPS = "starteam.item.editprops";
        public const System.String ITEM_EMAIL = "starteam.item.email";
        public const System.String ITEM_EMAIL_DIFFS = "starteam.item.emaildiffs";
        public const System.String ITEM_EXPORT = "starteam.item.export";
        public const System.String ITEM_FLAG = "starteam.item.flag";
        public const System.String ITEM_ACCESS_RIGHTS = "starteam.item.accessrights";
        public const System.String ITEM_LINK = "starteam.item.link";
        public const System.String ITEM_START_LINK = "starteam.item.startlink";
        public const System.String ITEM_MARK = "starteam.item.mark";
        public const System.String ITEM_MARK_THREAD = "starteam.item.markthread";
        public const System.String ITEM_NEW = "starteam.item.new";
        public const System.String ITEM_NEW_LABEL = "starteam.item.newlabel";
        public const System.String ITEM_NEW_SUB = "starteam.item.newsub";
        public const System.String ITEM_REPORT = "starteam.item.report";
        public const System.String ITEM_SELECT_ALL = "starteam.item.selectall";
        public const System.String ITEM_SELECT_BY_LABEL = "starteam.item.selectbylabel";
        public const System.String ITEM_SELECT_BY_QUERY = "starteam.item.selectbyquery";
        /// <summary>
        /// The value ends in "setactiveprocess", not "setprocess", so the name cannot be derived
        /// from the value. ProcessItemSet returns this ID.
        /// </summary>
        public const System.String ITEM_SET_PROCESS = "starteam.item.setactiveprocess";
        public const System.String ITEM_FIND = "starteam.item.find";
        public const System.String ITEM_SHORTCUT = "starteam.item.shortcut";
		
		// Folder Actions
        public const System.String FOLDER_NEW = "starteam.folder.new";
        /// <summary>
        /// The folder group uses "starteam.folder.". Its link actions mirror the item link actions
        /// under a different prefix, so folder and item link IDs never collide.
        /// </summary>
        public const System.String FOLDER_WORKING = "starteam.folder.working";
        public const System.String FOLDER_PROPS = "starteam.folder.props";
        public const System.String FOLDER_LABEL = "starteam.folder.label";
        public const System.String FOLDER_BEHAVIOR = "starteam.folder.behavior";
        public const System.String FOLDER_REFERENCES = "starteam.folder.references";
        public const System.String FOLDER_ACCESS_RIGHTS = "starteam.folder.accessrights";
        public const System.String FOLDER_CREATE_LINK = "starteam.folder.createlink";
        public const System.String FOLDER_COMPLETE_LINK = "starteam.folder.completelink";
        /// <summary>
        /// Identifier for cancelling a folder link.
        /// </summary>
        public const System.String FOLDER_CANCEL_LINK = "starteam.folder.cancellink";
		
		// History Actions
        public const System.String HISTORY_PROPS = "starteam.history.props";
        /// <summary>
        /// The history group uses "starteam.history.". Several of its names, such as the checkout
        /// and compare ones, overlap file and item actions, and the prefix keeps their IDs apart.
        /// </summary>
        public const System.String HISTORY_CHECKOUT = "starteam.history.checkout";
        public const System.String HISTORY_CHECKOUT_TO = "starteam.history.checkoutto";
        public const System.String HISTORY_COMPARE_PROPS = "starteam.history.compareprops";
        public const System.String HISTORY_COMPARE_CONTENTS = "starteam.history.comparecontents";
        public const System.String HISTORY_REFERENCES = "starteam.history.references";
        public const System.String HISTORY_EDIT_COMMENT = "starteam.history.editcomment";
        public const System.String HISTORY_VIEW_CONTENT = "starteam.history.viewcontent";
        public const System.String HISTORY_OPEN_CONTENT = "starteam.history.opencontent";
		
		// Link Actions
        public const System.String LINK_ITEM_PROPS = "starteam.link.itemprops";
        /// <summary>
        /// The link group uses "starteam.link.". The pin and float actions come in source, target
        /// and both variants, three of each.
        /// </summary>
        public const System.String LINK_PROPS = "starteam.link.props";
        public const System.String LINK_DELETE = "starteam.link.delete";
        public const System.String LINK_PIN_SOURCE = "starteam.link.pinsource";
        public const System.String LINK_PIN_TARGET = "starteam.link.pintarget";
        public const System.String LINK_PIN_BOTH = "starteam.link.pinboth";
        public const System.String LINK_FLOAT_SOURCE = "starteam.link.floatsource";
        public const System.String LINK_FLOAT_TARGET = "starteam.link.floattarget";
        public const System.String LINK_FLOAT_BOTH = "starteam.link.floatboth";
		
		//Label action
        public const System.String LABEL_NEW = "starteam.label.new";
        /// <summary>
        /// The label group uses "starteam.label.". These are separate from ITEM_ATTACH_LABEL and
        /// ITEM_DETACH_LABEL, which have the item prefix.
        /// </summary>
        public const System.String LABEL_PROPS = "starteam.label.props";
        public const System.String LABEL_ATTACH = "starteam.label.attach";
        public const System.String LABEL_DETACH = "starteam.label.detach";
		
		//TreeView Navigation action
        public const System.String EXPAND_ALL = "starteam.expandall";
        /// <summary>
        /// The tree navigation pair has no group segment: "starteam.expandall" and
        /// "starteam.collapseall".
        /// </summary>
        public const System.String COLLAPSE_ALL = "starteam.collapseall";
		
		// Task Actions
        public const System.String TASK_ADD_WORK = "starteam.task.addwork";
		
		// Component Actions
        public const System.String COMPONENT_ACCESS_RIGHTS = "starteam.component.accessrights";
		
		// CAE Actions
        public const System.String CAE_UPDATE_STATUS = "starteam.cae.updatestatus";
		
		// Lightweight View item list actions
        public const System.String SHOW_FIELDS = "starteam.itemlist.showfields";
        /// <summary>
        /// The item-list group uses "starteam.itemlist.". RESET_FILTER in this group is the ID that
        /// ResetSettingsOp returns.
        /// </summary>
        public const System.String SORT_AND_GROUP = "starteam.itemlist.sortandgroup";
        public const System.String CHANGE_SCOPE = "starteam.itemlist.changescope";
        public const System.String SAVE_FILTER = "starteam.itemlist.savefilter";
        public const System.String RESET_FILTER = "starteam.itemlist.resetfilter";
		
		/// <summary>
		/// The class holds only constants, so an instance carries no state.
		/// </summary>
		public OperationNames()
		{
		}
		
		/// <summary>
		/// Runs ObjectImpl.clone on this instance, then returns base.MemberwiseClone(). With no
		/// instance fields, the copy carries nothing.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		/// <summary>
		/// Delegates to ObjectImpl.jloToString.
		/// </summary>
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
