/*
 * Exposes an attribute's InternalInitialValue as the body of an OCL expression, so attribute
 * runtime info can be read through IExpression.
 */
namespace Eco.Internal {
    using System;
    using System.Runtime.CompilerServices;


    internal partial class ExpressionElement : Eco.UmlRt.IExpression {
        
        private TBoldAttributeRTInfo attribute;
        
        public string Body { get {
            return attribute.InternalInitialValue;
        } }
        
        public string Language { get {
            return "OCL";
        } }
        
        public ExpressionElement(TBoldAttributeRTInfo Attribute) {
            this.attribute = Attribute;
        }
    }
}
