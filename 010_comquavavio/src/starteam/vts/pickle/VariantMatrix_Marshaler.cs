namespace com.quavavio.starteam.vts.pickle
{
    /// <summary>
    /// Receives a property table: first the column count and IDs, then the items, each started,
    /// given values by column index and then ended.
    /// </summary>
    internal interface VariantMatrix_Marshaler
    {
        void setPropertyCount(int nProperties);
        void setPropertyIdAt(int index, int PID);
        void startItems(int nItems);
        object startItem(int id);
        void setProperty(object item, int index, object value);
        void endItem(object item);
        void endItems();
    }
}
