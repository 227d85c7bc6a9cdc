namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The Midas unit: the application server interfaces (IAppServer, IAppServerDisp).
    /// </summary>
    public sealed class Midas
    {
    }
}
