/*
 * Declares the callbacks that the StarTeam integration uses to report messages, warnings and
 * errors to the host. Through them it also asks about files and projects, opens item editors and
 * files, and reads or removes a project's queued file events. The interface holds no behaviour of
 * its own.
 */
using System;

namespace Elrevia.StarTeam.IDE {

    public interface UIUpdater {

        void WorkingFileChanged(com.quavavio.starteam.File file);
        void AddMessage(String fileName, String messageStr);
        void AddWarning(String fileName, String messageStr);
        void AddError(String fileName, String messageStr);
        void EndOperation(String operationName);
        Boolean IsProjectFile(String fileName);
        Boolean IsGroupFile(String fileName);
        String GetLastError();
        VcsProject GetVcsProjectForFile(String fileName);
        Boolean SaveFiles();
        void DisplayItemEditor(com.quavavio.starteam.Item item);
        Boolean IsItemBeingEdited(com.quavavio.starteam.Item item);
        int GetMessageCounter();
        void MarkProjectAsDirty(VcsProject vcsProject);
        Elrevia.StarTeam.IDE.RefactorSupport.FileEvent [] GetFileEvents(VcsProject vcsProject);       
        void RemoveFileEvent(Elrevia.StarTeam.IDE.RefactorSupport.FileEvent fileEvent, VcsProject vcsProject);
        String FindRootWorkingPath(VcsProject vcsProject);
        void OpenFile(String fileName);
        void CloseMessageWindow();
    }

}
