using Eco.Persistence.Configuration;
using Eco.Persistence.ORMapping;
using Eco.UmlRt;

namespace Eco.Persistence
{
  /// <summary>
  /// Gives the columns of a mapping the SQL types they lack. With the configuration of a database,
  /// the columns of that database's mapping get the types of their attribute mappers in its
  /// dialect. Without one (a mapping compounded of several databases), the columns of a single
  /// link take the types of the key columns at the other end, which may stand in another database.
  /// </summary>
  internal static class ColumnTypeFixer
  {
    public static void FixTypes(ORMappingDefinition mapping, SqlDatabaseConfig config, IEcoTypeSystem typeSystem)
    {
      if (mapping == null)
        return;
      if (config != null)
      {
        // Resolving the mapping against the configuration types every column still untyped.
        mapping.Validate(config, typeSystem);
        return;
      }
      foreach (ClassDefinition cls in mapping.Classes)
      {
        foreach (StructuralFeatureDefinition feature in cls.Features)
        {
          SingleLinkDefinition link = feature as SingleLinkDefinition;
          if (link == null)
            continue;
          ClassDefinition otherEnd = link.OtherEnd;
          if (otherEnd == null && !string.IsNullOrEmpty(link.ClassName))
            otherEnd = mapping.Classes[link.ClassName];
          if (otherEnd == null)
            continue;
          KeyDefinition key = link.Key;
          if (key == null)
            key = string.IsNullOrEmpty(link.KeyName) ? IdKeyOf(otherEnd) : otherEnd.FindKey(link.KeyName);
          if (key == null)
            continue;
          foreach (KeyImplementation keyImpl in key.KeyImplementations)
          {
            if (keyImpl.KeyColumns.Count != link.Columns.Count)
              continue;
            for (int i = 0; i < link.Columns.Count; i++)
            {
              ColumnDefinition column = link.Columns[i];
              ColumnDefinition keyColumn = keyImpl.KeyColumns[i].Column;
              if (column == null || keyColumn == null || column.SqlType.Length > 0 || keyColumn.SqlType.Length == 0)
                continue;
              column.SqlType = keyColumn.SqlType;
              if (column.Length < 0)
                column.Length = keyColumn.Length;
            }
            break;
          }
        }
      }
    }

    private static KeyDefinition IdKeyOf(ClassDefinition cls)
    {
      for (ClassDefinition c = cls; c != null; c = c.SuperClass)
        if (c.Id != null)
          return c.Id;
      return null;
    }
  }
}
