namespace Elrevia.Vcl
{
    /// <summary>A procedure registered in DBTables.BDEInitProcs, called with each session that starts the engine.</summary>
    public delegate void TBDEInitProc(TSession Session);
}
