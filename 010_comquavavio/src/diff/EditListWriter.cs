/*
 * Replays an EditList as calls to the abstract hooks a subclass supplies. start comes first. For
 * each edit it reports the unchanged run that comes before it, then one delete, insert or replace
 * call. A final unchanged run and finish close the sequence. Source and target positions are
 * 1-based cursors that move forward together through unchanged runs and separately past each edit.
 */
namespace com.quavavio.diff
{
  public abstract class EditListWriter
  {
    public abstract void start();
    public abstract void unchangedLines(int sourceStart, int targetStart, int length);
    public abstract void replaceLines(int sourceStart, int sourceLen, int targetStart, int targetLen);
    public abstract void insertLines(int sourceStart, int targetStart, int length);
    public abstract void deleteLines(int sourceStart, int targetStart, int length);
    public abstract void finish();

    
    public virtual void write(EditList list, int sourceLen, int destLen)
    {
      int sourceIndex = 1;
      
      int targetIndex = 1;
      Edit change = null;
      Edit[] changes;
      
      this.start();
      changes = list.getChanges();
      for (int i = 0; i < changes.Length; ++i)
      {
        change = changes[i];
        int startOfSource = 0;
        int startOfTarget = 0;
        int action = change.getAction();
        switch (action)
        {
          case Edit.DELETE: 
            startOfSource = change.startSource();
            startOfTarget = 0;
            break;
          
          case Edit.INSERT: 
            startOfSource = 0;
            startOfTarget = change.startTarget();
            break;
          
          case Edit.REPLACE: 
            startOfSource = change.startSource();
            startOfTarget = change.startTarget();
            break;
          
          default: 
            string message = "EditListWriter.write(), action=" + change.getAction();
            // Any other action code, UNCHANGED included, goes to Assert.internalError with the
            // code in the message.
            quavavio.util.Assert.internalError(message);
            break;
        
        }
        int unchangeLength = 0;
        int unchangedFromSource = sourceIndex;
        int unchangedFromTarget = targetIndex;
        // Stops when either cursor reaches its stop line. For example, with both cursors at 1 and
        // a delete starting at source 4, the run is 3 lines and both cursors end at 4.
        while (sourceIndex != startOfSource && targetIndex != startOfTarget)
        {
          ++sourceIndex;
          ++targetIndex;
          ++unchangeLength;
        }

        // This call is made even when the run is empty, so subclasses can receive a length of 0.
        this.unchangedLines(unchangedFromSource, unchangedFromTarget, unchangeLength);
        action = change.getAction();
        switch (action)
        {
          case Edit.DELETE: 
            // Lengths come from the inclusive-bound counts in Edit. Only the cursor for the
            // changed side moves past the edit.
            this.deleteLines(sourceIndex, targetIndex, change.getSourceChanges());
            sourceIndex += change.getSourceChanges();
            break;
          
          case Edit.INSERT: 
            this.insertLines(sourceIndex, targetIndex, change.getTargetChanges());
            targetIndex += change.getTargetChanges();
            break;
          
          case Edit.REPLACE: 
            this.replaceLines(sourceIndex, change.getSourceChanges(), targetIndex, change.getTargetChanges());
            sourceIndex += change.getSourceChanges();
            targetIndex += change.getTargetChanges();
            break;
          
          default: 
            string message = "EditListWriter.write(), action2=" + change.getAction();
            quavavio.util.Assert.internalError(message);
            break;
        }
      }

      // NOTE: we append the remainder of the source file starting at relative line 'sourceIndex' to the
      // end of the source file (sourceLen). We don't use destLen even though there could be hidden
      // lines at the end of the dest file.
      this.unchangedLines(sourceIndex, targetIndex, sourceLen - sourceIndex + 1);
      // finish follows the trailing run, which spans the source from the cursor through sourceLen.
      // For example, with sourceLen 10 and the cursor at 8, the run is 3 lines.
      this.finish();
      return ;
    }
  }
}
