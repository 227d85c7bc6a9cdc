/*
 * Holds one column's property ID and pixel width. It offers get/set accessors, a copy with the
 * same values, a hex debug string, and an equality test that compares both fields.
 */
namespace com.quavavio.starteam
{
	using System;
	using System.ComponentModel;

	public class ColumnInfo
	{
		private int m_width;
		private int m_propID;

		public ColumnInfo(int propertyID, int pixelWidth)
		{
			// InitBlock sets the defaults (width 80, ID -1), and the constructor then overwrites
			// both with its arguments.
			InitBlock();
			m_width = pixelWidth;
			m_propID = propertyID;
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_width = 80;
			m_propID = - 1;
		}

		internal virtual ColumnInfo copy()
		{
			return new ColumnInfo(m_propID, m_width);
		}

		public virtual int getPropertyID()
		{
			return m_propID;
		}

		public virtual void  setPropertyID(int propertyID)
		{
			m_propID = propertyID;
		}

		public virtual int getPixelWidth()
		{
			return m_width;
		}

		public virtual void  setPixelWidth(int pixelWidth)
		{
			m_width = pixelWidth;
		}

		public override System.String ToString()
		{
			return toDebugString();
		}

		public virtual System.String toDebugString()
		{
			// Example: property ID 26 and width 120 give "[propID=0x1a, pixel width=120]".
			return new java.lang.StringBuffer().append("[propID=0x").append(java.lang.Integer.toHexString(m_propID)).append(", pixel width=").append(m_width).append("]").ToString();
		}

		internal virtual bool isEqualTo(ColumnInfo other)
		{
			// A null argument compares unequal. Otherwise the result is true only when both the
			// property ID and the width match.
			if (other != null)
			{
				return !(getPropertyID() != other.getPropertyID() || getPixelWidth() != other.getPixelWidth());
			}
			return false;
		}
	}
}
