/*
 * Attribute kind for plain text. It is stored as an XML attribute, parsed by returning the text
 * unchanged and serialized with ToString, so a value round-trips as the same string.
 */
using System;
using com.ms.vjsharp.cor;
using java.lang;
namespace com.elrevia.starteam.gui.model.customlayout
{
    [JavaFlags(32)]
    public class TextAttribute : ElementInfo.ElementAttribute
    {
        private const string ATTRIBUTE_NOT_NULL_FORMAT = "Attribute: {0} may not be null.";
        private const string ATTRIBUTE_STRING_FORMAT = "Attribute: {0} must be a String.";
        
        [JavaFlags(0)]
        public TextAttribute(string name) : 
                base(name)
        {
        }
        
        [JavaFlags(0)]
        public override bool storeAsElementAttribute()
        {
            return true;
        }
        
        [JavaFlags(0)]
        public override void validateValue(object value)
        {
            // null fails first, then any value that is not a string, such as an Integer. Each
            // failure throws a RuntimeException naming the attribute.
            if (value == null)
                throw new RuntimeException(java.text.MessageFormat.format(ATTRIBUTE_NOT_NULL_FORMAT, new object[] {
                                    this.getName()}));
            if (!(value is System.String))
                throw new RuntimeException(java.text.MessageFormat.format(ATTRIBUTE_STRING_FORMAT, new object[] {
                                    this.getName()}));
        }
        
        public override object parse(string value)
        {
            // No trimming or unescaping happens here; leading and trailing spaces are kept.
            return value;
        }
        
        public override string serialize(object value)
        {
            return value.ToString();
        }
    }
} // package com.elrevia.starteam.gui.model.customlayout
