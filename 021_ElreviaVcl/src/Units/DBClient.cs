namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The DBClient unit.
    /// </summary>
    public sealed class DBClient
    {
    }
}
