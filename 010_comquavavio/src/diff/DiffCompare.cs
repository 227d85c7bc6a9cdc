/*
 * Supplies hashing and equality for the elements being compared.
 */
namespace com.quavavio.diff
{
    public interface DiffCompare
    {
        int hashObject(object @object);
        bool equalObjects(object source, object target);
    }
}
