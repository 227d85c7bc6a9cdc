/*
 * Attribute kind whose value is a java.util.Vector. It is not stored as an XML attribute string,
 * so parse and serialize throw, and only validateValue has work to do.
 */
using com.ms.vjsharp.cor;
using java.lang;
namespace com.elrevia.starteam.gui.model.customlayout
{
    [JavaFlags(32)]
    public class PropertyListAttribute : ElementInfo.ElementAttribute
    {
        private const string PARSE_FORMAT = "parse should not be called for: {0}";
        private const string SERIALIZE_FORMAT = "serialize should not be called for: {0}";
        private const string ATTRIBUTE_VECTOR_FORMAT = "{0} attribute value must be a Vector";
        
        [JavaFlags(0)]
        public PropertyListAttribute(string name) : 
                base(name)
        {
        }
        
        [JavaFlags(0)]
        public override bool storeAsElementAttribute()
        {
            return false;
        }
        
        [JavaFlags(0)]
        public override void validateValue(object value)
        {
            // Only the type is checked. A null value fails the is-test and throws, while a Vector
            // with any contents passes, an empty one included.
            if (!(value is java.util.Vector))
                throw new RuntimeException(java.text.MessageFormat.format(ATTRIBUTE_VECTOR_FORMAT, new object[] {
                                    this.getName()}));
        }
        
        [JavaFlags(0)]
        public override object parse(string value)
        {
            // Both conversions throw, with this attribute's name in the message.
            throw new RuntimeException(java.text.MessageFormat.format(PARSE_FORMAT, new object[] {
                                this.getName()}));
        }
        
        [JavaFlags(0)]
        public override string serialize(object value)
        {
            throw new RuntimeException(java.text.MessageFormat.format(SERIALIZE_FORMAT, new object[] {
                                this.getName()}));
        }
    }
}
