using System;
using System.ComponentModel;
using Eco.Globalization;
using Eco.Internal.DefaultImpl;
using Eco.Persistence.ORMapping;
using Eco.Services;

namespace Eco.Persistence
{
  /// <summary>
  /// What the database persistence mappers share, whether they talk to one database or to several
  /// (PersistenceMapperMultiDb): the core's database handle that builds the mapper of a model, the
  /// mapper built last and the type system it was built for, the number of adapters handed out
  /// and not yet returned (while above zero the settings cannot change), the run-time mapping
  /// provider, the versioning settings and the sync handler commits are recorded in.
  /// </summary>
  public abstract class AbstractPersistenceMapperDb : PersistenceMapper
  {
    #region Fields
    private int m_ActiveCount;
    private IPersistenceMapperWithIDatabase m_PmapperWithDb;
    private ITypeSystemService m_TypeSystemService;
    private IORMappingProvider m_RunTimeMappingProvider;
    private TimeSpan m_VersionGranularity;
    private GetDateTimeDelegate m_OnGetCurrentTime;
    private AbstractSyncHandler m_SyncHandler;
    private readonly PersistenceHandleDbImpl m_PersistenceHandleDb = new PersistenceHandleDbImpl();
    #endregion Fields

    #region Properties
    /// <summary>The core's side: schema creation, evolution and the persistence mapper of a model.</summary>
    protected PersistenceHandleDbImpl PersistenceHandleDb
    {
      get { return m_PersistenceHandleDb; }
    }

    /// <summary>The number of adapters handed out by GetPersistenceMapper and not yet returned.</summary>
    protected int ActiveCount
    {
      get { return m_ActiveCount; }
      set { m_ActiveCount = value; }
    }

    /// <summary>The mapper built last (shared by all adapters handed out), or null.</summary>
    protected IPersistenceMapperWithIDatabase PmapperWithDb
    {
      get { return m_PmapperWithDb; }
    }

    protected void SetPersistenceMapperWithIDatabase(IPersistenceMapperWithIDatabase value)
    {
      m_PmapperWithDb = value;
    }

    /// <summary>The type system PmapperWithDb was built for.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ITypeSystemService TypeSystemService
    {
      get { return m_TypeSystemService; }
    }

    protected void SetTypeSystemService(ITypeSystemService value)
    {
      m_TypeSystemService = value;
    }

    [LocalizableCategory(typeof(PersistenceStringRes), "sCategoryMapping")]
    [LocalizableDescription(typeof(PersistenceStringRes), "sPropertyRunTimeMappingProvider")]
    [DefaultValue(null)]
    public IORMappingProvider RunTimeMappingProvider
    {
      get { return m_RunTimeMappingProvider; }
      set
      {
        EnsureNotActive();
        m_RunTimeMappingProvider = value;
      }
    }

    [LocalizableCategory(typeof(PersistenceStringRes), "sCategoryVersioning")]
    [DefaultValue(null)]
    public GetDateTimeDelegate OnGetCurrentTime
    {
      get { return m_OnGetCurrentTime; }
      set
      {
        EnsureNotActive();
        m_OnGetCurrentTime = value;
      }
    }

    [LocalizableCategory(typeof(PersistenceStringRes), "sCategoryVersioning")]
    [LocalizableDescription(typeof(PersistenceStringRes), "sPropertyClockLogGranularity")]
    public TimeSpan VersionGranularity
    {
      get { return m_VersionGranularity; }
      set
      {
        EnsureNotActive();
        m_VersionGranularity = value;
      }
    }

    /// <summary>
    /// The sync handler the commits are recorded in (it must be an ISyncSink, as SyncHandler is);
    /// null when synchronisation is not supported.
    /// </summary>
    [LocalizableCategory(typeof(PersistenceStringRes), "sCategorySynchronization")]
    [DefaultValue(null)]
    public AbstractSyncHandler SyncHandler
    {
      get { return m_SyncHandler; }
      set
      {
        EnsureNotActive();
        m_SyncHandler = value;
      }
    }
    #endregion Properties

    #region Methods
    /// <summary>Refuses a change of the settings while adapters are handed out.</summary>
    protected void EnsureNotActive()
    {
      if (m_ActiveCount > 0)
        throw new InvalidOperationException(ResManager.GetString(this, "sNoValueChangeOnActivePersistenceMapper"));
    }

    /// <summary>Closes the pooled connections (force: also those in use).</summary>
    public abstract void CloseConnections(bool force);

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        CloseConnections(true);
      base.Dispose(disposing);
    }
    #endregion Methods
  }
}
