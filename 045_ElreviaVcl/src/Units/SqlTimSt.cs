namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The SqlTimSt unit; its timestamp type is Elrevia.Vcl.TSQLTimeStamp.
    /// </summary>
    public sealed class SqlTimSt
    {
    }
}
