/*
 * Takes over or reports on StarTeam client item operations so the IDE can act in the client's
 * place. preHook and preSubHook run before an operation. They either return and let the client go
 * ahead, or do the work in the IDE (opening a file, showing an item editor, saving editors) and
 * throw VetoOperationException to stop the client. postHook and postSubHook run afterwards: they
 * refresh the item list and write a message for each succeeded, skipped or failed item. The static
 * m_startMessageCounter is written in preHook and read in postHook, so the separator line needs
 * preHook to have run for the same operation.
 */
namespace Elrevia.StarTeam.IDE.Utils
{
    /// <summary>
    /// Implements the client's ItemsOperationListener, and each of the four hooks decides what to
    /// do by comparing the operation ID string against fixed literals.
    /// </summary>
    public class OperationListener : com.elrevia.starteam.gui.model.action.ItemsOperationListener
    {
        /// <summary>
        /// Message count taken before an operation starts; used to separate the output of consecutive commands
        /// </summary>
        public static int m_startMessageCounter;


        /// <summary>
        /// This method is called by StarTeam right before an Items Operation is executed. It searches for specific
        /// operations that we want to handle ourselves, and if they occur, handles them and throws a
        /// VetoOperationException to stop the client from handling the operation.
        /// </summary>
        /// <param name="ev"></param>
        public void preHook(com.elrevia.starteam.gui.model.action.PreItemsOpEvent ev)
        {
            // The operation ID string picks the branch below; an ID that matches no branch leaves
            // the method without a veto, so the client handles it.
            string operation = ev.getOperation().getID();
            com.quavavio.starteam.Items items = ev.getItems();
            UIUpdater updater = VcsProject.UIUpdater;
            // The baseline is taken before any branch can return or veto, so postHook has a value
            // to compare against even when the operation is vetoed here.
            m_startMessageCounter = updater.GetMessageCounter();

            // Open a single file in the IDE, offering to check it out if there is no local copy
            if (operation == "starteam.file.open"
                    && items.size() == 1)
            {
                com.quavavio.starteam.Item item = items.getAt(0);
                // A non-file item skips this block, and no later branch matches this ID, so the
                // client opens it itself.
                if (item != null && item is com.quavavio.starteam.File)
                {
                    var file = (com.quavavio.starteam.File)item;
                    string filename = file.getFullName();
                    // The UI updater is asked first and the static EventClosure lookup second; if
                    // neither knows the file, the hook returns and the client performs the open.
                    VcsProject project = updater.GetVcsProjectForFile(filename);
                    if (project == null)
                        project = RefactorSupport.EventClosure.GetVcsProjectForFile(filename);
                    if (project == null)
                        return;
                    RefactorSupport.EventClosure closure = project.EventClosure;
                    // If pending refactorings block VCS work on this file, the open is vetoed with
                    // a resource message and the file is not opened.
                    if (closure.IsVCSBlockedByPendingRefactors(filename))
                        throw new com.elrevia.starteam.gui.model.action.VetoOperationException(Res.getString(ResIDs.STARTEAMOPERATIONS_PENDING_RENAME_DELETE), true);
                    // With no local copy the user is asked, and the file is checked out only on a
                    // yes answer.
                    if (!System.IO.File.Exists(filename))
                    {
                        string message = string.Format(
                                             Res.getString(ResIDs.STARTEAMOPERATIONS_LOCAL_COPY), filename);
                        bool get = StarTeamUtils.showQuestionMessage(message);
                        if (get)
                            FileMethods.checkout(file, 3);
                    }
                    // The file is opened in the IDE whether or not a checkout happened; the empty
                    // veto then stops the client's own open.
                    VcsProject.UIUpdater.OpenFile(filename);
                    throw new com.elrevia.starteam.gui.model.action.VetoOperationException(string.Empty, false);
                }
            }

            // Files and folders are passed over. Each other item is checked against the IDE's open
            // editors, and the first one being edited vetoes the whole delete, naming that item in
            // the message.
            if (operation == "starteam.item.delete")
            {
                // Check all non-file, non-folder items and throw a veto with a message if
                //    any of them are being edited.
                for (int i = 0; i < items.size(); i++)
                {
                    com.quavavio.starteam.Item item = items.getAt(i);
                    if (item is com.quavavio.starteam.File || item is com.quavavio.starteam.Folder)
                        continue;

                    if (updater.IsItemBeingEdited(item))
                    {
                        throw new com.elrevia.starteam.gui.model.action.VetoOperationException(
                                      string.Format(
                                          Res.getString(ResIDs.STARTEAMOPERATIONS_CLOSE_OPEN_EDITOR),
                                          StarTeamUtils.getItemDescription(item)),
                                      true);
                    }
                }
            }

            // Open item properties in the IDE Typed Editor when no APE editor is defined for the item type
            if (operation == "starteam.item.editprops")
            {
                // Make sure only 1 item is selected, else ignore
                if (items.size() != 1)
                    return;
                // The single-item requirement is enforced above; a larger selection returns with
                // no veto and the client handles it.
                com.quavavio.starteam.Item item = items.getAt(0);

                // Folders are left to the client.
                if (item is com.quavavio.starteam.Folder)
                    return;

                // A null item or a file also reaches the return below, so the client handles it.
                if (item != null && !(item is com.quavavio.starteam.File))
                {
                    // If the item's project has an editor registered for this item type, the
                    // client does the edit; only otherwise does the IDE show its own item editor
                    // and veto the client.
                    if (com.elrevia.starteam.gui.APEUtils.getEditorInfo(item.getType(),
                                    item.getView().getProject()) != null)
                        return;

                    updater.DisplayItemEditor(item);
                    throw new com.elrevia.starteam.gui.model.action.VetoOperationException(string.Empty, false);
                }
                // Returns after any editprops case, so the save-editors branch below is never
                // evaluated for it.
                return;
            }

            // On any (or all) of these operations, check for pending refactorings and save modified editors
            if (operation == "starteam.file.add" || operation == "starteam.file.checkin" ||
                    operation == "starteam.file.checkout" || operation == "starteam.file.checkoutall" ||
                    operation == "starteam.file.diff" || operation == "starteam.file.updatestatus" ||
                    operation == "starteam.history.checkout" || operation == "starteam.history.comparecontents")
            {
                // The cast assumes every selected item for these operations is a file. The first
                // file blocked by pending refactorings vetoes the whole operation before any
                // editor is saved.
                for (int i = 0, iMax = items.size(); i < iMax; i++)
                {
                    com.quavavio.starteam.File file = (com.quavavio.starteam.File)items.getAt(i);
                    string filename = file.getFullName();
                    VcsProject project = updater.GetVcsProjectForFile(filename);
                    if (project == null)
                        project = RefactorSupport.EventClosure.GetVcsProjectForFile(filename);
                    // A file with no project ends the hook at once, so the remaining files are not
                    // checked and editors are not saved.
                    if (project == null)
                        return;
                    var closure = project.EventClosure;
                    if (closure.IsVCSBlockedByPendingRefactors(filename))
                        throw new com.elrevia.starteam.gui.model.action.VetoOperationException(Res.getString(ResIDs.STARTEAMOPERATIONS_SELECTED_ITEMS_PENDING), true);
                }

                // Else save modified editors *in-use*
                if (updater.SaveFiles() == false)
                {
                    // A false result from SaveFiles vetoes the operation with an empty message, so
                    // the client does not go on with files whose editors were not saved.
                    throw new com.elrevia.starteam.gui.model.action.VetoOperationException(string.Empty, false);
                }
            }
        }


