/*
 * Caches a view of one project's pending rename and delete events. CalculateRefactorGroups reads
 * the event list, maps renamed working paths back to their original paths and records deleted
 * paths. It also clusters events that touch a common path into groups sorted by timestamp. Most
 * queries call ResetIfNeeded first, so the cache is rebuilt lazily after RemoveEvent or
 * ResetOnNextReference sets m_needsReset. Removing an event also copies or deletes the matching
 * sync record in the status manager chosen for the project. Failed events and their messages are
 * kept apart and survive rebuilds until ResetFailedEvents clears them.
 */
using System;
using System.Collections;
using System.IO;

namespace Elrevia.StarTeam.IDE.RefactorSupport
{
	using com.quavavio.starteam;
	public class EventClosure
	{   
        /// <summary>
        /// Shared by all instances and passed as the case flag to every status-manager call in this
        /// class.
        /// </summary>
        private static bool m_caseSensitive = false;

        public EventClosure(VcsProject vcsProject)
        {
            m_vcsProject = vcsProject;
        }

        /// <summary>
        /// m_needsReset starts true, so the first query builds the cache; later rebuilds happen
        /// only after something sets the flag again.
        /// </summary>
        public void ResetIfNeeded()
        {
            if(m_needsReset)
            {
                CalculateRefactorGroups();
            }
        }

        public void ResetFailedEvents()
        {            
            m_failedEvents.Clear();
        }

        /// <summary>
        /// True when the path is the source, target or deleted path of any event in any group, not
        /// only a group's final path.
        /// </summary>
        public bool IsVCSBlockedByPendingRefactors(System.String path)
        {
            ResetIfNeeded();
            return(m_anyPathToRefactorEventGroup[path] != null) ;
        }

        public bool IsInDeleteList(System.String path)
        {
            ResetIfNeeded();
            // The list holds original paths: after Rename A→B and then Delete B it holds A, so
            // IsInDeleteList(B) is false.
            return m_deletedStPaths.Contains(path);
        }



        //assume we know that path is not in a delete event already
        public System.String GetPreRefactoredPath(System.String workingPath)
        {
            ResetIfNeeded();

            // Follows rename chains: after Rename A→B and Rename B→C the map holds C→A, so C
            // yields A; a path never renamed maps to itself.
            System.String stPath = (System.String) m_workingPathToStPathMap[workingPath];
            if (stPath == null)
            {
                stPath = workingPath;
            }

            // Deleted files yield null unless SetReturnDeletedFile(true) has been called.
            if (m_returnDeletedFile == false && m_deletedStPaths.Contains(stPath))
            {
                return null;
            }
            return stPath;
        }

        /// <summary>
        /// When true, GetPreRefactoredPath returns a path even if it is in the delete list.
        /// </summary>
        private bool m_returnDeletedFile = false;

        public void SetReturnDeletedFile(bool returnDeletedFileArg)
        {
            m_returnDeletedFile = returnDeletedFileArg;
        }

