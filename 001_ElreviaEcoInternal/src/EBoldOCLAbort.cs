/*
 * Declares an exception type that derives from EBoldOCLError and adds no members of its own. Each
 * constructor passes its arguments unchanged to the matching base constructor.
 */
namespace Eco.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using Elrevia.Delphi;
    
    
    [Serializable()]
    [TUnitName("Elrevia.Eco.Internal.BoldOclError")]
    public class EBoldOCLAbort : EBoldOCLError {
        
        /// <summary>
        /// Forces the static initializer of Eco.Internal.Units.BoldOclError to run the first time
        /// this type is initialized, so that type is set up before any instance of this exception
        /// exists.
        /// </summary>
        static EBoldOCLAbort() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclError).TypeHandle);
        }
        
        protected internal EBoldOCLAbort(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }

        public EBoldOCLAbort(string msg) : 
                base(msg) {
        }
        
        [TIdentifier("CreateFmt")]
        public EBoldOCLAbort([In] string msg, object[] args, [In] [DefaultParameterValue(default(ErrorCode))] ErrorCode a) : 
                base(msg, args, a) {
        }
        
        public EBoldOCLAbort() : 
                base() {
        }
        
        public EBoldOCLAbort(string message, global::System.Exception inner) : 
                base(message, inner) {
        }
    }
}