        /// <summary>
        /// This method is a filter that intercepts the "New" and "New Sub-item" operations, and instead of allowing
        /// the native STDK application to execute the command, it opens the item in the VCS editor.
        /// </summary>
        public void preSubHook(com.elrevia.starteam.gui.model.action.PreItemsOpEvent ev)
        {
            // Unlike preHook, this hook does not update m_startMessageCounter.
            string operation = ev.getOperation().getID();
            com.quavavio.starteam.Items items = ev.getItems();
            UIUpdater updater = VcsProject.UIUpdater;

            if (operation == "starteam.item.new")
            {
                // Do not continue unless only 1 item in list, and it is not a file
                if (items.size() == 1)
                {
                    com.quavavio.starteam.Item item = items.getAt(0);
                    // A file keeps the client's own new-item command; any other single selected
                    // item is passed to the IDE item editor. A selection that is not exactly one
                    // item is left to the client.
                    if (item is com.quavavio.starteam.File)
                    {
                        return;
                    }
                    VcsProject.UIUpdater.DisplayItemEditor(item);
                    throw new com.elrevia.starteam.gui.model.action.VetoOperationException(string.Empty, false);
                }
            }
            else if (operation == "starteam.item.newsub")
            {
                if (items.size() == 1)
                {

                    // The child gets the parent's type, and the type is found by comparing its
                    // name with the item's type-name table.
                    com.quavavio.starteam.Item item = items.getAt(0);
                    string typeName = item.getType().getName();
                    com.quavavio.starteam.Item newItem;

                    if (typeName.Equals(item.getTypeNames().REQUIREMENT))
                    {
                        // A requirement child is created in the parent's folder and linked by
                        // storing the parent's item ID, boxed as java.lang.Integer, under
                        // ParentRequirementID; a parent with ID 42 yields a new requirement whose
                        // ParentRequirementID is 42.
                        newItem = com.quavavio.starteam.Item.createItem(typeName, item.getParentFolder());
                        newItem.put("ParentRequirementID",
                                    new java.lang.Integer(item.getItemID()));
                    }
                    else if (typeName.Equals(item.getTypeNames().TASK))
                    {
                        // Tasks and topics are built with the constructor that takes the parent
                        // item, after an as-cast of the selected item to that class.
                        var task = item as com.quavavio.starteam.Task;
                        newItem = new com.quavavio.starteam.Task(task);
                    }
                    else if (typeName.Equals(item.getTypeNames().TOPIC))
                    {
                        var parentTopic = item as com.quavavio.starteam.Topic;
                        newItem = new com.quavavio.starteam.Topic(parentTopic);
                    }
                    else
                        return;

                    // Only requirement, task and topic reach this point; any other type has
                    // already returned without a veto, so the client runs its own new-sub-item
                    // command.
                    VcsProject.UIUpdater.DisplayItemEditor(newItem);
                    throw new com.elrevia.starteam.gui.model.action.VetoOperationException(string.Empty, false);
                }
            }
        }


