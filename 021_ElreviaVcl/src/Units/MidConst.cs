namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The MidConst unit: the DataSnap resource strings, looked up by their keys "Elrevia.Vcl.MidConst:Name".
    /// </summary>
    public sealed class MidConst
    {
    }
}
