/*
 * Compares and hashes byte sequences exactly, byte by byte, with no filtering. hashObject uses the
 * same position-weighted scheme as the text comparer. equalObjects rejects differing lengths
 * before scanning, so sequences it calls equal hash alike.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.diff
{
	
    [JavaInterfaces("1;com/quavavio/diff/DiffCompare;")]
    public class BinaryCompare : DiffCompare
    {
        private const int HASHKEY = 6293815;
		
		
        public BinaryCompare()
        {
        }

        public virtual int hashObject(System.Object object_Renamed)
        {
            System.String msg;
            // null or any other type raises IllegalArgumentException.
            if (!(object_Renamed is ByteSequence))
            {
                msg = Res.formatKey(ResIDs.PARAM_TYPE_REQUIRED_FMT, new System.Object[]{"ByteSequence"});
                throw new java.lang.IllegalArgumentException(msg);
            }
			
            ByteSequence bs = (ByteSequence) object_Renamed;
			
            // Generate the hash value.
            int len = bs.length();
            int hash = 0;
            int count = 1;
            int idx, hashkey = HASHKEY;
            for (idx = 0; idx<len; ++idx)
            {
                int abyte = bs.byteAt(idx);
                // Byte i, counted from 1, adds HASHKEY^i * i * byte. For the bytes 3 and 5 that is
                // HASHKEY*3 + HASHKEY*HASHKEY*2*5, wrapping on int overflow; length 0 gives 0.
                hash += hashkey * count++ * abyte;
                hashkey = hashkey * HASHKEY;
            }
            return hash;
        }
		
        public virtual bool equalObjects(System.Object src, System.Object trg)
        {
            System.String msg;
            if ((!(src is ByteSequence)) || (!(trg is ByteSequence)))
            {
                msg = Res.formatKey(ResIDs.PARAM_TYPE_REQUIRED_FMT, new System.Object[]{"ByteSequence"});
                throw new java.lang.IllegalArgumentException(msg);
            }
			
            ByteSequence source = (ByteSequence) src;
            ByteSequence target = (ByteSequence) trg;
			
            int srcLen = source.length();
            int trgLen = target.length();
			
            // After this check the lengths match, so idx1 and idx2 move together, and two empty
            // sequences return true.
            if (srcLen != trgLen)
                return false;
			
            // Compare each byte of source to target.
            int idx1, idx2;
            bool equal = true;
            for (idx1 = 0, idx2 = 0; idx1 < srcLen && idx2 < trgLen; ++idx1, ++idx2)
            {
                if (source.byteAt(idx1) != target.byteAt(idx2))
                {
                    equal = false;
                    break;
                }
            }
            return equal;
        }
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(32772)]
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
