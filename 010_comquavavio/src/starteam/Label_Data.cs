/*
 * Holds one label's fields as a cacheable record and moves them to and from a server Command
 * stream. Setters for name, description, build flag, time, revision-label flag and lock each OR a
 * bit into m_modifiedMask, so isModified reports any pending change; setRevisionTime, setDeleted
 * and setID set no bit. readGuts and writeGuts walk the fields in one fixed order, each gated by a
 * bit of the given mask, and the one-argument forms use NON_ITEM. An ID of -1 marks a record not
 * yet stored on the server.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam
{

[JavaFlags(32)]
public partial class Label_Data : com.quavavio.starteam.Cacheable
{
	[JavaFlags(0)]
	internal Label_Data()
	{
		initFields();
	}
	
	[JavaFlags(0)]
	internal override int getID()
	{
		return m_id;
	}
	
	public override bool isEqualTo(Cacheable other)
	{
		if (other != null && (other is Label_Data))
		{
			Label_Data bo = (Label_Data) other;
			
			// Compares every field except m_modifiedMask, so two records with equal values but
			// different pending-change bits count as equal.
			return  (m_id == bo.m_id) && m_name.Equals(bo.m_name) && m_description.Equals(bo.m_description) && m_bBuildLabel == bo.m_bBuildLabel && m_time.Equals(bo.m_time) && m_revTime.Equals(bo.m_revTime) && m_bRevisionLabel == bo.m_bRevisionLabel && m_bDeleted == bo.m_bDeleted && m_bLocked == bo.m_bLocked;
		}
		else
			return false;
	}
	
	[JavaFlags(0)]
	internal virtual void  setID(int id)
	{
		m_id = id;
	}
	
	public virtual bool isNew()
	{
		// initFields sets -1, so a fresh record stays new until setID or readGuts with mask bit 1
		// supplies a server ID.
		return (m_id == - 1);
	}
	
	[JavaFlags(0)]
	internal virtual System.String getName()
	{
		return m_name;
	}
	
	[JavaFlags(0)]
	internal virtual void  setName(System.String name)
	{
		m_name = name;

		// Bit 2 is the same bit readGuts and writeGuts use for the name; for example, setName
		// followed by setDescription leaves the mask at 2 | 4 = 6.
		m_modifiedMask |= 2;
	}

	[JavaFlags(0)]
	internal virtual System.String getDescription()
	{
		return m_description;
	}
	
	[JavaFlags(0)]
	internal virtual void  setDescription(System.String description)
	{
		m_description = description;
		
		m_modifiedMask |= 4;
	}
	
	[JavaFlags(0)]
	internal virtual bool isBuildLabel()
	{
		return m_bBuildLabel;
	}
	
	[JavaFlags(0)]
	internal virtual void  setBuildLabel(bool bBuildLabel)
	{
		m_bBuildLabel = bBuildLabel;
		
		m_modifiedMask |= 8;
	}
	
	[JavaFlags(0)]
	internal virtual com.quavavio.util.OLEDate getTime()
	{
		return m_time;
	}
	
	[JavaFlags(0)]
	internal virtual void  setTime(com.quavavio.util.OLEDate time)
	{
		m_time = time;
		
		m_modifiedMask |= TIME;
	}
	
	[JavaFlags(0)]
	internal virtual com.quavavio.util.OLEDate getRevisionTime()
	{
		return m_revTime;
	}
	
	[JavaFlags(0)]
	internal virtual void  setRevisionTime(com.quavavio.util.OLEDate revTime)
	{
		m_revTime = revTime;
	}
	
	[JavaFlags(0)]
	internal virtual bool isRevisionLabel()
	{
		return m_bRevisionLabel;
	}
	
	[JavaFlags(0)]
	internal virtual void  setRevisionLabel(bool bRevisionLabel)
	{
		m_bRevisionLabel = bRevisionLabel;
		
		m_modifiedMask |= LABEL_TYPE;
	}
	
	[JavaFlags(0)]
	internal virtual bool isDeleted()
	{
		return m_bDeleted;
	}
	
	[JavaFlags(0)]
	internal virtual void  setDeleted(bool bDeleted)
	{
		m_bDeleted = bDeleted;
	}
	
	[JavaFlags(0)]
	internal virtual bool isLocked()
	{
		return m_bLocked;
	}
	
	[JavaFlags(0)]
	internal virtual void  setLocked(bool bLocked)
	{
		m_bLocked = bLocked;
		
		m_modifiedMask |= LOCK;
	}
	
	[JavaFlags(0)]
	internal virtual bool isModified()
	{
		return  m_modifiedMask != 0;
	}
	
	[JavaFlags(0)]
	internal virtual void  clearModifiedMask()
	{
		m_modifiedMask = 0;
	}
	
	[JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
	internal virtual void  readGuts(Command store)
	{
		readGuts(store, NON_ITEM);
	}
	
	[JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
	internal virtual void  readGuts(Command store, int mask)
	{
		// Fields must be read in exactly the order writeGuts writes them: ID, name, description,
		// build flag, time, revision time, label type, lock.
		if ((mask & 1) != 0)
			m_id = store.readInt();
		if ((mask & 2) != 0)
			m_name = store.readString();
		if ((mask & 4) != 0)
			m_description = store.readString();
		if ((mask & 8) != 0)
			m_bBuildLabel = store.readBoolean();
		if ((mask & TIME) != 0)
			m_time = new com.quavavio.util.OLEDate(store.readTime());
		// Without REVISION_TIME the revision time becomes a copy of m_time, which is the value
		// just read when TIME was also in the mask.
		if ((mask & REVISION_TIME) != 0)
			m_revTime = new com.quavavio.util.OLEDate(store.readTime());
		else
			m_revTime = new com.quavavio.util.OLEDate(m_time); // For some reason, REVISION_TIME stopped being populated in a GET
		
		if ((mask & LABEL_TYPE) != 0)
			m_bRevisionLabel = store.readBoolean(); // Ignore: Older clients do not know of bRevisionLabel.
		
		// Ignore: Older clients do not know of bLocked.
		if (store.getRevisionLevel() >= 55)
		{
			// Server supports label-locking (only on CreateLabel and GetLabelProperties).
			if ((mask & LOCK) != 0)
			{
				// Below revision 55, or without LOCK in the mask, m_bLocked keeps its prior value
				// and nothing is consumed from the stream.
				m_bLocked = store.readBoolean();
			}
		}
	}
	
	[JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
	internal virtual void  writeGuts(Command store)
	{
		writeGuts(store, NON_ITEM);
	}
	
	[JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
	internal virtual void  writeGuts(Command store, int mask)
	{
		if ((mask & 1) != 0)
			store.writeInt(getID());
		if ((mask & 2) != 0)
			store.writeString(getName());
		if ((mask & 4) != 0)
			store.writeString(getDescription());
		if ((mask & 8) != 0)
			store.writeBoolean(isBuildLabel());
		if ((mask & TIME) != 0)
			store.writeTime(getTime().getDoubleValue());
		if ((mask & REVISION_TIME) != 0)
			store.writeTime(getRevisionTime().getDoubleValue());
		if ((mask & LABEL_TYPE) != 0)
			store.writeBoolean(isRevisionLabel()); // Ignore: Older servers do not know of bRevisionLabel.
		
		// Ignore: Older servers do not know of bLocked.
		if (store.getRevisionLevel() >= 55)
		{
			// Server supports label-locking (only on CreateLabel and ModifyLabel).
			if ((mask & LOCK) != 0)
			{
				// This mirrors readGuts: a server below revision 55 never receives the lock flag,
				// so both ends stay aligned on the stream.
				store.writeBoolean(isLocked());
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
	private void initFields()
	{
		// The -1 ID makes isNew true; the empty strings and zero dates give isEqualTo and
		// writeGuts values before any setter runs.
		m_id = - 1;
		m_name = "";
		m_description = "";
		m_bBuildLabel = false;
		m_time = new com.quavavio.util.OLEDate(0.0);
		m_revTime = new com.quavavio.util.OLEDate(0.0);
		m_bRevisionLabel = false;
		m_bDeleted = false;
		m_bLocked = false;
		m_modifiedMask = 0;
	}
}
}
