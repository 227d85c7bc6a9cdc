/*
 * Data record for one item, adding an item ID, a snapshot time and a dot notation to the
 * typed-resource data held by the base class.
 */
using System;

namespace com.quavavio.starteam
{
	
	using OLEDate = com.quavavio.util.OLEDate;
	
	public partial class Item_Data:TypedResource_Data
	{
		
		internal Item_Data(int nItemID, Type_Data typeData):base(typeData)
		{
            // Sets the defaults before the item ID is assigned: ID -1, ZERO_DATE and an empty dot
            // notation.
            InitBlock();
			m_nItemID = nItemID;
		}
		
		internal override System.Object copy()
		{
			Item_Data data = new Item_Data(m_nItemID, m_typeData);
			// Base members are copied by copyMembersTo; the item ID and snapshot time are carried
			// over here.
			copyMembersTo(data);
			data.m_snapshotTime = m_snapshotTime;
			return data;
		}
		
		internal override int getID()
		{
			return m_nItemID;
		}
		
		internal virtual void  setItemID(int id)
		{
			m_nItemID = id;
		}
		
		internal virtual OLEDate getSnapshotTime()
		{
			return m_snapshotTime;
		}
		
		internal virtual void  setSnapshotTime(OLEDate d)
		{
			m_snapshotTime = d;
		}
		
		internal virtual System.String getDotNotation()
		{
			return m_dotNotation;
		}
		
		internal virtual void  setDotNotation(System.String dotNotation)
		{
			m_dotNotation = dotNotation;
		}
		
		
        private void  InitBlock()
		{
			m_nItemID = - 1;
			m_snapshotTime = ZERO_DATE;
			m_dotNotation = "";
		}
	}
}
