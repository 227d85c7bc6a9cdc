namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The DBConsts unit: the database resource strings. Each is looked up by its key
    /// "Elrevia.Vcl.DBConsts:Name" with this type as the unit; no file holds the texts, so a
    /// message reads as its key.
    /// </summary>
    public sealed partial class DBConsts
    {
    }
}
