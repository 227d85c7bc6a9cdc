/*
 * Cell value holding a byte array, compared by contents instead of by array reference as the base
 * Equals would.
 */
using com.ms.vjsharp.cor;
namespace com.elrevia.starteam.gui.model.sort
{
    [JavaFlags(32)]
    public class ByteArrayCellValue : CellValue
    {
        public ByteArrayCellValue(sbyte[] val, string display) : 
                base(val, display)
        {
        }
        
        public override bool Equals(object o)
        {
            if (o == null)
                return false;
            if (o is ByteArrayCellValue)
            {
                ByteArrayCellValue other = (ByteArrayCellValue) o;
                sbyte[] tvals = (sbyte[]) this.m_val;
                sbyte[] ovals = (sbyte[]) other.m_val;
                // Arrays of different lengths differ at once. Otherwise bytes are compared from
                // the last index down, and only another ByteArrayCellValue can be equal.
                if (tvals.Length != ovals.Length)
                    return false;
                int i = tvals.Length;
                while ((i--) > 0)
                {
                    if (tvals[i] != ovals[i])
                        return false;
                }
                return true;
            }
            return false;
        }
        
        public override int GetHashCode()
        {
            sbyte[] vals = (sbyte[]) this.m_val;
            int hc = 0;
            // The hash folds the signed bytes with multiplier 37: {1, -1} gives 1*37 + -1 = 36.
            // Equal contents give equal hashes, as Equals needs.
            for (int i = 0; i < vals.Length; i++)
                hc = hc * 37 + vals[i];
            return hc;
        }
    }
}
