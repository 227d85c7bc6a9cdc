/*
 * Container in a chain of parents that keeps an access list for each type name and checks
 * permissions by type name.
 */
namespace com.quavavio.starteam
{
    public interface ISecurableContainer
    {
        ISecurableContainer getParentContainer();
        AclEntry[] getContainerLevelACL(string typeName);
        void setContainerLevelACL(AclEntry[] acl, string typeName);
        bool hasPermission(int permissions, string typeName);
    }
}
