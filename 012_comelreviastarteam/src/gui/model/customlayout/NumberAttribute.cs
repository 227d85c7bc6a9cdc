/*
 * Attribute kind for integer values limited to an inclusive range. Values are stored as XML
 * attribute text, parsed into an Integer and checked against the minimum and maximum given at
 * construction.
 */
using System;
using com.ms.vjsharp.cor;
using java.lang;
namespace com.elrevia.starteam.gui.model.customlayout
{
    [JavaFlags(32)]
    public class NumberAttribute : ElementInfo.ElementAttribute
    {
        private const string ATTRIBUTE_NOT_NULL_FORMAT = "Attribute: {0} may not be null.";
        private const string ATTRIBUTE_INTEGER_FORMAT = "Attribute: {0} must be an Integer.";
        private const string INVALID_INTEGER_FORMAT = "not a valid integer: {0}";
        private const string INTEGER_GREATER_FORMAT = "integer value: {0} must be greater than or equal to {1}";
        private const string INTEGER_LESS_FORMAT = "integer value: {0} must be less than or equal to {1}";
        private const string INTEGER_BETWEEN_FORMAT = "integer value: {0} must be between {1} and {2} (inclusive).";
        private int m_min;
        private int m_max;
        
        [JavaFlags(0)]
        public NumberAttribute(string name, int minValue, int maxValue) : 
                base(name)
        {
            // The zero assignments are overwritten at once; the bounds in force are minValue and
            // maxValue.
            m_min = 0;
            m_max = 0;
            m_min = minValue;
            m_max = maxValue;
        }
        
        [JavaFlags(0)]
        public override bool storeAsElementAttribute()
        {
            return true;
        }
        
        [JavaFlags(0)]
        public override void validateValue(object value)
        {
            // Checks run in the order null, type, range, and each failure throws a
            // RuntimeException. With bounds 0 and 100, the value 101 gives "integer value: 101
            // must be between 0 and 100 (inclusive).", while 0 and 100 themselves pass.
            if (value == null)
                throw new RuntimeException(java.text.MessageFormat.format(ATTRIBUTE_NOT_NULL_FORMAT, new object[] {
                                    this.getName()}));
            if (!(value is Integer))
                throw new RuntimeException(java.text.MessageFormat.format(ATTRIBUTE_INTEGER_FORMAT, new object[] {
                                    this.getName()}));
            int intValue = ((Integer)value).intValue();
            if (intValue < m_min || intValue > m_max)
                throw new RuntimeException(java.text.MessageFormat.format(INTEGER_BETWEEN_FORMAT, new object[] {
                                    value, new Integer(m_min), new Integer(m_max)}));
        }
        
        public override object parse(string value)
        {
            // The Integer(string) constructor throws NumberFormatException for text that is not an
            // integer, such as "12a".
            return new Integer(value);
        }
        
        public override string serialize(object value)
        {
            // Writes the value's ToString text, for example 42 as "42", which parse reads back.
            return value.ToString();
        }
    }
}
