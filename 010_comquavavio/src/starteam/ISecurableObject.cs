/*
 * Adds owner lookup and taking of ownership to a securable object.
 */
namespace com.quavavio.starteam
{
    public interface ISecurableObject : ISecurable
    {
        int getOwner();
        void acquireOwnership();
    }
}
