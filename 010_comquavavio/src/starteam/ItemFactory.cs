/*
 * Creates items of a type for a view and initialises that type's client properties.
 */
namespace com.quavavio.starteam
{
    internal interface ItemFactory
    {
        com.quavavio.util.GUID getComponentGUID();
        Item createItem(Type type, View view);
        void initClientProperties(Type type);
    }
}
