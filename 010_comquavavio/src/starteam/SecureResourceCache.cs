/*
 * A reference cache that tracks a second timestamp, for changes to its set of IDs, next to the
 * base cache's modification time. setIDsModified and setAllDirty stamp that time from the parent's
 * timestamp. refreshAll asks isRefreshAllRequired, which adds the ID timestamp to the base checks.
 * It then either reloads everything through the subclass's refreshAllImpl or refreshes only the
 * existing refs. setAllDirty, isRefreshAllRequired and refreshAll hold the instance lock.
 */
using com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	[JavaFlags(1056)]
	public abstract class SecureResourceCache : ReferenceFactoryCache
	{
		/// <summary>
		/// Parent timestamp at the last change to the ID set; 0 until setIDsModified runs.
		/// </summary>
		private long m_timestampIDs;
		[JavaFlags(1028)]
		protected internal abstract void  refreshAllImpl(object repository, java.util.Vector refs, long timestamp);
		
		[JavaFlags(4)]
		protected internal SecureResourceCache(CacheManager C, int nInitialSize) : base(C, nInitialSize)
		{
			InitBlock();
			m_bDiscardUnreferencedObjects = true;
		}
		
		[JavaFlags(4)]
		protected internal SecureResourceCache(CacheManager C) : base(C)
		{
			InitBlock();
			m_bDiscardUnreferencedObjects = true;
		}
		
		[JavaFlags(4)]
		protected internal virtual long getIDsLastModified()
		{
			return m_timestampIDs;
		}
		
		[JavaFlags(4)]
		protected internal virtual long setIDsModified()
		{
			m_timestampIDs = getParent().getTimestamp();
			return m_timestampIDs;
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[JavaFlags(36)]
		protected internal override void  setAllDirty()
		{
			base.setAllDirty();
			// Marking everything dirty also counts as an ID change, so the next refreshAll with an
			// older timestamp reloads everything.
			setIDsModified();
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[JavaFlags(36)]
		protected internal override bool isRefreshAllRequired(java.util.Vector refs, long timestamp)
		{
			// Uses the same instance monitor as the base lock(this), so the nested call re-enters.
			return (base.isRefreshAllRequired(refs, timestamp) || timestamp < getIDsLastModified())?true:false;
		}
		[JavaFlags(36)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal override long refreshAll(object repository, java.util.Vector refs, long timestamp)
		{
			if (isRefreshAllRequired(refs, timestamp))
			{
				// Reloads everything when the caller has no timestamp, the ID set changed after
				// it, or MPX is unavailable; otherwise only refs are refreshed. E.g. timestamp 100
				// with IDs changed at 150 reloads, while timestamp 200 with IDs at 150 and last
				// modified at 250 refreshes in place.
				if (timestamp == 0L || timestamp < getIDsLastModified() || !isMPXAvailable())
				{
					refreshAllImpl(repository, refs, timestamp);
				}
				else
				{
					refresh(repository, refs);
				}
			}
			// Returned even when nothing was refreshed, for the caller to pass on the next call.
			return getParent().getTimestamp();
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void  InitBlock()
		{
			m_timestampIDs = 0L;
		}
	}
}
