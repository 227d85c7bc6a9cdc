namespace Eco.Internal.CoreGate
{
    /// <summary>
    /// Marks the object that runs an EcoSpace's object system (EcoSpaceImpl).
    /// </summary>
    public interface IDefaultEcoSpaceImpl
    {
    }
}
