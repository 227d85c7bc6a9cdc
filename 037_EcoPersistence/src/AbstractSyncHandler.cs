using System.ComponentModel;
using Eco.UmlRt;

namespace Eco.Persistence
{
  /// <summary>
  /// Keeps the commits that persistence mappers write, so that EcoSpaces can ask which objects
  /// other spaces changed since a sync version.
  /// </summary>
  public abstract class AbstractSyncHandler : Component
  {
    private bool m_Active;

    /// <summary>Whether a database persistence mapper (PersistenceMapperDb.SyncActive) submits its commits here.</summary>
    [DefaultValue(false)]
    public bool Active
    {
      get { return m_Active; }
      set { m_Active = value; }
    }

    /// <summary>The version of the last commit.</summary>
    public abstract SyncVersion CurrentSyncVersion();

    /// <summary>The objects changed by the commits after fromVersion, leaving out the commits of exclude.</summary>
    public abstract DBChangeCollection GetChangesSince(SyncVersion fromVersion, SyncVersion[] exclude, out SyncVersion lastSyncVersion, IEcoTypeSystem typeSystem);
  }
}