        /// <summary>
        /// Called after an items operation is performed; refreshes the items pane and separates command output.
        /// </summary>
        /// <param name="ev"></param>
        public void postHook(com.elrevia.starteam.gui.model.action.PostItemsOpEvent ev)
        {
            string operation = ev.getOperation().getID();
            try
            {
                // A scope change refreshes the toolbar's all-descendants button. An error here is
                // shown to the user rather than thrown, so the rest of postHook still runs.
                if (operation == "starteam.itemlist.changescope")
                {
                    UI.Controls.ItemListTBControl.getInstance().getToolBar().UpdateAllDescendantsButton();
                }
            }
            catch (System.Exception e)
            {
                StarTeamUtils.showErrorMessage(e);
            }

            // Get an item (which is used to determine if it's a file)

            com.quavavio.starteam.Items items = ev.getSuccess();
            // The sample item comes from the first non-empty list, in the order success, failed,
            // skipped; it stays null when all three are null or empty.
            if (items == null || items.size() == 0)
                items = ev.getFailed();
            if (items == null || items.size() == 0)
                items = ev.getSkipped();
            com.quavavio.starteam.Item item = null;
            if (items != null && items.size() > 0)
                item = items.getAt(0);

            // AttributeTree interface could change based on Go To Folder or new scoping settings,
            //    so update the tree each time an item operation is performed.
            if (UI.Controls.ItemListTBControl.getInstance() != null
                    && item != null)
            {
                // The items pane is refreshed only when the toolbar control exists and the
                // operation touched at least one item.
                UI.Controls.ItemListTBControl.getInstance().ItemListControl.UpdateItemsPane();
            }

            UIUpdater updater = VcsProject.UIUpdater;

            // Add empty line to the messages if we did not show the Message Window before any of the commands.
            // This blank line will separate output of the different commands
            if (StarTeamUtils.UsingMessageWindow() == false)
            {
                // When the message window is not in use, a changed counter means messages were
                // written since preHook. For example, 5 before and 7 now adds one empty message as
                // a separator; 5 and 5 adds nothing.
                if (m_startMessageCounter != updater.GetMessageCounter())
                    updater.AddMessage(string.Empty, string.Empty);
            }
        }


