using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using Eco.DataRepresentation;
using Eco.Globalization;
using Eco.Internal.DefaultImpl;
using Eco.Persistence.Connection;
using System.ComponentModel;
using Eco.Persistence.ORMapping;
using Eco.UmlRt;
using Eco.Framework;


namespace Eco.Persistence
{
  /// <summary>
  /// SyncHandler is the entry point for an Eco 3.x Synchronisation suport. Changes committed through a persistence mapper
  /// are recorded, and can be obtained with GetChangesSince from a given sync version.
  /// </summary>
  [TypeConverter("Eco.Persistence.SyncHandlerConverter, Eco.Persistence.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=46a833be9e90de8c")]
  [ToolboxBitmap(typeof(SyncHandler), "Eco.Persistence.SyncHandler.bmp")]
  [LocalizableCategory(typeof(PersistenceStringRes), "ComponentCategoryPersistence")]
  [ToolboxItem(true)]
  public class SyncHandler : AbstractSyncHandler, ISyncSink
  {
    /// <summary>
    /// Trimming removes this many of the oldest blocks at once, so history is not cut on every
    /// commit.
    /// </summary>
    private const int HistoryDelta = 100; // Multiple entries removed if exceeding History length

    private readonly Queue<CommitBlock> m_CommitQueue = new Queue<CommitBlock>();
    // Commit blocks; Index 0 is version m_FirstVersion
    private readonly List<CommitBlock> m_Blocks = new List<CommitBlock>();
    // Identification of this fragment/pmapper
    private Guid m_Guid = Guid.NewGuid();
    // First available sync version (rest may not fit into memory)
    private int m_FirstVersion = 1;
    // Current version (CommitQueue must first be emptied)
    private int m_CurrentVersion = 0;
    /// <summary>
    /// Trimming starts once m_Blocks exceeds HistoryLength + HistoryDelta entries. For example,
    /// 10000 + 100 gives 10101 blocks before 100 are dropped.
    /// </summary>
    private int m_HistoryLength = 10000;

    /// <summary>
    /// The maximum number of commits to be tracked. Used to prevent sync handling from consuming memory after middle tier has been running
    /// for a while.
    /// </summary>
    [LocalizableDescription(typeof(PersistenceStringRes), "sPropertyHistoryLength")]
    [LocalizableCategory(typeof(PersistenceStringRes), "sCategorySynchronization")]
    [DefaultValue(100000)]
    public int HistoryLength
    {
      get
      {
        return m_HistoryLength;
      }
      set
      {
        m_HistoryLength = value;
      }
    }

    /// <summary>
    /// Empty the commit queue into the commit array.
    /// </summary>
    private void EmptyCommitQueue()
    {
      // Draining assigns consecutive versions in queue order. Block m_Blocks[v - m_FirstVersion]
      // is version v.
      lock (((ICollection)m_CommitQueue).SyncRoot)
      {
        while (m_CommitQueue.Count > 0)
        {
          m_Blocks.Add(m_CommitQueue.Dequeue());
          m_CurrentVersion++;
        }
      }
    }

    #region ISyncSink Members

    /// <summary>
    /// Sync object to use when locking for this object.
    /// </summary>
    object ISyncSink.SyncRoot
    {
      get { return ((ICollection)m_CommitQueue).SyncRoot; }
    }

    /// <summary>
    /// Submit a commit block to the sync handler and get a new proposed commit. Must be called while having lock on SyncRoot, and
    /// accept or reject method must be called before unlocking.
    /// </summary>
    /// <param name="commitBlock">The commit block to be submitted</param>
    SyncVersion ISyncSink.Submit(CommitBlock commitBlock)
    {
      // Submit must occur in version order, since other connections may test version
      // numbering in the database
      m_CommitQueue.Enqueue(commitBlock);
      // The proposed version counts queued, not yet drained blocks. With current 5 and two queued
      // blocks, the second submit returns 7.
      return new SyncVersion(m_CurrentVersion + m_CommitQueue.Count, m_Guid);
    }
    #endregion