        public void CalculateRefactorGroups()
        {            
            m_needsReset = false;                  
            FileEvent[] fileEvents = VcsProject.UIUpdater.GetFileEvents(m_vcsProject);    
            if (fileEvents.Length == m_prevNumFileEvents && fileEvents[fileEvents.Length-1].Key.Equals(m_prevLastFileEventKey))
            {
                return;
            }


            if (fileEvents.Length > 0)
            {
                // Remembered so the next build can compare its last key against this one.
                m_prevLastFileEventKey = fileEvents[fileEvents.Length-1].Key;
            }
            else
            {
                m_prevLastFileEventKey = System.String.Empty;
            }

            ArrayList refactorGroups = new ArrayList();
            Hashtable pathToGroupMap = new Hashtable();
            // All derived maps are rebuilt from scratch from the full event list on each pass.
            m_workingPathToStPathMap.Clear();
            m_deletedStPaths.Clear();
            m_anyPathToRefactorEventGroup.Clear();           
            
            for (int ix = 0; ix < fileEvents.Length; ix++)
            {                
                FileEvent fileEvent = fileEvents[ix];                
                System.String deletePath = null;
                System.String fromPath = null;
                System.String toPath = null;
                
                
                
                if (fileEvent is RenameEvent)
                {                    
                    RenameEvent renameEvent = (RenameEvent) fileEvent;
                    toPath = renameEvent.ToPath;
                    fromPath = renameEvent.FromPath;
                    // A source already in the map is itself an earlier rename target; its entry is
                    // moved to the new target so the map stays keyed by the newest working path.
                    System.String stPath = (System.String) m_workingPathToStPathMap[fromPath];
                    if (stPath != null)
                    {
                        m_workingPathToStPathMap.Remove(fromPath);
                    }
                    else
                    {
                        stPath = fromPath;
                        // A rename whose source is neither an earlier rename target nor under
                        // version control is removed from the stored events and takes no part in
                        // any group.
                        if(!m_vcsProject.IsVcsControlled(stPath))
                        {
                            VcsProject.UIUpdater.RemoveFileEvent(fileEvent, m_vcsProject);
                            continue;
                        }                        
                    }
                    m_workingPathToStPathMap[toPath] = stPath;
                    // Renaming something onto a path takes that path out of the delete list.
                    if (m_deletedStPaths.Contains(toPath))
                    {
                        m_deletedStPaths.Remove(toPath);
                    }
                }
                else if (fileEvent is DeleteEvent)
                {
                    DeleteEvent delete = (DeleteEvent) fileEvent;
                    deletePath = delete.Path;
                    // A delete of the path just renamed away, directly after that rename, is
                    // redundant and is removed from the stored events; only the preceding entry of
                    // the list as read is checked.
                    if (ix > 0 && fileEvents[ix-1] is RenameEvent)
                    {   
                        RenameEvent oldRename = (RenameEvent)fileEvents[ix-1];
                        System.String renamePath = oldRename.FromPath;
                        if (System.Object.Equals(deletePath, renamePath))
                        {
                            VcsProject.UIUpdater.RemoveFileEvent(fileEvent, m_vcsProject);
                            continue;
                        }
                    }
                    System.String stPath = (System.String) m_workingPathToStPathMap[deletePath];
                    if (stPath == null)
                    {
                        stPath = deletePath;
                    }
                    // Stored as the original path, resolved through any rename chain recorded so
                    // far.
                    m_deletedStPaths.Add(stPath);
                }

                // A delete is grouped by its path, a rename by its source; a rename whose source
                // is new can still join the group already holding its target.
                System.String key = (deletePath != null) ? deletePath : fromPath;      
          
                System.Object valueO = pathToGroupMap[key];
                if (valueO == null && toPath != null)
                {
                    valueO = pathToGroupMap[toPath];
                }
                ArrayList arrayList2;
                if (valueO == null)
                {
                    arrayList2 = new ArrayList(1);
                    refactorGroups.Add(arrayList2);
                    // Only a newly created group is registered under the key here.
                    pathToGroupMap[key] = arrayList2;
                }
                else
                {
                    arrayList2 = (ArrayList) valueO;
                }
                arrayList2.Add(fileEvent);
                // A rename target already owned by another group merges that group into this one,
                // moving its events and repointing all their paths. Example: Rename A→B, Delete C,
                // Rename A→C ends as one group of three events.
                if (toPath != null)
                {
                    valueO = pathToGroupMap[toPath];
                    if (valueO != null && (ArrayList)valueO != arrayList2)
                    {
                        ArrayList arrayList3 = (ArrayList)valueO;
                        refactorGroups.Remove(arrayList3);
                        for (int jx = 0; jx < arrayList3.Count; jx++)
                        {
                            FileEvent value = (FileEvent) arrayList3[jx];
                            arrayList2.Add(value);
                            if (value is DeleteEvent)
                            {
                                DeleteEvent delete = (DeleteEvent) value;                                
                                pathToGroupMap[delete.Path] = arrayList2;
                            }
                            else
                            {
                                RenameEvent rename = (RenameEvent) value;                                
                                pathToGroupMap[rename.FromPath] = arrayList2;
                                pathToGroupMap[rename.ToPath] = arrayList2;
                            }
                        }
                    }
                    pathToGroupMap[toPath] = arrayList2;
                }
            }

            // The second pass turns each surviving group into a timestamp-sorted array and indexes
            // it three ways.
            m_refactorEventKeys = new FileEvent[refactorGroups.Count];
            m_eventToRefactorEventGroup = new Hashtable(refactorGroups.Count);
            m_pathToRefactorEventGroup = new Hashtable(refactorGroups.Count);
            
            m_anyPathToRefactorEventGroup.Clear();

            for (int ix = 0; ix < refactorGroups.Count; ix++)
            {
                ArrayList refactorGroupList = (ArrayList) refactorGroups[ix];
                FileEvent[] refactorGroup = (FileEvent[]) refactorGroupList.ToArray(typeof(FileEvent));
                if (refactorGroup.Length > 1)
                {
                    // Sorting uses FileEvent.CompareTo, so events end up in creation order, oldest
                    // first.
                    System.Array.Sort(refactorGroup);
                }
                
                // Despite its name, first holds the newest event, which serves as the group's key
                // and display event.
                FileEvent first = refactorGroup[refactorGroup.Length-1];
                m_eventToRefactorEventGroup[first] = refactorGroup;
                m_refactorEventKeys[ix] = first;

                // Every source, target and deleted path of each member points at the group;
                // IsVCSBlockedByPendingRefactors and GetRefactorGroupWithMemberPath consult this
                // table.
                for (int jx = 0; jx < refactorGroup.Length; jx++)
                {
                    FileEvent fileEvent = refactorGroup[jx];
              
                    if (fileEvent is RenameEvent)
                    {
                        RenameEvent rename = (RenameEvent) fileEvent;
                        m_anyPathToRefactorEventGroup[rename.FromPath] = refactorGroup;
                        m_anyPathToRefactorEventGroup[rename.ToPath] = refactorGroup;
                    }
                    else
                    {
                        DeleteEvent delete = (DeleteEvent) fileEvent;
                        m_anyPathToRefactorEventGroup[delete.Path] = refactorGroup;
                    }
                }
             
                // Only the newest event's final path (its target, or the deleted path) indexes
                // m_pathToRefactorEventGroup. Example: for A→B then B→C the group is found there
                // under C but not under A or B.
                if (first is RenameEvent)
                {
                    RenameEvent rename = (RenameEvent) first;
                    m_pathToRefactorEventGroup[rename.ToPath] = refactorGroup;
                }
                else
                {
                    DeleteEvent delete = (DeleteEvent) first;
                    m_pathToRefactorEventGroup[delete.Path] = refactorGroup;
                }
            }
        }
        
