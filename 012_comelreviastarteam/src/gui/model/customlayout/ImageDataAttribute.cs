/*
 * Attribute kind whose value never goes through the string parse and serialize path.
 * storeAsElementAttribute reports false, and both conversions throw a RuntimeException.
 */
using com.ms.vjsharp.cor;
using java.lang;
namespace com.elrevia.starteam.gui.model.customlayout
{
    [JavaFlags(32)]
    public class ImageDataAttribute : ElementInfo.ElementAttribute
    {
        private const string PARSE_EXCEPTION = "parse should not be called for IMAGEDATA";
        private const string SERIALIZE_EXCEPTION = "serialize should not be called for IMAGEDATA";
        
        [JavaFlags(0)]
        public ImageDataAttribute(string name) : 
                base(name)
        {
        }
        
        [JavaFlags(0)]
        public override bool storeAsElementAttribute()
        {
            return false;
        }
        
        /// <summary>
        /// No check is made, so any value is accepted, null included.
        /// </summary>
        [JavaFlags(0)]
        public override void validateValue(object value)
        {
        }
        
        /// <summary>
        /// Every call throws, with a message naming IMAGEDATA; serialize does the same.
        /// </summary>
        [JavaFlags(0)]
        public override object parse(string value)
        {
            throw new RuntimeException(PARSE_EXCEPTION);
        }
        
        [JavaFlags(0)]
        public override string serialize(object value)
        {
            throw new RuntimeException(SERIALIZE_EXCEPTION);
        }
    }
}