        /// <summary>
        /// This method is called by STDK after one of the StarTeam operations has been performed.
        /// </summary>
        public void postSubHook(com.elrevia.starteam.gui.model.action.PostItemsOpEvent ev)
        {
            string operation = ev.getOperation().getID();

            // Get skipped, failed, and successful files
            com.quavavio.starteam.Items skipped = ev.getSkipped();
            com.quavavio.starteam.Items failed = ev.getFailed();
            com.quavavio.starteam.Items success = ev.getSuccess();
            com.quavavio.starteam.File file = null;
            string fullName = null;
            string message = null;
            UIUpdater messageServer = VcsProject.UIUpdater;
            // The updater returned here is passed back to UseMessageWindow in the finally block,
            // so the two calls stay paired even when reporting throws.
            UIUpdater updater = StarTeamUtils.UseMessageWindow(messageServer);
            try
            {
                // For add, each skipped file gets a warning, each failed file an error and each
                // added file an info message. The file, fullName and message variables are reused
                // across all the loops.
                if (operation == "starteam.file.add")
                {
                    if (skipped != null)
                    {
                        for (int i = 0; i < skipped.size(); i++)
                        {
                            file = (com.quavavio.starteam.File)skipped.getAt(i);
                            fullName = file.getFullName();
                            message = string.Format(
                                          Res.getString(ResIDs.STARTEAMOPERATIONS_ADD_FILE_SKIPPED),
                                          fullName);
                            StarTeamUtils.showWarningMessage(fullName, message);
                        }
                    }
                    if (failed != null)
                    {
                        for (int i = 0; i < failed.size(); i++)
                        {
                            file = (com.quavavio.starteam.File)failed.getAt(i);
                            fullName = file.getFullName();
                            message = string.Format(
                                          Res.getString(ResIDs.STARTEAMOPERATIONS_FAILED_TO_ADD_FILE),
                                          fullName);
                            StarTeamUtils.showErrorMessage(fullName, message);
                        }
                    }
                    if (success != null)
                    {
                        for (int i = 0; i < success.size(); i++)
                        {
                            file = (com.quavavio.starteam.File)success.getAt(i);
                            fullName = file.getFullName();
                            message = string.Format(
                                          Res.getString(ResIDs.STARTEAMOPERATIONS_ADDED_FILE),
                                          fullName);

                            // An added file is reported to the IDE as a changed working file only
                            // when its status is not WORKING_FOLDER_CURRENT.
                            if (FileMethods.getStatus(file) !=
                                    FileMethods.StatusStyle.WORKING_FOLDER_CURRENT)
                            {
                                VcsProject.UIUpdater.WorkingFileChanged(file);
                            }

                            StarTeamUtils.showMessage(fullName, message);
                        }
                    }
                }
                else if (operation == "starteam.file.checkin")
                {
                    if (skipped != null)
                    {
                        for (int i = 0; i < skipped.size(); i++)
                        {
                            file = (com.quavavio.starteam.File)skipped.getAt(i);
                            // A skipped file whose working copy is current gives no warning; only
                            // other skipped files are reported.
                            if (FileMethods.getStatus(file) !=
                                    FileMethods.StatusStyle.WORKING_FOLDER_CURRENT)
                            {
                                fullName = file.getFullName();
                                message = string.Format(
                                              Res.getString(ResIDs.STARTEAMOPERATIONS_CHECK_IN_WAS_SKIPPED),
                                              fullName);
                                StarTeamUtils.showWarningMessage(fullName, message);
                            }
                        }
                    }
                    if (failed != null)
                    {
                        for (int i = 0; i < failed.size(); i++)
                        {
                            file = (com.quavavio.starteam.File)failed.getAt(i);
                            fullName = file.getFullName();
                            message = string.Format(
                                          Res.getString(ResIDs.STARTEAMOPERATIONS_CHECK_IN_FILE_FAILED),
                                          fullName);
                            StarTeamUtils.showErrorMessage(fullName, message);
                        }
                    }
                    if (success != null)
                    {
                        for (int i = 0; i < success.size(); i++)
                        {
                            file = (com.quavavio.starteam.File)success.getAt(i);
                            fullName = file.getFullName();

                            // Show message: "Checked in version <version> of <file name>."
                            message = string.Format(
                                          Res.getString(ResIDs.STARTEAMOPERATIONS_CHECKED_IN_VERSION),
                                          file.getViewVersion().ToString(),
                                          fullName);

                            // As with add, the IDE is told about a working-file change only when
                            // the status is not WORKING_FOLDER_CURRENT.
                            if (FileMethods.getStatus(file) !=
                                    FileMethods.StatusStyle.WORKING_FOLDER_CURRENT)
                            {
                                VcsProject.UIUpdater.WorkingFileChanged(file);
                            }

                            StarTeamUtils.showMessage(fullName, message);
                        }
                    }
                }
                else if (operation == "starteam.file.checkout" ||
                         operation == "starteam.history.checkout" ||
                         operation == "starteam.file.checkoutall")
                {
                    if (skipped != null)
                    {
                        for (int i = 0; i < skipped.size(); i++)
                        {
                            file = (com.quavavio.starteam.File)skipped.getAt(i);
                            fullName = file.getFullName();
                            message = string.Format(
                                          Res.getString(ResIDs.STARTEAMOPERATIONS_CHECK_OUT_FILE_SKIPPED),
                                          fullName);
                            StarTeamUtils.showWarningMessage(fullName, message);
                        }
                    }
                    if (failed != null)
                    {
                        for (int i = 0; i < failed.size(); i++)
                        {
                            file = (com.quavavio.starteam.File)failed.getAt(i);
                            fullName = file.getFullName();
                            message = string.Format(
                                          Res.getString(
                                              ResIDs.STARTEAMOPERATIONS_CHECK_OUT_FILE_FAILED),
                                          fullName);
                            StarTeamUtils.showErrorMessage(fullName, message);
                        }
                    }
                    if (success != null)
                    {
                        for (int i = 0; i < success.size(); i++)
                        {
                            file = (com.quavavio.starteam.File)success.getAt(i);
                            fullName = file.getFullName();
                            // The version in the message comes from FileMethods' last known
                            // version on disk, not from the view.
                            int lastKnownVersion = FileMethods.GetLastKnownVersionOnDisk(file);
                            message = string.Format(
                                          Res.getString(
                                              ResIDs.STARTEAMOPERATIONS_CHECKED_OUT_VERSION_OF_FILE),
                                          lastKnownVersion, fullName);

                            // Unlike add and check-in, every successful checkout is reported as a
                            // working-file change, with no status test.
                            VcsProject.UIUpdater.WorkingFileChanged(file);

                            StarTeamUtils.showMessage(fullName, message);
                        }
                    }
                }
                else if (operation == "starteam.item.lock" || operation == "starteam.item.delete")
                {
                    // This one flag chooses between the lock and delete resource strings in all
                    // three loops below.
                    bool isLock = (operation == "starteam.item.lock");

                    // Show messages for skipped operations
                    if (skipped != null)
                    {
                        for (int i = 0; i < skipped.size(); i++)
                        {
                            string description = StarTeamUtils.getItemDescription(skipped.getAt(i));
                            string format;
                            if (isLock)
                                format = ResIDs.STARTEAMOPERATIONS_LOCK_UNLOCK_SKIPPED;
                            else
                                format = ResIDs.STARTEAMOPERATIONS_DELETE_SKIPPED;

                            message = string.Format(Res.getString(format), description);
                            // File items use the overload that also takes the description; other
                            // items get the message alone.
                            if (skipped.getAt(i) is com.quavavio.starteam.File)
                                StarTeamUtils.showWarningMessage(description, message);
                            else
                                StarTeamUtils.showWarningMessage(message);
                        }
                    }

                    // Show messages for failed operations
                    if (failed != null)
                    {
                        for (int i = 0; i < failed.size(); i++)
                        {
                            string description = StarTeamUtils.getItemDescription(failed.getAt(i));
                            string format;
                            if (isLock)
                                format = ResIDs.STARTEAMOPERATIONS_LOCK_UNLOCK_FAILED;
                            else
                                format = ResIDs.STARTEAMOPERATIONS_DELETE_FAILED;

                            message = string.Format(Res.getString(format), description);
                            // The same split as for skipped items: files use the description
                            // overload, other items the message alone.
                            if (failed.getAt(i) is com.quavavio.starteam.File)
                                StarTeamUtils.showErrorMessage(description, message);
                            else
                                StarTeamUtils.showErrorMessage(message);
                        }
                    }

                    // Show messages for successful operations
                    if (success != null)
                    {
                        for (int i = 0; i < success.size(); i++)
                        {
                            string description = StarTeamUtils.getItemDescription(success.getAt(i));
                            string format;
                            if (isLock)
                                format = ResIDs.STARTEAMOPERATIONS_LOCK_UNLOCK;
                            else
                                format = ResIDs.STARTEAMOPERATIONS_DELETED;

                            message = string.Format(Res.getString(format), description);
                            // Successful items follow the same file or non-file split as the
                            // skipped and failed loops.
                            if (success.getAt(i) is com.quavavio.starteam.File)
                                StarTeamUtils.showMessage(description, message);
                            else
                                StarTeamUtils.showMessage(message);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception while reporting is shown as an error and not passed back to the
                // client.
                StarTeamUtils.showErrorMessage(e);
            }
            finally
            {
                // Runs on both normal and exceptional exit, handing back the updater from the
                // opening UseMessageWindow call.
                StarTeamUtils.UseMessageWindow(updater);
            }
        }
    }
}