        public void AddFailedEvent(FileEvent fileEvent, System.String msg)
        {
            // Overwrites any earlier message for the same event; cache rebuilds leave this table
            // untouched.
            m_failedEvents[fileEvent] = msg;
        }

        public FileEvent[]  GetPendingRefactorOperations()
        {
            ResetIfNeeded();
            // One entry per group, each the group's newest event; the array is replaced on every
            // rebuild.
            return m_refactorEventKeys;
        }

        public System.String GetFailedMessage(FileEvent fileEvent)
        {
            return (System.String) m_failedEvents[fileEvent];  
        }

        public bool IsFailedEvent(FileEvent fileEvent)
        {
            return (m_failedEvents[fileEvent] != null);
        }

        public FileEvent[] GetRefactorGroup(FileEvent fileEvent)
        {   
            // Keyed by a group's newest event and read without calling ResetIfNeeded, so it
            // answers from the cache as last built.
            return (FileEvent[]) m_eventToRefactorEventGroup[fileEvent];
        }

        public ArrayList GetAllRefactorGroups()
        {
            ResetIfNeeded();
      
            System.Collections.ICollection objectsI = m_eventToRefactorEventGroup.Values;
            // A new list of the groups' arrays, in the hash table's own order rather than any
            // sorted order.
            return new ArrayList(objectsI);
        }
      
        public FileEvent[] GetRefactorGroup(System.String path)
        {
            ResetIfNeeded();

            return (FileEvent[]) m_pathToRefactorEventGroup[path];
        }

        public FileEvent[] GetRefactorGroupWithMemberPath(System.String path)
        {
            ResetIfNeeded();
            return (FileEvent[]) m_anyPathToRefactorEventGroup[path];
        }

        /// <summary>
        /// Removes every member of the group keyed by this newest event; an event that is not a
        /// group key is ignored.
        /// </summary>
        public void DeleteEventGroup(FileEvent keyFileEvent)
        {
            FileEvent[] refactorGroup = GetRefactorGroup(keyFileEvent);
            if (refactorGroup == null)
            {
                return;
            }

            for (int ix = 0; ix < refactorGroup.Length; ix++)
            {
                RemoveEvent(refactorGroup[ix]);
            }
        }

        public void ResetOnNextReference()
        {
            m_needsReset = true;
        }

        /// <summary>
        /// Each removal drops the event from the stored list and updates sync records, then flags
        /// the cache for rebuild.
        /// </summary>
        public void RemoveEvent(FileEvent fileEvent)
        {
            if (fileEvent is RenameEvent)
            {
                RemoveRenameEvent((RenameEvent) fileEvent);
            }
            else
            {
                RemoveDeleteEvent((DeleteEvent) fileEvent);
            }
            m_needsReset = true;
        }

        /// <summary>
        /// Drops the stored event and carries its sync record to the new path without flagging a
        /// rebuild; Utils.HandleRefactoring flags it itself afterwards.
        /// </summary>
        public void RemoveRenameEvent(RenameEvent renameEvent)
        {
            VcsProject.UIUpdater.RemoveFileEvent(renameEvent, m_vcsProject);
            MoveSyncRecord(renameEvent.FromPath, renameEvent.ToPath);
        }

