#nullable disable
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using java.lang;

namespace com.elrevia.starteam.gui.model
{
  public class SelectByQueryModel
  {
    /// <summary>
    /// Loads all Public and Private Queries for the List Type Selected.
    /// </summary>
    /// <returns>
    /// An Array of QueryInfo Objects, populated with Private Queries First and then
    /// Public Queries.
    /// </returns>
    public static QueryInfo[] getAllQueries(Type type)
    {
      Server server = type.getServer();
      // The refresh comes before both list calls, so they return the server's latest filters and
      // queries.
      type.refreshFiltersAndQueries();
      QueryInfo[] queryList1 = server.getQueryList(type, true);
      QueryInfo[] queryList2 = server.getQueryList(type, false);
      // The result holds queryList2 first and queryList1 after it, each in the order the server
      // returns.
      int length = queryList2.Length + queryList1.Length;
      QueryInfo[] queryInfoArray = new QueryInfo[length];
      for (int index = 0; index < queryList2.Length; ++index)
        queryInfoArray[index] = queryList2[index];
      for (int index = 0; index < queryList1.Length; ++index)
        queryInfoArray[index + queryList2.Length] = queryList1[index];
      return queryInfoArray;
    }
  }
}
