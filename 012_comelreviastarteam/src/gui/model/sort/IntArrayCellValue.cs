/*
 * Cell value holding an int array. It equals only another IntArrayCellValue with the same length
 * and elements, compared from the last index down.
 */
using com.ms.vjsharp.cor;
namespace com.elrevia.starteam.gui.model.sort
{
    [JavaFlags(32)]
    public class IntArrayCellValue : CellValue
    {
        public IntArrayCellValue(int[] val, string display) : 
                base(val, display)
        {
        }
        
        public override bool Equals(object o)
        {
            if (o == null)
                return false;
            if (o is IntArrayCellValue)
            {
                IntArrayCellValue other = (IntArrayCellValue) o;
                int[] tvals = (int[]) this.m_val;
                int[] ovals = (int[]) other.m_val;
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
            int[] vals = (int[]) this.m_val;
            int hc = 0;
            // The hash folds the ints with multiplier 37, with int arithmetic wrapping: {2, 3}
            // gives 2*37 + 3 = 77. Equal contents always give equal hashes.
            for (int i = 0; i < vals.Length; i++)
                hc = hc * 37 + vals[i];
            return hc;
        }
    }
}