        /// <summary>
        /// Drops the stored event and the sync record for its path, again leaving the rebuild flag
        /// as it is.
        /// </summary>
        public void RemoveDeleteEvent(DeleteEvent deleteEvent)
        {
            VcsProject.UIUpdater.RemoveFileEvent(deleteEvent, m_vcsProject);
            DeleteSyncRecord(deleteEvent.Path);
        }

        /// <summary>
        /// Copies the sync record from the old path to the new one; when the old path has none,
        /// nothing is written.
        /// </summary>
        public void MoveSyncRecord(System.String fromPath, System.String toPath)
        {
            FileBasedStatusManager statusManager = GetStatusManager(m_vcsProject);
            FileSyncInfo syncInfo = statusManager.getFileSyncInfo(new java.io.File(fromPath), m_caseSensitive);
            if(syncInfo != null)
            {
                statusManager.setFileSyncInfo(new java.io.File(toPath), syncInfo, m_caseSensitive);
            }
        }

        public void DeleteSyncRecord(System.String workingPath)
        {
            FileBasedStatusManager statusManager = GetStatusManager(m_vcsProject);
            statusManager.deleteFileSyncInfo(new java.io.File(workingPath), m_caseSensitive);
        }

        /// <summary>
        /// A file counts as current only when it matches its sync record by both the timestamp and
        /// the MD5 check.
        /// </summary>
        public bool IsCurrent(System.String workingPath)
        {   
            java.io.File file = new java.io.File(workingPath);
            FileBasedStatusManager statusManager = GetStatusManager(m_vcsProject);
            FileSyncInfo syncInfo = statusManager.getFileSyncInfo(file, m_caseSensitive);
            return (com.quavavio.starteam.File.isInSyncByTime(file, syncInfo) && com.quavavio.starteam.File.isInSyncByMD5(file, syncInfo));
        }

        public FileSyncInfo GetFileSyncInfo(System.String workingPath)
        {   
            FileBasedStatusManager statusManager = GetStatusManager(m_vcsProject);            
            return statusManager.getFileSyncInfo(new java.io.File(workingPath), m_caseSensitive);
        }

        /// <summary>
        /// Projects that use their parent defer to the parent's status manager; otherwise the
        /// association setting picks the central or the per-folder manager.
        /// </summary>
        private static FileBasedStatusManager GetStatusManager(VcsProject vcsProject)
        {
            if(vcsProject.UsesParent)
            {
                return GetStatusManager(VcsProject.ParentProject);
            }
            Boolean isCentral = vcsProject.Association.isCentralStatus();
            if(isCentral)
            {
                return StatusMethod.getCentralStatusManager();
            }
            return StatusMethod.getPerFolderStatusManager();
        }


        /// <summary>
        /// Scans all projects and returns the first associated one with a pending event touching
        /// the path, or null; each check may rebuild that project's cache.
        /// </summary>
        public static VcsProject GetVcsProjectForFile(System.String filePath)
        {
            ArrayList allProjects = VcsProject.GetProjects();
            for (int ix = 0; ix < allProjects.Count; ix++)
            {                
                VcsProject vcsProject = (VcsProject) allProjects[ix];
                
                if (vcsProject.isAssociated() && vcsProject.EventClosure.IsVCSBlockedByPendingRefactors(filePath))
                {
                    return vcsProject;
                }
            }
            return null;
        }

        /// <summary>
        /// Key of the last event seen in the previous build.
        /// </summary>
        private System.String m_prevLastFileEventKey;
        private VcsProject m_vcsProject;
        /// <summary>
        /// Newest event of each group, in the order the groups were collected.
        /// </summary>
        private FileEvent[] m_refactorEventKeys;
        private Hashtable m_eventToRefactorEventGroup;
        /// <summary>
        /// Group lookup by the final path of each group's newest event.
        /// </summary>
        private Hashtable m_pathToRefactorEventGroup;
        private bool m_needsReset = true;
        private int m_prevNumFileEvents = -1;
        /// <summary>
        /// Maps a failed event to its error message; filled by AddFailedEvent and emptied only by
        /// ResetFailedEvents.
        /// </summary>
        private Hashtable m_failedEvents = new Hashtable();
        private Hashtable m_anyPathToRefactorEventGroup = new Hashtable();
        /// <summary>
        /// Maps the current working path of a renamed file to its path before any pending rename.
        /// </summary>
        private Hashtable m_workingPathToStPathMap = new Hashtable();
        /// <summary>
        /// Original paths of files with a pending delete.
        /// </summary>
        private ArrayList m_deletedStPaths = new ArrayList();
	}
}
