/*
 * Describes which configuration of an item to select (current, as of a time, a specific revision,
 * a label or a promotion) and writes that choice to a Command. Each setter switches m_type and
 * sets only the fields that type uses, leaving the others as they were.
 */
using System;
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	
	
	internal class ItemConfig
	{
		public const int CURRENT = 0;
		public const int TIME = 1;
		public const int REVISION = 2;
		public const int LABEL = 3;
		public const int PROMOTION = 4;
		public int m_type;
		public int m_ID;
		public double m_time;
		public int m_version;
		
		public ItemConfig()
		{
			initDefaults();
			m_type = CURRENT;
		}//ItemConfig()
		
		public virtual void  setCurrent()
		{
			m_type = CURRENT;
		}//setCurrent()
		
		public virtual void  setLabel(int labelID)
		{
			m_type = LABEL;
			m_ID = labelID;
		}//setLabel()
		
		public virtual void  setTime(double time)
		{
			m_type = TIME;
			m_time = time;
		}//setTime()
		
		public virtual void  setRevision(int objectID, int version)
		{
			m_type = REVISION;
			m_ID = objectID;
			m_version = version;
		}//setRevision()
		
		public virtual void  setPromotion(int promotionID)
		{
			m_type = PROMOTION;
			m_ID = promotionID;
		}//setPromotion()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  readGuts(Command store)
		{
			Assert.internalError("ItemConfig.readGuts()");
		}//readGuts()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  writeGuts(Command store)
		{
			// The type code goes first so the reader knows which payload follows. CURRENT writes
			// nothing, LABEL and PROMOTION write one int, REVISION writes the object id then the
			// version, and TIME writes a time.
			store.writeInt(m_type);
			switch (m_type)
			{
				case CURRENT:					
					break;
				
				case LABEL:
					store.writeInt(m_ID);
					break;
				
				case REVISION:
					store.writeInt(m_ID);
					store.writeInt(m_version);
					break;
				
				case TIME:
					store.writeTime(m_time);
					break;
				
				case PROMOTION:
					store.writeInt(m_ID);
					break;
				
				default: 

					// Any other type code reaches Assert.internalError; m_type is a public field,
					// so such a value can be set. The type int has already been written when this
					// happens.
					Assert.internalError("ItemConfig.writeGuts(), m_type=" + m_type);
					break;
				
			}//switch
		}//writeGuts()
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  initDefaults()
		{
			m_type = CURRENT;
			// -1 marks the ids and the version as unset. The constructor then sets CURRENT, which
			// writes no payload.
			m_ID = - 1;
			m_time = 0;
			m_version = - 1;
		}//initDefaults()
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}//clone()
		
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}//toString()
	}//ItemConfig
}//namespace
