namespace Elrevia.Vcl
{
    /// <summary>
    /// The state of an aggregate value in a data packet (DSIntf unit): not computed yet, valid,
    /// or invalid.
    /// </summary>
    public enum AGGSTATE
    {
        aggSTATEUNDEF,
        aggSTATEOK,
        aggSTATEBLANK,
        aggSTATEERROR,
    }
}
