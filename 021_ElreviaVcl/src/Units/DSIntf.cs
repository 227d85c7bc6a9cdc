namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The DSIntf unit: the data packet interface types (AGGSTATE, AGGVALUE).
    /// </summary>
    public sealed class DSIntf
    {
    }
}
