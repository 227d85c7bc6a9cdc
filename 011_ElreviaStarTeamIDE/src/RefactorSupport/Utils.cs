/*
 * Replays pending rename and delete events against the repository. The public entry points either
 * process every group of a project or, for one working path, ask the user before processing the
 * group that path belongs to. The single-path entry flags the project's EventClosure for rebuild
 * afterwards; the project-wide one does so only when every group succeeds. HandleRefactoring walks
 * a group oldest event first, removing files or moving and renaming them in the repository, and
 * after each success drops the stored event and adjusts sync records. The first failure stops the
 * walk and makes the handlers here return false.
 */
using System;
using System.Collections;
using System.IO;
using Elrevia.StarTeam.IDE.Utils;
using RefactorRes = Elrevia.StarTeam.IDE.RefactorSupport.Res;
using RefactorResIDs = Elrevia.StarTeam.IDE.RefactorSupport.ResIDs;

namespace Elrevia.StarTeam.IDE.RefactorSupport
{
	using com.quavavio.starteam;
	public class Utils
	{
        /*checking for a pending refactor operaiton is done with the path
        * istead of the FileEvent object for now since the FileEvent object
        * does not have a 1-1 relation with the  STE objects.  And is not
        * messy to do since though we have 2 file events for every single rename just store the 
        * new pathas the key
        */
        public static bool IsVCSBlockedByPendingRefactors(System.String path, VcsProject vcsProject)
        {
            return vcsProject.EventClosure.IsVCSBlockedByPendingRefactors(path);
        }

        public static bool HandlePendingRefactors(VcsProject vcsProject)
        {
            EventClosure eventClosure = vcsProject.EventClosure;
            System.Collections.ArrayList refactorGroups = eventClosure.GetAllRefactorGroups();
            // Groups are processed in turn from a list taken once at the start; the first one that
            // fails or is refused stops the rest, and this method then returns without flagging a
            // rebuild.
            for (int ix = 0; ix < refactorGroups.Count; ix++)
            {
                FileEvent[] refactorGroup = (FileEvent[]) refactorGroups[ix];
                if (HandlePendingRefactors(refactorGroup, vcsProject) == false)
                {
                    //user cancelled operation
                    return false;
                }
            }
            eventClosure.ResetOnNextReference();
            return true;
        }        

        public static bool HandlePendingRefactors(System.String workingPath, VcsProject vcsProject)
        {
            EventClosure eventClosure = vcsProject.EventClosure;
            
            // A path that no pending event touches needs no handling and counts as success.
            if (!eventClosure.IsVCSBlockedByPendingRefactors(workingPath))
            {
                return true;
            }

            // Non-null only when workingPath is the final path of a group's newest event.
            FileEvent[] refactorGroup = eventClosure.GetRefactorGroup(workingPath);

            System.String message;
                        
            if (refactorGroup == null)
            {
                // Otherwise the path is an earlier source or target in some group, and the message
                // names the group's final path. Example: with A→B then B→C, asking for A gives a
                // message naming A and C.
                refactorGroup = eventClosure.GetRefactorGroupWithMemberPath(workingPath);
                FileEvent lastEvent = refactorGroup[refactorGroup.Length-1];                
                System.String destPath; 
                
                if (lastEvent is DeleteEvent)
                {
                    destPath = ((DeleteEvent)lastEvent).Path;
                }
                else
                {
                   destPath = ((RenameEvent)lastEvent).ToPath; 
                }
                
                object[] args = {workingPath, destPath};
                message =  System.String.Format(RefactorRes.getString(RefactorResIDs.UTILS_PENDING_RENAMES_DELETES), args);
            }
            else
            {
                object[] args = {workingPath};
                message = System.String.Format(RefactorRes.getString(RefactorResIDs.UTILS_PENDING_RENAMES_DELETES2), args);
            }


            
            // A refusal leaves every event in the group pending and returns false after telling
            // the user.
            if (!StarTeamUtils.showQuestionMessage(message, RefactorRes.getString(RefactorResIDs.UTILS_EXECUTION_PENDING)))
            {                    
                object[] args = {workingPath};
                StarTeamUtils.showMessage(System.String.Format(RefactorRes.getString(RefactorResIDs.UTILS_CANCELLED_BY_USER), args));
                return false;
            }

            
            // The cache is flagged for rebuild whether or not the group succeeded.
            bool result = HandlePendingRefactors(refactorGroup, vcsProject); 
            eventClosure.ResetOnNextReference();
            return result;
        }

