using System;

namespace Elrevia.Vcl
{
  public partial class TBatchMove
  {
    /// <summary>
    /// Counts start at zero and the table names start empty rather than null.
    /// </summary>
    protected internal bool Disposed_;
    internal TBDEDataSet FSource;
    internal TTable FDestination;
    internal TBatchMode FMode;
    internal TStrings FMappings;
    internal int FRecordCount;
    internal int FMovedCount;
    internal int FProblemCount;
    internal int FKeyViolCount;
    internal int FChangedCount;
    internal int FCommitCount;
    internal string FProblemTableName = "";
    internal string FKeyViolTableName = "";
    internal string FChangedTableName = "";
    internal bool FAbortOnProblem;
    internal bool FAbortOnKeyViol;
    internal bool FTransliterate;
  }
}
