/*
 * Caches boxed Integer objects for a contiguous range, so repeated lookups in that range return
 * the same instance; values outside the range get a new object. getStandardInstance builds one
 * shared 256-entry table starting at 0 on first use. It locks on the type, so concurrent first
 * calls create only one table.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	internal class IntegerFactory
	{
		private static IntegerFactory s_standard;

		/// <summary>
		/// The shared factory of the default size.
		/// </summary>
		public static IntegerFactory getStandardInstance()
		{
			lock (typeof(IntegerFactory))
			{
				if (s_standard == null)
					s_standard = new IntegerFactory();
				return s_standard;
			}
		}

		public IntegerFactory() : this(256)
		{
			//EMPTY
		}//IntegerFactory()
		
		public IntegerFactory(int nEntries) : this(nEntries, 0)
		{			
				//EMPTY			
		}//IntegerFactory()
		
		public IntegerFactory(int nEntries, int start)
		{
			initDefaults();
			m_nMin = start;
			// m_nMax is inclusive. With nEntries 256 and start 0 the range is 0..255; with
			// nEntries 10 and start -5 it is -5..4.
			m_nMax = nEntries + start - 1;
			int i;
			m_table = new java.lang.Integer[nEntries];
			for (i = 0; i < nEntries; i++)
			{
				m_table[i] = new java.lang.Integer(i + m_nMin);
			}//for	
		}//IntegerFactory()
		
		public virtual java.lang.Integer @get(int i)
		{
			// The slot index is the offset from m_nMin: with start -5, i = 3 reads slot 8. Values
			// outside the range get a fresh object on each call, so identity comparison only holds
			// inside the range.
			if (i >= m_nMin && i <= m_nMax)
				return m_table[i - m_nMin];
			else
				return new java.lang.Integer(i);
		}//get()
		
		private void  validate()
		{
			for (int k = m_nMin - 1; k < m_nMax + 1; k++)
			{
				java.lang.Integer I = @get(k);
				if (I.intValue() != k)
					break;
			}//for
		}//validate()
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  initDefaults()
		{
			m_nMin = 0;
			m_nMax = 0;
			m_table = null;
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

		public const int DEFAULT_SIZE = 256;
		public const int DEFAULT_START = 0;

		private int m_nMin;
		private int m_nMax;
		private java.lang.Integer[] m_table;
	}//IntegerFactory
}//namespace