        //  we handle everything on the server first, then on success
        //  we remove the file events
        private static bool HandlePendingRefactors(FileEvent[] refactorGroup, VcsProject vcsProject)
        {
            EventClosure eventClosure = vcsProject.EventClosure;
            // The newest event identifies the group and decides which message is shown.
            FileEvent displayedFileEvent = refactorGroup[refactorGroup.Length-1];
            // Failures from earlier runs are cleared, so the failed table reflects only this
            // attempt.
            eventClosure.ResetFailedEvents();
            return HandleRefactoring(displayedFileEvent, vcsProject);            
        }
        
        public static bool HandleRefactoring(FileEvent displayedEvent, VcsProject vcsProject)
        {   
            EventClosure eventClosure = vcsProject.EventClosure;      
            // Null if the cache was rebuilt since displayedEvent was taken; the group is then
            // looked up by the final path of that event.
            FileEvent[] refactorGroup = eventClosure.GetRefactorGroup(displayedEvent);
            if (refactorGroup == null)
            {
                DeleteEvent staleDelete = displayedEvent as DeleteEvent;
                RenameEvent staleRename = displayedEvent as RenameEvent;
                System.String finalPath = staleDelete != null ? staleDelete.Path : (staleRename != null ? staleRename.ToPath : null);
                refactorGroup = finalPath == null ? null : eventClosure.GetRefactorGroup(finalPath);
                if (refactorGroup == null)
                {
                    return false;
                }
            }
            
            // A group of several events is announced once, naming the newest event's deleted path
            // or rename target; an event of neither kind returns false before anything changes.
            if (refactorGroup.Length > 1)
            {
                System.String message = null;
                if (displayedEvent is DeleteEvent)
                {
                    DeleteEvent deleteEvent =(DeleteEvent)displayedEvent;                    
                    System.String stPath = deleteEvent.Path;
                    object[] args = {stPath};
                    message = System.String.Format(RefactorRes.getString(RefactorResIDs.UTILS_RELATED_TO_DELETING), args);
                }
                else  if (displayedEvent is RenameEvent)
                {
                    RenameEvent renameEvent =(RenameEvent)displayedEvent;                    
                    System.String stPath = renameEvent.ToPath;
                    object[] args = {stPath};
                    message = System.String.Format(RefactorRes.getString(RefactorResIDs.UTILS_RELATED_RENAMING), args);
                }
                else
                {
                    return false;
                }
                StarTeamUtils.showMessage(message);
            }

            FileEvent fileEvent = null;
            try
            {
                // Events run oldest first, so chained renames apply in sequence: after A→B
                // succeeds, the repository file is at B when B→C looks it up.
                for (int ix = 0; ix < refactorGroup.Length; ix++)
                {                
                    fileEvent = refactorGroup[ix];                
                    if (fileEvent is DeleteEvent)
                    {
                        DeleteEvent deleteEvent = (DeleteEvent) fileEvent;
                        System.String stPath = deleteEvent.Path;
                        object[] args = {stPath};                    
                        StarTeamUtils.showMessage(System.String.Format(RefactorRes.getString(RefactorResIDs.UTILS_REMOVING_FILE), args));
                        
                        // A missing repository file records the updater's last error against the
                        // event and stops the group; events already handled stay removed.
                        com.quavavio.starteam.File f = StarTeamUtils.getStFile(vcsProject, stPath, true, false);
                        if (f == null)
                        {
                            eventClosure.AddFailedEvent(fileEvent, VcsProject.UIUpdater.GetLastError());
                            return false;
                        }
                        // The parent folder is taken before removal so it can still be refreshed
                        // afterwards.
                        Folder folder = f.getParentFolder();
                        f.remove();
                        // The stored event is dropped only after the repository change has gone
                        // through.
                        eventClosure.RemoveDeleteEvent(deleteEvent);
                        StarTeamUtils.updateFolder(folder, false, true);                    
                    }
                    else if (fileEvent is RenameEvent)
                    {
                        RenameEvent renameEvent = (RenameEvent) fileEvent;
                        System.String fromStPath  = renameEvent.FromPath; 
                        System.String toStPath = renameEvent.ToPath;
                        com.quavavio.starteam.File f = RenameInRepository(fromStPath, toStPath, vcsProject);
                        if (f == null)
                        {
                            eventClosure.AddFailedEvent(fileEvent, VcsProject.UIUpdater.GetLastError());
                            return false;
                        }
                        // The sync record follows the file to its new path, then the file's status
                        // and its parent folder are refreshed.
                        eventClosure.RemoveRenameEvent(renameEvent);
                        FileMethods.getStatus(f);
                        f.refresh();
                        StarTeamUtils.updateFolder(f.getParentFolder(), false, true);                    
                    }
                    // Flagged after each event so later queries see the shrunken event list.
                    eventClosure.ResetOnNextReference();
                }
                if (refactorGroup.Length > 1)
                {
                    // A blank line closes the block of messages started for a multi-event group.
                    StarTeamUtils.showMessage("\n");
                }
            }
            catch (System.Exception e)
            {
                StarTeamUtils.showErrorMessage(e);
                // The failure is recorded against the event that was being processed when the
                // exception was thrown.
                eventClosure.AddFailedEvent(fileEvent, VcsProject.UIUpdater.GetLastError());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves and renames one repository file to match a pending rename, returning the file on
        /// success or null otherwise; exceptions are shown and turned into null.
        /// </summary>
        private static com.quavavio.starteam.File RenameInRepository(System.String fromPath, System.String toPath, VcsProject vcsProject)
        {
            System.String message;        
            try
            {
                // The source must exist in the repository; otherwise null is returned with nothing
                // reported here.
                com.quavavio.starteam.File f = StarTeamUtils.getStFile(vcsProject, fromPath, true, false);
                if(f == null)
                {
                    return null;
                }
                
                //check to make sure there's not a file in the destination path already, if so error out, and do not move
                com.quavavio.starteam.File destinationFile = StarTeamUtils.getStFile(vcsProject, toPath, false, false); //expected to return null with marshallNonExistentItem = false

                System.String fromDirPath = System.IO.Path.GetDirectoryName(fromPath);
                System.String toDirPath = System.IO.Path.GetDirectoryName(toPath); 
                // Directory names are compared as exact strings. Example: src/a.cs to src/b.cs is
                // a rename in place, while src/a.cs to lib/a.cs is a move with no rename.
                bool isInSameFolder = fromDirPath.Equals(toDirPath);
                                                                                        
                if (destinationFile != null)
                {
                    // Messages show just the new file name for an in-place rename, otherwise the
                    // full target path.
                    object[] args = {fromPath, isInSameFolder ? System.IO.Path.GetFileName(toPath) : toPath};                    
                    message = System.String.Format(RefactorRes.getString(RefactorResIDs.UTILS_RENAMING_FILE), args); // NOI18N
                    StarTeamUtils.showErrorMessage(message);
                    return null;
                }
                
                // The move happens before the rename, so setName acts on the file already in its
                // destination folder.
                if (!isInSameFolder)
                {      
                    Folder sourceFolder= f.getParentFolder();
                    Folder destinationFolder = StarTeamUtils.getStFolder(vcsProject, toDirPath, true, true);
                    f.move(destinationFolder);
                }
        
                System.String oldFileName = System.IO.Path.GetFileName(fromPath);
                System.String newFileName = System.IO.Path.GetFileName(toPath);
                // Name change and update are skipped when only the folder changed.
                if (!oldFileName.Equals(newFileName))
                {
                    f.setName(newFileName);
                    f.update();
                }       
                
                object[] args2 = {fromPath, isInSameFolder ? System.IO.Path.GetFileName(toPath) : toPath};                    
                message = System.String.Format(RefactorRes.getString(RefactorResIDs.UTILS_RENAMING_FILE_IN_REP), args2); 
                StarTeamUtils.showMessage(message);
                return f;
            }
            catch (System.Exception e)
            {
                StarTeamUtils.showErrorMessage(e);
                return null;
            }
        }       
    }
}
