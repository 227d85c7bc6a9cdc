/*
 * Holds one property's OLEDate values as doubles for sorting an item list, with the same two-array
 * scheme as TextCollection: m_dest in current order, m_scratchpad as a working copy. It also
 * groups neighbouring entries by local calendar day and formats values as short dates.
 */
using System;
namespace com.quavavio.starteam
{
	//////////////////////////////////////////////////////////////////////////////
	
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal partial class TimeCollection : PropertySortCollection
	{
		public TimeCollection(ItemList items, GroupSortInfo info, Property prop) : base(items, info, prop)
		{
			initializeFields();
			m_bAscending = info.isAscending();
			int count = items.size();
			m_dest = new double[count];
			m_scratchpad = new double[count];
			for (int i = 0; i < count; i++)
			{
				object value = items.getAt(i).getByProperty(prop);
				// Each value is cast to OLEDate, so the property must hold one; its double is in
				// days, the unit setTimeZone's offset is converted to.
				double time = ((com.quavavio.util.OLEDate) value).getDoubleValue();
				m_dest[i] = time;
				m_scratchpad[i] = time;
			}
			setTimeZone();
		}
		public override bool sameForGrouping(int index)
		{
			// Shifts both values by the zone offset and compares their whole-day parts; at UTC-5
			// m_tz is about -0.2083, so 45000.10 and 44999.95 become 44999.89 and 44999.74, both
			// day 44999. index must be at least 1.
			double current = m_tz + m_dest[index];
			double previous = m_tz + m_dest[index - 1];
			return com.ms.vjsharp.util.Utilities.doubleToInt(current) == com.ms.vjsharp.util.Utilities.doubleToInt(previous);
		}
		public override void swap(int x, int y)
		{
			double temp = m_dest[x];
			m_dest[x] = m_dest[y];
			m_dest[y] = temp;
		}
		
		//////////////////////////////////////////////////////////
		
		public override void copySequence(int pos, int len)
		{
			java.lang.System.arraycopy((object)m_scratchpad, pos, (object)m_dest, pos, len);
		}
		
		//////////////////////////////////////////////////////////
		
		public override void setFromScratchpad(int src, int dest)
		{
			m_dest[dest] = m_scratchpad[src];
		}
		
		//////////////////////////////////////////////////////////
		
		public override void saveToScratchpad(int dest, int src)
		{
			m_scratchpad[src] = m_dest[dest];
		}
		
		//////////////////////////////////////////////////////////
		
		public override int compareScratchpad(int x, int y)
		{
			if (m_bAscending)
			{
				return comp(m_scratchpad[x], m_scratchpad[y]);
			}
			return comp(m_scratchpad[y], m_scratchpad[x]);
		}
		
		//////////////////////////////////////////////////////////
		
		public override int compare(int x, int y)
		{
			if (m_bAscending)
			{
				return comp(m_dest[x], m_dest[y]);
			}
			return comp(m_dest[y], m_dest[x]);
		}
		
		//////////////////////////////////////////////////////////
		
		private void setTimeZone()
		{
			java.util.TimeZone zone = java.util.TimeZone.getDefault();
			long offset = zone.getRawOffset();
			// Divides the raw offset in milliseconds by 86,400,000 ms per day; the raw offset
			// leaves out daylight saving, so grouping uses standard time all year.
			m_tz = offset / 8.64e+07;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override string getValueDisplay(int index)
		{
			// Converts the stored double back through OLEDate to a java.util.Date, without the
			// m_tz shift used for grouping.
			com.quavavio.util.OLEDate date = new com.quavavio.util.OLEDate(m_dest[index]);
			return m_format.format(new java.util.Date(date.getLongValue()));
		}
		
		//////////////////////////////////////////////////////////
		
		private int comp(double x, double y)
		{
			// A NaN on either side is neither greater nor less, so it compares as equal.
			if (x > y)
			{
				return 1;
			}
			if (x < y)
			{
				return -1;
			}
			return 0;
		}
		
		//////////////////////////////////////////////////////////
		
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void initializeFields()
		{
			m_tz = 0d;
			// The short date format follows the default locale.
			m_format = java.text.DateFormat.getDateInstance(java.text.DateFormat.SHORT);
		}
	}
}
