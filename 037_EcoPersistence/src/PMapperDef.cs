using System.Collections;
using System.ComponentModel;

namespace Eco.Persistence
{
  /// <summary>
  /// One database of a PersistenceMapperMultiDb: its name (the name the mapping gives the database),
  /// the persistence mapper that connects to it, whether its mapping is merged into the compound
  /// mapping, and whether it keeps the versions (time stamps and clock log).
  /// </summary>
  public class PMapperDef
  {
    private string m_Name = string.Empty;
    private PersistenceMapperDb m_Mapper;
    private bool m_ImportConfig = true;
    private bool m_Versioned;

    public PMapperDef()
    {
    }

    public PMapperDef(string name, PersistenceMapperDb mapper)
    {
      m_Name = name;
      m_Mapper = mapper;
    }

    [DefaultValue("")]
    public string Name
    {
      get { return m_Name; }
      set { m_Name = value ?? string.Empty; }
    }

    [DefaultValue(null)]
    public PersistenceMapperDb Mapper
    {
      get { return m_Mapper; }
      set { m_Mapper = value; }
    }

    /// <summary>Whether the run-time mapping of this database's mapper is merged into the compound mapping.</summary>
    [DefaultValue(true)]
    public bool ImportConfig
    {
      get { return m_ImportConfig; }
      set { m_ImportConfig = value; }
    }

    /// <summary>Whether version and clock queries go to this database.</summary>
    [DefaultValue(false)]
    public bool Versioned
    {
      get { return m_Versioned; }
      set { m_Versioned = value; }
    }
  }

  /// <summary>The databases of a PersistenceMapperMultiDb.</summary>
  public class PersistenceMapperDbCollection : CollectionBase
  {
    public PMapperDef this[int index]
    {
      get { return (PMapperDef)List[index]; }
      set { List[index] = value; }
    }

    public int Add(PMapperDef value)
    {
      return List.Add(value);
    }

    public void Remove(PMapperDef value)
    {
      List.Remove(value);
    }

    /// <summary>The database of that name (compared without case); null when there is none.</summary>
    public PMapperDef FindByName(string name)
    {
      foreach (PMapperDef def in List)
        if (string.Compare(def.Name, name, System.StringComparison.OrdinalIgnoreCase) == 0)
          return def;
      return null;
    }

    /// <summary>The database marked Versioned, else the first one; null when there is none.</summary>
    public PMapperDef FindVersionedDatabase()
    {
      foreach (PMapperDef def in List)
        if (def.Versioned)
          return def;
      return Count > 0 ? this[0] : null;
    }
  }
}
