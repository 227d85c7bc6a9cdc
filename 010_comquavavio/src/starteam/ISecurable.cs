/*
 * Exposes an access list, its parent container, permission checks and the object's type.
 */
namespace com.quavavio.starteam
{
    public interface ISecurable
    {
        ISecurableContainer getParentContainer();
        AclEntry[] getACL();
        void setACL(AclEntry[] acl);
        bool hasPermission(int permissions);
        Type getType();
    }
}
