/*
 * Pairs a cell's value with its display text. Equality and hashing use only the value, while
 * ToString returns the display text, so two cells showing different text can still be equal.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.elrevia.starteam.gui.model.sort
{
    public class CellValue
    {
        [JavaFlags(4)]
        public object m_val;
        private string m_display;
        
        public CellValue(object val, string display)
        {
            this.m_val = null;
            this.m_display = null;
            m_val = val;
            m_display = display;
        }
        
        public override string ToString()
        {
            return m_display;
        }
        
        public override bool Equals(object o)
        {
            if (o == null)
                return false;
            if (o is CellValue)
            {
                CellValue other = (CellValue)o;
                // Relies on m_val's own Equals, which for arrays is reference identity; the array
                // subclasses override this. m_val must not be null here or in GetHashCode.
                return m_val.Equals(other.m_val);
            }
            return false;
        }
        
        public override int GetHashCode()
        {
            object hc = m_val;
            // Strings hash through StringImpl.hashCode rather than the .NET string hash.
            return hc is string ? StringImpl.hashCode((string) hc) : hc.GetHashCode();
        }
        
        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
