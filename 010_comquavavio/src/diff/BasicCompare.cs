/*
 * Compares and hashes text lines as character sequences, after the flag bits and column masks have
 * shaped what is read. Each call builds a LineIterator from the sequence, the flags and the masks.
 * hashObject folds the iterator's characters into a number, while equalObjects walks two such
 * iterators in step. Both methods read through identically built iterators, so two lines judged
 * equal get the same hash.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.diff
{
	
    [JavaInterfaces("1;com/quavavio/diff/DiffCompare;")]
    public class BasicCompare : DiffCompare
    {
		private void  InitBlock()
		{
			m_flags = 0;
			m_ignoreCols = null;
		}

        /// <summary>
        /// These are flag bits, combined with | and handed to each LineIterator. The presets are
        /// fixed combinations; VSS_WS and DIFF_W_WS hold the same value, 1 | 4 | 16 = 21, and
        /// DIFF_B_WS is 2 | 8 | 16 = 26.
        /// </summary>
        public const int LEADING_WS_IGNORE = 1;
        public const int LEADING_WS_EQUIV = 2;
        public const int INTERIOR_WS_IGNORE = 4;
        public const int INTERIOR_WS_EQUIV = 8;
        public const int TRAILING_WS_IGNORE = 16;
        public const int TRAILING_WS_EQUIV = 32;
        public const int COMPARE_EOL = 128;
        public const int IGNORE_CASE = 256;
        public const int PVCS_WS = LEADING_WS_IGNORE | TRAILING_WS_IGNORE;
        public const int VSS_WS = LEADING_WS_IGNORE | INTERIOR_WS_IGNORE | TRAILING_WS_IGNORE;
        public const int DIFF_W_WS = LEADING_WS_IGNORE | INTERIOR_WS_IGNORE | TRAILING_WS_IGNORE;
        public const int DIFF_B_WS = LEADING_WS_EQUIV | INTERIOR_WS_EQUIV | TRAILING_WS_IGNORE;		

        private const int HASHKEY = 6293815;
		
        private int m_flags;
		private ColumnMask[] m_ignoreCols;
		
        /// <summary>
        /// columnMask may be null, as the parameterless constructor sets it; the array is passed as
        /// is to every LineIterator.
        /// </summary>
        public BasicCompare(int flags, ColumnMask[] columnMask)
		{
            InitBlock();
			m_flags = flags;
			m_ignoreCols = columnMask;
		}

        public BasicCompare()
        {
            InitBlock();
            m_flags = 0;
            m_ignoreCols = null;
        }
		

        public virtual int hashObject(System.Object object_Renamed)
        {
            System.String msg;
            // Any other type, and null, since 'is' yields false for null, raises
            // IllegalArgumentException.
            if (!(object_Renamed is CharSequence))
            {
                msg = Res.formatKey(ResIDs.PARAM_TYPE_REQUIRED_FMT, new System.Object[]{"CharSequence"});
                throw new java.lang.IllegalArgumentException(msg);
            }
			
            CharSequence sequence = (CharSequence) object_Renamed;
            LineIterator iter = new LineIterator(sequence, m_flags, m_ignoreCols);
			
            // Generate the hash value.
            int hash = 0;
            int count = 1;
            int hashkey = HASHKEY;
            while (iter.hasNext())
            {
                int ch = iter.nextChar();
                // Each character is weighted by its 1-based position and by HASHKEY raised to that
                // position. For two characters c1 and c2 the sum is HASHKEY*1*c1 +
                // HASHKEY*HASHKEY*2*c2, with the int products wrapping. An empty iteration returns
                // 0.
                hash += hashkey * count++ * ch;
                hashkey = hashkey * HASHKEY;
            }
            return hash;
        }
		
        public virtual bool equalObjects(System.Object src, System.Object trg)
        {
            System.String msg;
            if ((!(src is CharSequence)) || (!(trg is CharSequence)))
            {
                msg = Res.formatKey(ResIDs.PARAM_TYPE_REQUIRED_FMT, new System.Object[]{"CharSequence"});
                throw new java.lang.IllegalArgumentException(msg);
            }
			
            CharSequence source = (CharSequence) src;
            CharSequence target = (CharSequence) trg;
			
            LineIterator srcIter = new LineIterator(source, m_flags, m_ignoreCols);
            LineIterator trgIter = new LineIterator(target, m_flags, m_ignoreCols);
			
            // Compare each character of source to target.
            bool equal = true;
            // The loop stops at the first differing character or when either side runs out; two
            // empty iterations count as equal.
            while (srcIter.hasNext() && trgIter.hasNext())
            {
                char ch1 = srcIter.nextChar();
                char ch2 = trgIter.nextChar();
                if (ch1 != ch2)
                {
                    equal = false;
                    break;
                }
            }
			
            // Now if there are any remaining characters in either iterator, they
            // are not equal.
            if (srcIter.hasNext() || trgIter.hasNext())
                equal = false;
			
            return equal;
        }
		
		[JavaFlags(32772)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
    }
}
