namespace Eco.Internal {
    using System;
    using System.Runtime.CompilerServices;


    internal partial class ExpressionElement : Eco.UmlRt.IExpression {
        
        /// <summary>
        /// Returns the attribute's initial value text unchanged; the language is always reported as
        /// OCL.
        /// </summary>
        public string get_Body() {
            return a.InternalInitialValue;
        }
        
        public string get_Language() {
            return "OCL";
        }
        
        public ExpressionElement(TBoldAttributeRTInfo Attribute) {
            this.a = Attribute;
        }
    }
}
