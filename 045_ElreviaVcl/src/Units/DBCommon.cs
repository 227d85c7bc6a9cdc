namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The DBCommon unit (shared helpers of the dataset implementations).
    /// </summary>
    public sealed partial class DBCommon
    {
    }
}