    /// <summary>
    /// For each persistent, in-object association end whose value is assigned on both sides (or is
    /// new), marks the opposite end as changed on the referenced object. This keeps the other
    /// side's cached link stale-aware.
    /// </summary>
    private static void AddNonEmbeddedChanges(DBChangeCollection changeCollection, ObjectContents oc, ObjectContents orgOc, IEcoTypeSystem typeSystem)
    {
      Debug.Assert(orgOc == null || oc.ObjectId == orgOc.ObjectId);
      IClass theClass = typeSystem.AllClasses[oc.ObjectId.ClassId];
      for (int i = 0; i < oc.MemberCount; i++)
      {
        IStructuralFeature sf = theClass.AllStructuralFeatures[i];
        if (sf.FeatureType == FeatureType.AssociationEnd && sf.Persistent && sf.IsStoredInObject)
        {
          if (oc.IsMemberAssigned(i) && (orgOc == null || orgOc.IsMemberAssigned(i)))
          {
            SingleAssociationEnd link = oc.GetMember(i) as SingleAssociationEnd;
            if (link != null)
            {
              ObjectId oItem = link.Id;
              if (oItem != null)
              {
                // This is not an embedded end since otherwise ObjectId would be null
                int oppIndex = ((IStructuralFeature)((IAssociationEnd)sf).OppositeEnd.MainAssociationEnd).IndexInAllStructuralFeatures;
                DBChange change = changeCollection[oItem];
                change.MemberChanged(oppIndex);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Get a snapshot of the current version of the middle tier. Changes can then be obtained from that version and be compared with
    /// other synchronisation handlers to GetChangesSince
    /// </summary>
    /// <returns>The current sync version</returns>
    override public SyncVersion CurrentSyncVersion()
    {
      lock (this)
      {
        EmptyCommitQueue();
        return new SyncVersion(m_CurrentVersion, m_Guid);
      }
    }

    /// <summary>
    /// Get the changes performed since the given sync version.
    /// </summary>
    /// <param name="fromVersion">The version for which to get changes from.</param>
    /// <param name="exclude">Identification of applications for which sync should be excluded.</param>
    /// <param name="lastSyncVersion">The last sync version obtained in the collection.</param>
    /// <param name="typeSystem">The type system.</param>
    /// <returns>A DBChangeCollection containing the changes.</returns>
    override public DBChangeCollection GetChangesSince(SyncVersion fromVersion, SyncVersion[] exclude, out SyncVersion lastSyncVersion, IEcoTypeSystem typeSystem)
    {
      List<CommitBlock> changes = new List<CommitBlock>();
      DBChangeCollection changeCollection = new DBChangeCollection();

      // A version from another handler instance cannot be compared, so everything is reported as
      // changed.
      if (fromVersion.Guid != m_Guid)
        changeCollection.All = true;

      Dictionary<int, SyncVersion> existingVersions = new Dictionary<int, SyncVersion>();
      // Find exclusion list (if sync to a fragment that would cause a refresh all of the fragment the
      // fragments would depend on each other forever)
      for (int i = exclude.Length - 1; i >= 0; i--)
      {
        SyncVersion item = exclude[i];
        if (item.Guid != m_Guid)
          changeCollection.All = true;
        if (item.Version < fromVersion.Version)
          break; // not worth checking any more
        existingVersions[item.Version] = item;
      }

      lock (this)
      {
        EmptyCommitQueue();
        lastSyncVersion = new SyncVersion(m_CurrentVersion, m_Guid);
        // Versions older than the retained history have been trimmed away, so a full refresh is
        // signalled. For example, with first 201 and from 150, versions 151 through 200 are gone.
        if (fromVersion.Version + 1 < m_FirstVersion)
        { // fromVersion must have something not available in the memory version. Better be safe that sorry I guess....
          changeCollection.All = true;
        }
       
        // Any changes since last ?
        if (!changeCollection.All && fromVersion.Version >= m_CurrentVersion)
          return changeCollection;

          // Collect the changes needed
        for (int i = Math.Max(fromVersion.Version + 1, m_FirstVersion); i <= m_CurrentVersion; i++)
        {
          if (!existingVersions.ContainsKey(i))
            changes.Add(m_Blocks[i - m_FirstVersion]);
        }

        // Remove some commits if exceeding the historylength. Delete more than required to spare minor continuous inserts.
        // Index 0 is FirstVersion. Remove HistoryDelta of the oldest commits and add HistoryDelta to
        // FirstVersion.
        if (m_Blocks.Count > m_HistoryLength + HistoryDelta)
        {
          m_Blocks.RemoveRange(0, HistoryDelta);
          m_FirstVersion += HistoryDelta;
        } 
      }

      // Processing of the blocks runs outside the lock. It works on the copied list, so concurrent
      // commits do not disturb it.
      foreach (CommitBlock block in changes)
      {
        foreach (ObjectContents oc in block.Changes)
        {
          // Record objects as created, deleted or aggregate changes
          DBChange change = changeCollection[oc.ObjectId];
          if (oc.ExistenceState == ExistenceState.Created)
          {
            change.ObjectCreated();
          }
          else if (oc.ExistenceState == ExistenceState.Deleted)
          {
            change.ObjectDeleted();
          }
          else
          {
            change.EmbeddedMembersChanged = true;
          }
          AddNonEmbeddedChanges(changeCollection, oc, null, typeSystem);
        }
        // Old values catch links that were removed. Each old value is compared with its new
        // contents, so that referenced objects that lost the link are also marked as changed.
        foreach (ObjectContents oc in block.OldValues)
        {
          ObjectContents newValues = block.Changes.GetObjectContents(oc.ObjectId);
          AddNonEmbeddedChanges(changeCollection, oc, newValues, typeSystem);
        }
      }

      return changeCollection;
    }  
  }
}
