/*
 * Marshals item data as the base class does, and at the end of each non-null item stamps the
 * update time given to the constructor as that item's snapshot time.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class Item_VariantMatrix_Marshaler : TypedResource_VariantMatrix_Marshaler
	{
		public Item_VariantMatrix_Marshaler(Type type, java.util.Hashtable IDsToData, com.quavavio.util.OLEDate updateTime):base(type, IDsToData)
		{
			InitAlias();
			// InitAlias clears this field, so the assignment has to come after that call.
			m_updateTime = updateTime;
		}
		public override void  endItem(System.Object item)
		{
			if (item != null)
			{
				Item_Data iData = (Item_Data) item;
				iData.setSnapshotTime(this.m_updateTime);
			}
		}
		[JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitAlias()
		{
			m_updateTime = null;
		}
		private new com.quavavio.util.OLEDate m_updateTime;
	}
}
